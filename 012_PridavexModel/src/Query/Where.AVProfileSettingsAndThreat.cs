/*
 * Provides typed, chainable criteria builders for antivirus profiles, their exclusion collections
 * and settings components, file-monitor, scan and update settings, and threats, all nested in the
 * partial Where class. Each builder holds a name and an association path through its QueryBuilder
 * base. Each property getter returns a new PropertyQueryBuilder or IdQueryBuilder that pairs one
 * mapped property name with that path and copies the builder's ShouldSkipJoinOnIdEquality flag.
 * Association getters such as Profile add one segment to the path and return another entity
 * builder. Collection builders offer With overloads that set the join type and fetch mode and
 * return a builder for the element type. Root_ classes close the generic parameter to a model
 * entity so a query can start from that entity with no parent and no path.
 */
using System;
using NHibernate;
using NHibernate.Expression;
using Iesi.Collections.Generic;
using Iesi.Collections;
using NHibernate.SqlCommand;

namespace Pridavex.Model.Query
{
    /// <summary>
    /// Root queries
    /// </summary>
	public partial class Where
	{
#region Query-Query_AVProfile
        public partial class Query_AVProfile<T1> : QueryBuilder<T1>
        {
		
#region Query-Query_AVProfile-Collection_ExcludeFiles

            public partial class Query_Collection_ExcludeFiles : CollectionQueryBuilder<T1>
            {
                #region Fetch method w/o join type specification
                /// <summary>
                /// Builds the element query for the ExcludeFiles collection using an inner join and
                /// the caller's fetch mode. This collection builder is passed as the parent, along
                /// with its own name and association path, so the element builder continues the
                /// same path. Each call returns a new builder, so two With calls never share join
                /// or fetch settings.
                /// </summary>
                public virtual Query_AVProfile<T1>.Query_AVFileExclusion<T1> With(NHibernate.FetchMode fetchMode)
                {
                    Query_AVProfile<T1>.Query_AVFileExclusion<T1> retQuery = new
                        Query_AVProfile<T1>.Query_AVFileExclusion<T1>(this, myName, associationPath);
                    // Inner join is the default when the caller names no join type, so by ordinary
                    // SQL join rules profiles with no matching exclusion rows drop out of the
                    // result.
                    retQuery.joinType = JoinType.InnerJoin;
                    retQuery.fetchMode = fetchMode;
                    // Forced to true whatever this collection builder holds, unlike the property
                    // getters below, which copy the flag from their owner.
                    retQuery.ShouldSkipJoinOnIdEquality = true;

                    return retQuery;
                }
                #endregion

                #region Fetch method with join type specification
                /// <summary>
                /// Same as the overload above except that the caller also picks the join type, for
                /// example a left outer join to keep profiles that have no file exclusions.
                /// </summary>
                public virtual Query_AVProfile<T1>.Query_AVFileExclusion<T1> With(NHibernate.SqlCommand.JoinType joinType, NHibernate.FetchMode fetchMode)
                {
                    Query_AVProfile<T1>.Query_AVFileExclusion<T1> retQuery = new
                        Query_AVProfile<T1>.Query_AVFileExclusion<T1>(this, myName, associationPath);
                    retQuery.joinType = joinType;
                    retQuery.fetchMode = fetchMode;
                    // Set to true here as well, so both overloads return element builders with the
                    // same flag value and differ only in join type.
                    retQuery.ShouldSkipJoinOnIdEquality = true;

                    return retQuery;
                }
                #endregion

            }
#endregion
#region Query-Query_AVProfile-Collection_ExcludePUPs

            /// <summary>
            /// Criteria builder for PUP exclusion entities. It is nested in the generic
            /// Query_AVProfile&lt;T1&gt;, so a closed form names both parameters, and the With
            /// methods further down pass T1 for both.
            /// </summary>
            [System.CLSCompliant(false)]
            public class Query_AVPupExclusion<T3> : QueryBuilder<T3>
            {
                /// <summary>
                /// Chains to the three-argument constructor with no parent, the name "this" and a
                /// null association path. This is the shape of a builder that starts a query rather
                /// than one reached through an association or collection.
                /// </summary>
                public Query_AVPupExclusion() : this(
                    null, "this", null)
                {
                }

                /// <summary>
                /// Used by the With methods of Query_Collection_ExcludePUPs, which pass the
                /// collection builder as parent together with its name and path.
                /// </summary>
                public Query_AVPupExclusion(QueryBuilder<T3> parent, string name, string associationPath)
                    : base(parent, name, associationPath)
                {
                }

                /// <summary>
                /// Passes backTrackAssociationOnEquality to the base unchanged. In this file only
                /// association getters such as Profile use this overload of a builder's
                /// constructors, and they always pass true.
                /// </summary>
                public Query_AVPupExclusion(QueryBuilder<T3> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                    : base(parent, name, associationPath, backTrackAssociationOnEquality)
                {
                }

                #region Root constructor for AVPupExclusion
                /// <summary>
                /// Each read creates a new root builder, so two reads never return the same
                /// instance and conditions added to one do not appear on the other.
                /// </summary>
                [System.CLSCompliant(false)]
                public static Query_AVPupExclusion<T3>.Root_Query_AVPupExclusion AVPupExclusion
                {
                    get
                    {
                        return new Query_AVPupExclusion<T3>.Root_Query_AVPupExclusion();
                    }
                }

                /// <summary>
                /// Closes T3 to the AVPupExclusion entity. It declares no constructor, so the
                /// compiler's default one calls the parameterless base constructor, which gives
                /// parent null, name "this" and association path null.
                /// </summary>
                [System.CLSCompliant(false)]
                public class Root_Query_AVPupExclusion : Query_AVPupExclusion<Pridavex.Model.Antivirus.AVPupExclusion>
                {
                }
                #endregion

            }
            /// <summary>
            /// Collection builder for a profile's PUP exclusions. Its four With overloads differ
            /// only in which of join type and fetch mode the caller may choose; the defaults are
            /// JoinType.InnerJoin and FetchMode.Default.
            /// </summary>
            [System.CLSCompliant(false)]
            public class Query_Collection_ExcludePUPs : CollectionQueryBuilder<T1>
            {

                /// <summary>
                /// Passes parent, name and association path straight to CollectionQueryBuilder. The
                /// With methods later read these values back as myName and associationPath.
                /// </summary>
                public Query_Collection_ExcludePUPs(QueryBuilder<T1> parent, string name, string associationPath)
                    : base(parent, name, associationPath)
                {
                }

                #region Fetch method w/o join type specification and default fetch mode (Default)
                /// <summary>
                /// Zero-argument form with an inner join and FetchMode.Default, which in NHibernate
                /// leaves the loading strategy to the mapping. The collection is joined so it can
                /// be filtered on.
                /// </summary>
                public virtual Query_AVProfile<T1>.Query_AVPupExclusion<T1> With()
                {
                    // The element builder receives this collection builder as its parent, so the
                    // element type stays tied to the same association path.
                    Query_AVProfile<T1>.Query_AVPupExclusion<T1> retQuery = new
                        Query_AVProfile<T1>.Query_AVPupExclusion<T1>(this, myName, associationPath);
                    retQuery.joinType = JoinType.InnerJoin;
                    retQuery.fetchMode = FetchMode.Default;
                    // Every With overload sets this flag to true, so an element builder never
                    // inherits false from the collection builder.
                    retQuery.ShouldSkipJoinOnIdEquality = true;

                    return retQuery;
                }
                #endregion
                #region Fetch method w/ join type specification and default fetch mode (Default)
                /// <summary>
                /// Lets the caller choose the join type while keeping FetchMode.Default. A left
                /// outer join keeps profiles that have no PUP exclusions, where the inner join of
                /// the parameterless form would drop them.
                /// </summary>
                public virtual Query_AVProfile<T1>.Query_AVPupExclusion<T1> With(NHibernate.SqlCommand.JoinType joinType)
                {
                    Query_AVProfile<T1>.Query_AVPupExclusion<T1> retQuery = new
                        Query_AVProfile<T1>.Query_AVPupExclusion<T1>(this, myName, associationPath);
                    retQuery.joinType = joinType;
                    retQuery.fetchMode = FetchMode.Default;
                    retQuery.ShouldSkipJoinOnIdEquality = true;

                    return retQuery;
                }
                #endregion

                #region Fetch method w/o join type specification
                /// <summary>
                /// Lets the caller choose the fetch mode while keeping the inner join. For example,
                /// passing FetchMode.Join asks NHibernate to load the exclusions in the same select
                /// that filters on them.
                /// </summary>
                public virtual Query_AVProfile<T1>.Query_AVPupExclusion<T1> With(NHibernate.FetchMode fetchMode)
                {
                    Query_AVProfile<T1>.Query_AVPupExclusion<T1> retQuery = new
                        Query_AVProfile<T1>.Query_AVPupExclusion<T1>(this, myName, associationPath);
                    retQuery.joinType = JoinType.InnerJoin;
                    retQuery.fetchMode = fetchMode;
                    retQuery.ShouldSkipJoinOnIdEquality = true;

                    return retQuery;
                }
                #endregion

                #region Fetch method with join type specification
                /// <summary>
                /// Fully explicit form: both join type and fetch mode come from the caller, and
                /// only the flag is fixed to true.
                /// </summary>
                public virtual Query_AVProfile<T1>.Query_AVPupExclusion<T1> With(NHibernate.SqlCommand.JoinType joinType, NHibernate.FetchMode fetchMode)
                {
                    Query_AVProfile<T1>.Query_AVPupExclusion<T1> retQuery = new
                        Query_AVProfile<T1>.Query_AVPupExclusion<T1>(this, myName, associationPath);
                    retQuery.joinType = joinType;
                    retQuery.fetchMode = fetchMode;
                    retQuery.ShouldSkipJoinOnIdEquality = true;

                    return retQuery;
                }
                #endregion

            }
#endregion
#region Query-Query_AVProfile-QuarantineSettings



            /// <summary>
            /// Builder for the quarantine settings component of a profile. Each property name
            /// includes the "QuarantineSettings." component prefix, while the prefix argument
            /// remains this builder's association path, so a component field is reached through the
            /// owner's path without an alias of its own.
            /// </summary>
            [System.CLSCompliant(false)]
            public class Query_QuarantineSettings<T4> : QueryBuilder<T4>
            {
                /// <summary>
                /// Root form: no parent, the name "this" and a null path. Every getter below then
                /// passes a null prefix, and each component property name stands on its own.
                /// </summary>
                public Query_QuarantineSettings() : this(
                    null, "this", null)
                {
                }

                /// <summary>
                /// Stores parent, name and path in the base. The getters below read only
                /// associationPath and ShouldSkipJoinOnIdEquality from it.
                /// </summary>
                public Query_QuarantineSettings(QueryBuilder<T4> parent, string name, string associationPath)
                    : base(parent, name, associationPath)
                {
                }

                /// <summary>
                /// Passes backTrackAssociationOnEquality through to QueryBuilder; nothing in this
                /// class reads it directly.
                /// </summary>
                public Query_QuarantineSettings(QueryBuilder<T4> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                    : base(parent, name, associationPath, backTrackAssociationOnEquality)
                {
                }

                #region Property MaxSizePercentageOfDisk
                /// <summary>
                /// Max Size Percentage of Disk(MaxSizePercentageOfDisk property)
                /// </summary>
                public virtual PropertyQueryBuilder<T4> MaxSizePercentageOfDisk
                {
                    // Worked example: on a builder whose association path is ".Profile", this
                    // returns a builder named "QuarantineSettings.MaxSizePercentageOfDisk" with
                    // prefix ".Profile". On a root builder the prefix is null.
                    get
                    {
                        // Read on each call, so the result follows whatever path the builder holds
                        // at the moment of the read rather than at construction.
                        string prependAlias = associationPath;

                        // The first argument, null, is the parent. The new property builder is
                        // linked to this one only by the prefix string and the flag copied on the
                        // next line.
                        PropertyQueryBuilder<T4> retObj = new PropertyQueryBuilder<T4>(null, "QuarantineSettings.MaxSizePercentageOfDisk", prependAlias);
                        // Copied so a condition on this property keeps the same join-skipping
                        // setting as the builder it came from.
                        retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return retObj;
                    }
                }
                #endregion

                #region Property MinimumMBPreserveOnDisk
                /// <summary>
                /// Minimum MB Preserve On Disk(MinimumMBPreserveOnDisk property)
                /// </summary>
                public virtual PropertyQueryBuilder<T4> MinimumMBPreserveOnDisk
                {
                    // Same construction as MaxSizePercentageOfDisk. Only the component property
                    // name in the string differs, so a wrong spelling there would surface only
                    // when NHibernate resolves the property.
                    get
                    {
                        string prependAlias = associationPath;

                        PropertyQueryBuilder<T4> retObj = new PropertyQueryBuilder<T4>(null, "QuarantineSettings.MinimumMBPreserveOnDisk", prependAlias);
                        retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return retObj;
                    }
                }
                #endregion

                #region Property EnableAutoFileDeletion
                /// <summary>
                /// Enable Auto File Deletion(EnableAutoFileDeletion property)
                /// </summary>
                public virtual PropertyQueryBuilder<T4> EnableAutoFileDeletion
                {
                    // Each read returns a new builder, so conditions set on one result do not
                    // carry over to the next read of this property.
                    get
                    {
                        string prependAlias = associationPath;

                        PropertyQueryBuilder<T4> retObj = new PropertyQueryBuilder<T4>(null, "QuarantineSettings.EnableAutoFileDeletion", prependAlias);
                        retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return retObj;
                    }
                }
                #endregion

                #region Property DaysBeforeDeletion
                /// <summary>
                /// Days Before Deletion(DaysBeforeDeletion property)
                /// </summary>
                public virtual PropertyQueryBuilder<T4> DaysBeforeDeletion
                {
                    // Property name and prefix follow the same rule as the other quarantine
                    // fields: component prefix in the name, association path in the prefix.
                    get
                    {
                        string prependAlias = associationPath;

                        PropertyQueryBuilder<T4> retObj = new PropertyQueryBuilder<T4>(null, "QuarantineSettings.DaysBeforeDeletion", prependAlias);
                        retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return retObj;
                    }
                }
                #endregion

                #region Property MaxNumberOfFiles
                /// <summary>
                /// Max Number Of Files(MaxNumberOfFiles property)
                /// </summary>
                public virtual PropertyQueryBuilder<T4> MaxNumberOfFiles
                {
                    // Built the same way as the getters above; only the property name string
                    // changes.
                    get
                    {
                        string prependAlias = associationPath;

                        PropertyQueryBuilder<T4> retObj = new PropertyQueryBuilder<T4>(null, "QuarantineSettings.MaxNumberOfFiles", prependAlias);
                        retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return retObj;
                    }
                }
                #endregion

                #region Property EnableMaxSizeLimit
                /// <summary>
                /// Enable Max Size Limit(EnableMaxSizeLimit property)
                /// </summary>
                public virtual PropertyQueryBuilder<T4> EnableMaxSizeLimit
                {
                    // Last quarantine field. Like every getter in this class, it copies the flag
                    // rather than setting it.
                    get
                    {
                        string prependAlias = associationPath;

                        PropertyQueryBuilder<T4> retObj = new PropertyQueryBuilder<T4>(null, "QuarantineSettings.EnableMaxSizeLimit", prependAlias);
                        retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return retObj;
                    }
                }
                #endregion

            }
#endregion
#region Query-Query_AVProfile-ExchangeSettings



            /// <summary>
            /// Builder for the Exchange settings component of a profile. As with quarantine
            /// settings, the "ExchangeSettings." prefix is part of each property name, and the
            /// association path is passed separately as the prefix.
            /// </summary>
            [System.CLSCompliant(false)]
            public class Query_ExchangeSettings<T5> : QueryBuilder<T5>
            {
                /// <summary>
                /// Root form with no parent, the name "this" and a null path, so every getter here
                /// passes a null prefix.
                /// </summary>
                public Query_ExchangeSettings() : this(
                    null, "this", null)
                {
                }

                /// <summary>
                /// Stores the parent, name and association path that the getters below read back.
                /// </summary>
                public Query_ExchangeSettings(QueryBuilder<T5> parent, string name, string associationPath)
                    : base(parent, name, associationPath)
                {
                }

                /// <summary>
                /// The added flag goes straight to QueryBuilder and is not used elsewhere in this
                /// class.
                /// </summary>
                public Query_ExchangeSettings(QueryBuilder<T5> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                    : base(parent, name, associationPath, backTrackAssociationOnEquality)
                {
                }

                #region Property BackgroundScanning
                /// <summary>
                /// Background Scanning(BackgroundScanning property)
                /// </summary>
                public virtual PropertyQueryBuilder<T5> BackgroundScanning
                {
                    // Worked example: on a root builder this yields name
                    // "ExchangeSettings.BackgroundScanning" with a null prefix; under path
                    // ".Profile" the prefix becomes ".Profile" and the name stays the same.
                    get
                    {
                        string prependAlias = associationPath;

                        PropertyQueryBuilder<T5> retObj = new PropertyQueryBuilder<T5>(null, "ExchangeSettings.BackgroundScanning", prependAlias);
                        retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return retObj;
                    }
                }
                #endregion

                #region Property ProactiveScanning
                /// <summary>
                /// Proactive Scanning(ProactiveScanning property)
                /// </summary>
                public virtual PropertyQueryBuilder<T5> ProactiveScanning
                {
                    // Same pattern: a new PropertyQueryBuilder per read, with no parent and the
                    // flag copied from this builder.
                    get
                    {
                        string prependAlias = associationPath;

                        PropertyQueryBuilder<T5> retObj = new PropertyQueryBuilder<T5>(null, "ExchangeSettings.ProactiveScanning", prependAlias);
                        retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return retObj;
                    }
                }
                #endregion

                #region Property ScanRTF
                /// <summary>
                /// Scan RTF Format(ScanRTF property)
                /// </summary>
                public virtual PropertyQueryBuilder<T5> ScanRTF
                {
                    // The name string is the only thing tying this getter to the mapped component
                    // field, so it must match the mapping exactly, including case.
                    get
                    {
                        string prependAlias = associationPath;

                        PropertyQueryBuilder<T5> retObj = new PropertyQueryBuilder<T5>(null, "ExchangeSettings.ScanRTF", prependAlias);
                        retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return retObj;
                    }
                }
                #endregion

                #region Property Enable
                /// <summary>
                /// Enable(Enable property)
                /// </summary>
                public virtual PropertyQueryBuilder<T5> Enable
                {
                    // Both this class and NotificationSettings have a property named Enable. The
                    // component prefix inside the name string is what tells them apart when the
                    // criteria are built.
                    get
                    {
                        string prependAlias = associationPath;

                        PropertyQueryBuilder<T5> retObj = new PropertyQueryBuilder<T5>(null, "ExchangeSettings.Enable", prependAlias);
                        retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return retObj;
                    }
                }
                #endregion

                #region Property ScanTimeout
                /// <summary>
                /// Scan Timeout(ScanTimeout property)
                /// </summary>
                public virtual PropertyQueryBuilder<T5> ScanTimeout
                {
                    // Returns a condition builder over the scan timeout field; any value checks
                    // are left to the PropertyQueryBuilder methods the caller uses.
                    get
                    {
                        string prependAlias = associationPath;

                        PropertyQueryBuilder<T5> retObj = new PropertyQueryBuilder<T5>(null, "ExchangeSettings.ScanTimeout", prependAlias);
                        retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return retObj;
                    }
                }
                #endregion

                #region Property ScanningThreads
                /// <summary>
                /// Scanning Threads(ScanningThreads property)
                /// </summary>
                public virtual PropertyQueryBuilder<T5> ScanningThreads
                {
                    // Built like the other Exchange fields, with the prefix taken from
                    // associationPath at the time of the call.
                    get
                    {
                        string prependAlias = associationPath;

                        PropertyQueryBuilder<T5> retObj = new PropertyQueryBuilder<T5>(null, "ExchangeSettings.ScanningThreads", prependAlias);
                        retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return retObj;
                    }
                }
                #endregion

                #region Property DeleteInfectedMessages
                /// <summary>
                /// Delete Infected Messages(DeleteInfectedMessages property)
                /// </summary>
                public virtual PropertyQueryBuilder<T5> DeleteInfectedMessages
                {
                    // Follows the same construction; only the property name changes.
                    get
                    {
                        string prependAlias = associationPath;

                        PropertyQueryBuilder<T5> retObj = new PropertyQueryBuilder<T5>(null, "ExchangeSettings.DeleteInfectedMessages", prependAlias);
                        retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return retObj;
                    }
                }
                #endregion

                #region Property CertificationText
                /// <summary>
                /// Certification Text(CertificationText property)
                /// </summary>
                public virtual PropertyQueryBuilder<T5> CertificationText
                {
                    // The text field is addressed like the flag fields. PropertyQueryBuilder
                    // receives only a name, so the same builder type serves every property type.
                    get
                    {
                        string prependAlias = associationPath;

                        PropertyQueryBuilder<T5> retObj = new PropertyQueryBuilder<T5>(null, "ExchangeSettings.CertificationText", prependAlias);
                        retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return retObj;
                    }
                }
                #endregion

                #region Property EnableCertificationText
                /// <summary>
                /// Enable Certification Text(EnableCertificationText property)
                /// </summary>
                public virtual PropertyQueryBuilder<T5> EnableCertificationText
                {
                    // Last Exchange field; it copies ShouldSkipJoinOnIdEquality exactly like the
                    // others.
                    get
                    {
                        string prependAlias = associationPath;

                        PropertyQueryBuilder<T5> retObj = new PropertyQueryBuilder<T5>(null, "ExchangeSettings.EnableCertificationText", prependAlias);
                        retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return retObj;
                    }
                }
                #endregion

            }
#endregion
#region Query-Query_AVProfile-NotificationSettings



            /// <summary>
            /// Builder for the notification settings component of a profile. It uses the same split
            /// as the other components, with "NotificationSettings." in the name and the
            /// association path as the prefix.
            /// </summary>
            [System.CLSCompliant(false)]
            public class Query_NotificationSettings<T6> : QueryBuilder<T6>
            {
                /// <summary>
                /// Root form with no parent, the name "this" and a null path.
                /// </summary>
                public Query_NotificationSettings() : this(
                    null, "this", null)
                {
                }

                /// <summary>
                /// Stores the path that each notification getter passes on as its prefix.
                /// </summary>
                public Query_NotificationSettings(QueryBuilder<T6> parent, string name, string associationPath)
                    : base(parent, name, associationPath)
                {
                }

                /// <summary>
                /// Passes backTrackAssociationOnEquality to the base; the getters in this class
                /// ignore it.
                /// </summary>
                public Query_NotificationSettings(QueryBuilder<T6> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                    : base(parent, name, associationPath, backTrackAssociationOnEquality)
                {
                }

                #region Property Enable
                /// <summary>
                /// Enable(Enable property)
                /// </summary>
                public virtual PropertyQueryBuilder<T6> Enable
                {
                    // Resolves to "NotificationSettings.Enable". It differs from the Exchange and
                    // file-monitor Enable properties only by the prefix in the name string.
                    get
                    {
                        string prependAlias = associationPath;

                        PropertyQueryBuilder<T6> retObj = new PropertyQueryBuilder<T6>(null, "NotificationSettings.Enable", prependAlias);
                        retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return retObj;
                    }
                }
                #endregion

                #region Property Update
                /// <summary>
                /// Update(Update property)
                /// </summary>
                public virtual PropertyQueryBuilder<T6> Update
                {
                    // Worked example: under path ".Profile" this produces name
                    // "NotificationSettings.Update" with prefix ".Profile".
                    get
                    {
                        string prependAlias = associationPath;

                        PropertyQueryBuilder<T6> retObj = new PropertyQueryBuilder<T6>(null, "NotificationSettings.Update", prependAlias);
                        retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return retObj;
                    }
                }
                #endregion

                #region Property Scanning
                /// <summary>
                /// Scanning(Scanning property)
                /// </summary>
                public virtual PropertyQueryBuilder<T6> Scanning
                {
                    // Same construction as the other notification fields.
                    get
                    {
                        string prependAlias = associationPath;

                        PropertyQueryBuilder<T6> retObj = new PropertyQueryBuilder<T6>(null, "NotificationSettings.Scanning", prependAlias);
                        retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return retObj;
                    }
                }
                #endregion

                #region Property ResidentShield
                /// <summary>
                /// Resident Shield(ResidentShield property)
                /// </summary>
                public virtual PropertyQueryBuilder<T6> ResidentShield
                {
                    // Each read builds a new object, so reading the property twice gives two
                    // independent condition builders.
                    get
                    {
                        string prependAlias = associationPath;

                        PropertyQueryBuilder<T6> retObj = new PropertyQueryBuilder<T6>(null, "NotificationSettings.ResidentShield", prependAlias);
                        retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return retObj;
                    }
                }
                #endregion

                #region Property ComponentStateChanges
                /// <summary>
                /// Component State Changes(ComponentStateChanges property)
                /// </summary>
                public virtual PropertyQueryBuilder<T6> ComponentStateChanges
                {
                    // The name string must match the component mapping; nothing here checks it.
                    get
                    {
                        string prependAlias = associationPath;

                        PropertyQueryBuilder<T6> retObj = new PropertyQueryBuilder<T6>(null, "NotificationSettings.ComponentStateChanges", prependAlias);
                        retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return retObj;
                    }
                }
                #endregion

                #region Property Firewall
                /// <summary>
                /// Firewall(Firewall property)
                /// </summary>
                public virtual PropertyQueryBuilder<T6> Firewall
                {
                    // Copies the flag from this builder, like every other getter in the class.
                    get
                    {
                        string prependAlias = associationPath;

                        PropertyQueryBuilder<T6> retObj = new PropertyQueryBuilder<T6>(null, "NotificationSettings.Firewall", prependAlias);
                        retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return retObj;
                    }
                }
                #endregion

                #region Property EmailScanner
                /// <summary>
                /// Email Scanner(EmailScanner property)
                /// </summary>
                public virtual PropertyQueryBuilder<T6> EmailScanner
                {
                    // Last notification field, built like the rest.
                    get
                    {
                        string prependAlias = associationPath;

                        PropertyQueryBuilder<T6> retObj = new PropertyQueryBuilder<T6>(null, "NotificationSettings.EmailScanner", prependAlias);
                        retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return retObj;
                    }
                }
                #endregion

            }
#endregion

        }

        #region Root constructor for AVProfile
        /// <summary>
        /// Closes Query_AVProfile's generic parameter to the AVProfile entity, so the nested
        /// collection and component builders above work with AVProfile as their result type.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_AVProfile : Query_AVProfile<Pridavex.Model.Antivirus.AVProfile>
        {
        }
        #endregion
#endregion
#region Query-Query_AVFileMonitorSettings
        /// <summary>
        /// Builder for file-monitor settings entities. Its scalar property names carry no component
        /// prefix because they belong to the entity itself. It also exposes Id through
        /// IdQueryBuilder and the Profile association, which extends the path by one segment.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Query_AVFileMonitorSettings<T7> : QueryBuilder<T7>
        {

            /// <summary>
            /// Chains to the three-argument constructor with parent null, name "this" and path
            /// null. Root_Query_AVFileMonitorSettings reaches this constructor through its implicit
            /// default constructor.
            /// </summary>
            public Query_AVFileMonitorSettings() : this(
                null, "this", null)
            {
            }

            /// <summary>
            /// Stores the association path that the getters use as their prefix and that Profile
            /// extends.
            /// </summary>
            public Query_AVFileMonitorSettings(QueryBuilder<T7> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }

            /// <summary>
            /// Used when this builder is reached by an association and back-tracking should be
            /// passed to the base; the getters below never read the flag themselves.
            /// </summary>
            public Query_AVFileMonitorSettings(QueryBuilder<T7> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region Property IncludeFloppyDrives
            /// <summary>
            /// Include Floppy Drives(IncludeFloppyDrives property)
            /// </summary>
            public virtual PropertyQueryBuilder<T7> IncludeFloppyDrives
            {
                // Unlike the component builders, the name here has no prefix. The association path
                // alone places the property, so on a root builder this is simply
                // "IncludeFloppyDrives" with a null prefix.
                get
                {
                    string prependAlias = associationPath;

                    // A null parent means the property builder is tied to this one only through
                    // the prefix string and the copied flag.
                    PropertyQueryBuilder<T7> retObj = new PropertyQueryBuilder<T7>(null, "IncludeFloppyDrives", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property UseHeuristicAnalysis
            /// <summary>
            /// Use Heuristic Analysis(UseHeuristicAnalysis property)
            /// </summary>
            public virtual PropertyQueryBuilder<T7> UseHeuristicAnalysis
            {
                // Same construction as IncludeFloppyDrives. The scan-settings builder has a
                // property with the same name, and the owning entity's path is what separates
                // them.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T7> retObj = new PropertyQueryBuilder<T7>(null, "UseHeuristicAnalysis", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property AutoHeal
            /// <summary>
            /// Auto Heal(AutoHeal property)
            /// </summary>
            public virtual PropertyQueryBuilder<T7> AutoHeal
            {
                // Returns a new condition builder over the auto-heal property on each read.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T7> retObj = new PropertyQueryBuilder<T7>(null, "AutoHeal", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property Enable
            /// <summary>
            /// Enable(Enable property)
            /// </summary>
            public virtual PropertyQueryBuilder<T7> Enable
            {
                // Unprefixed "Enable", which differs from the "ExchangeSettings.Enable" and
                // "NotificationSettings.Enable" names used in the component builders.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T7> retObj = new PropertyQueryBuilder<T7>(null, "Enable", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property IncludeFilesWithNoExtension
            /// <summary>
            /// Include Files With No Extension(IncludeFilesWithNoExtension property)
            /// </summary>
            public virtual PropertyQueryBuilder<T7> IncludeFilesWithNoExtension
            {
                // Built the same way as the other file-monitor flags.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T7> retObj = new PropertyQueryBuilder<T7>(null, "IncludeFilesWithNoExtension", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property ScanOnClose
            /// <summary>
            /// Scan On Close(ScanOnClose property)
            /// </summary>
            public virtual PropertyQueryBuilder<T7> ScanOnClose
            {
                // Prefix and flag come from this builder at the time of the read.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T7> retObj = new PropertyQueryBuilder<T7>(null, "ScanOnClose", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property IncludePotentiallyUnwantedPrograms
            /// <summary>
            /// Include Potentially Unwanted Programs(IncludePotentiallyUnwantedPrograms property)
            /// </summary>
            public virtual PropertyQueryBuilder<T7> IncludePotentiallyUnwantedPrograms
            {
                // The name string must match the entity mapping; a misspelling is caught only when
                // the criteria are resolved.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T7> retObj = new PropertyQueryBuilder<T7>(null, "IncludePotentiallyUnwantedPrograms", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property IncludeCookies
            /// <summary>
            /// Include Cookies(IncludeCookies property)
            /// </summary>
            public virtual PropertyQueryBuilder<T7> IncludeCookies
            {
                // Has the same name as the IncludeCookies property on scan settings; each is
                // qualified by its own entity path.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T7> retObj = new PropertyQueryBuilder<T7>(null, "IncludeCookies", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property ScanInfectableFilesOnly
            /// <summary>
            /// Scan Infectable Files Only(ScanInfectableFilesOnly property)
            /// </summary>
            public virtual PropertyQueryBuilder<T7> ScanInfectableFilesOnly
            {
                // Last scalar property of this builder, built like the others.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T7> retObj = new PropertyQueryBuilder<T7>(null, "ScanInfectableFilesOnly", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property Id
            /// <summary>
            /// Identifier access goes through IdQueryBuilder rather than PropertyQueryBuilder,
            /// using the name "Id". Prefix and flag follow the same rule as the scalar getters.
            /// </summary>
            public virtual IdQueryBuilder<T7> Id
            {
                get
                {
                    string prependAlias = associationPath;

                    IdQueryBuilder<T7> retObj = new IdQueryBuilder<T7>(null, "Id", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion

            #region Property Profile
            /// <summary>
            /// Association getter. It returns a full Query_AVProfile builder over the same T7, so
            /// profile conditions resolve against a path one segment deeper than this builder's.
            /// </summary>
            public virtual Query_AVProfile<T7> Profile
            {
                get
                {
                    // Worked example: on a root builder associationPath is null, and C#
                    // concatenation treats null as empty, so the result is ".Profile". On a
                    // builder already at ".X" the result is ".X.Profile".
                    string prependAlias = associationPath;
                    prependAlias += ".Profile";

                    // Passes null as parent, "Profile" as name and true for
                    // backTrackAssociationOnEquality. It is the only kind of getter in this
                    // builder that calls the four-argument constructor.
                    Query_AVProfile<T7> retObj = new Query_AVProfile<T7>(null, "Profile", prependAlias, true);
                    // Copying the flag means a profile builder reached this way keeps this
                    // builder's join-skipping setting rather than the value a collection With call
                    // would force.
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion

        }

        #region Root constructor for AVFileMonitorSettings
        /// <summary>
        /// Closes T7 to AVFileMonitorSettings. Its implicit default constructor runs the
        /// parameterless base constructor, giving parent null, name "this" and path null.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_AVFileMonitorSettings : Query_AVFileMonitorSettings<Pridavex.Model.Antivirus.AVFileMonitorSettings>
        {
        }
        #endregion
#endregion
#region Query-Query_AVScanSettings
        /// <summary>
        /// Builder for scan settings entities. It has the same shape as the file-monitor builder:
        /// unprefixed scalar properties, an Id through IdQueryBuilder and a Profile association
        /// that extends the path.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Query_AVScanSettings<T8> : QueryBuilder<T8>
        {

            /// <summary>
            /// Root form with parent null, name "this" and path null. The Root_ subclass below
            /// reaches it through its implicit default constructor.
            /// </summary>
            public Query_AVScanSettings() : this(
                null, "this", null)
            {
            }

            /// <summary>
            /// Keeps the association path that the getters and Profile read.
            /// </summary>
            public Query_AVScanSettings(QueryBuilder<T8> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }

            /// <summary>
            /// Passes the back-tracking flag to the base. Association getters elsewhere use this
            /// overload with true.
            /// </summary>
            public Query_AVScanSettings(QueryBuilder<T8> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region Property ScanPriorityLevel
            /// <summary>
            /// Scan priority(ScanPriorityLevel property)
            /// </summary>
            public virtual PropertyQueryBuilder<T8> ScanPriorityLevel
            {
                // On a root builder this gives name "ScanPriorityLevel" with a null prefix; under
                // ".Profile" the prefix becomes ".Profile".
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T8> retObj = new PropertyQueryBuilder<T8>(null, "ScanPriorityLevel", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property ScanInfectableFilesOnly
            /// <summary>
            /// Scan infectable files only(ScanInfectableFilesOnly property)
            /// </summary>
            public virtual PropertyQueryBuilder<T8> ScanInfectableFilesOnly
            {
                // Has the same name as a file-monitor property. The entity path in the prefix
                // keeps the two apart.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T8> retObj = new PropertyQueryBuilder<T8>(null, "ScanInfectableFilesOnly", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property ScanSystemAreaFirst
            /// <summary>
            /// Fast scanning algorithm(ScanSystemAreaFirst property)
            /// </summary>
            public virtual PropertyQueryBuilder<T8> ScanSystemAreaFirst
            {
                // Built like the other scan flags. The summary wording differs from the property
                // name, but only the name string reaches the criteria.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T8> retObj = new PropertyQueryBuilder<T8>(null, "ScanSystemAreaFirst", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property UseHeuristicAnalysis
            /// <summary>
            /// Use Heuristic Analysis(UseHeuristicAnalysis property)
            /// </summary>
            public virtual PropertyQueryBuilder<T8> UseHeuristicAnalysis
            {
                // Each read returns a new PropertyQueryBuilder with the flag copied from this
                // builder.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T8> retObj = new PropertyQueryBuilder<T8>(null, "UseHeuristicAnalysis", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property IncludeArchives
            /// <summary>
            /// Include Archives(IncludeArchives property)
            /// </summary>
            public virtual PropertyQueryBuilder<T8> IncludeArchives
            {
                // Same construction; only the property name changes.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T8> retObj = new PropertyQueryBuilder<T8>(null, "IncludeArchives", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property IncludeCookies
            /// <summary>
            /// Include Cookies(IncludeCookies property)
            /// </summary>
            public virtual PropertyQueryBuilder<T8> IncludeCookies
            {
                // Qualified by this builder's path, separate from the file-monitor property of the
                // same name.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T8> retObj = new PropertyQueryBuilder<T8>(null, "IncludeCookies", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property ScanForRootkits
            /// <summary>
            /// Scan for rootkits(ScanForRootkits property)
            /// </summary>
            public virtual PropertyQueryBuilder<T8> ScanForRootkits
            {
                // Built like the other scan fields.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T8> retObj = new PropertyQueryBuilder<T8>(null, "ScanForRootkits", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property ScanPotentiallyUnwantedPrograms
            /// <summary>
            /// Scan for Potentially Unwanted Programs(ScanPotentiallyUnwantedPrograms property)
            /// </summary>
            public virtual PropertyQueryBuilder<T8> ScanPotentiallyUnwantedPrograms
            {
                // Last scalar scan property, with prefix and flag taken at the time of the read.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T8> retObj = new PropertyQueryBuilder<T8>(null, "ScanPotentiallyUnwantedPrograms", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property Id
            /// <summary>
            /// Same Id pattern as the file-monitor builder: an IdQueryBuilder named "Id" with this
            /// builder's path as prefix.
            /// </summary>
            public virtual IdQueryBuilder<T8> Id
            {
                get
                {
                    string prependAlias = associationPath;

                    IdQueryBuilder<T8> retObj = new IdQueryBuilder<T8>(null, "Id", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion

            #region Property Profile
            /// <summary>
            /// Returns a profile builder over T8 whose path is this builder's path plus ".Profile".
            /// The builder is created with back-tracking set to true and no parent.
            /// </summary>
            public virtual Query_AVProfile<T8> Profile
            {
                get
                {
                    // With a null path this concatenation gives ".Profile", because C# treats a
                    // null string operand as empty.
                    string prependAlias = associationPath;
                    prependAlias += ".Profile";

                    // Reaches Query_AVProfile through the four-argument constructor, matching the
                    // Profile getters of the other settings builders.
                    Query_AVProfile<T8> retObj = new Query_AVProfile<T8>(null, "Profile", prependAlias, true);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion

        }

        #region Root constructor for AVScanSettings
        /// <summary>
        /// Closes T8 to AVScanSettings. Its implicit default constructor runs the parameterless
        /// base constructor with parent null, name "this" and path null.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_AVScanSettings : Query_AVScanSettings<Pridavex.Model.Antivirus.AVScanSettings>
        {
        }
        #endregion
#endregion
#region Query-Query_AVUpdateSettings
        /// <summary>
        /// Builder for update settings entities: unprefixed proxy and update URL properties, an Id
        /// and a Profile association, built the same way as the other settings builders.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Query_AVUpdateSettings<T9> : QueryBuilder<T9>
        {

            /// <summary>
            /// Root form with parent null, name "this" and path null, used through
            /// Root_Query_AVUpdateSettings.
            /// </summary>
            public Query_AVUpdateSettings() : this(
                null, "this", null)
            {
            }

            /// <summary>
            /// Stores the path that every getter below uses as its prefix.
            /// </summary>
            public Query_AVUpdateSettings(QueryBuilder<T9> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }

            /// <summary>
            /// Passes the back-tracking flag to the base unchanged.
            /// </summary>
            public Query_AVUpdateSettings(QueryBuilder<T9> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region Property ProxyMode
            /// <summary>
            /// Proxy Mode(ProxyMode property)
            /// </summary>
            public virtual PropertyQueryBuilder<T9> ProxyMode
            {
                // On a root builder this gives name "ProxyMode" with a null prefix. Reached under
                // ".Profile", only the prefix changes.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T9> retObj = new PropertyQueryBuilder<T9>(null, "ProxyMode", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property ProxyType
            /// <summary>
            /// Proxy Type(ProxyType property)
            /// </summary>
            public virtual PropertyQueryBuilder<T9> ProxyType
            {
                // Same construction as ProxyMode.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T9> retObj = new PropertyQueryBuilder<T9>(null, "ProxyType", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property ProxyBrowser
            /// <summary>
            /// Proxy Browser(ProxyBrowser property)
            /// </summary>
            public virtual PropertyQueryBuilder<T9> ProxyBrowser
            {
                // A new builder on each read, with the flag copied from this one.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T9> retObj = new PropertyQueryBuilder<T9>(null, "ProxyBrowser", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property ProxyScript
            /// <summary>
            /// Proxy Script(ProxyScript property)
            /// </summary>
            public virtual PropertyQueryBuilder<T9> ProxyScript
            {
                // Built the same way as the other proxy properties.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T9> retObj = new PropertyQueryBuilder<T9>(null, "ProxyScript", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property ProxyServerName
            /// <summary>
            /// Proxy Server Name(ProxyServerName property)
            /// </summary>
            public virtual PropertyQueryBuilder<T9> ProxyServerName
            {
                // The name string must match the mapped property exactly.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T9> retObj = new PropertyQueryBuilder<T9>(null, "ProxyServerName", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property ProxyServerPort
            /// <summary>
            /// Proxy Server Port(ProxyServerPort property)
            /// </summary>
            public virtual PropertyQueryBuilder<T9> ProxyServerPort
            {
                // Built like the rest; the value type is not fixed here, because
                // PropertyQueryBuilder receives only a name.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T9> retObj = new PropertyQueryBuilder<T9>(null, "ProxyServerPort", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property ProxyServerAuthenticationEnabled
            /// <summary>
            /// Proxy Server Authentication Enabled(ProxyServerAuthenticationEnabled property)
            /// </summary>
            public virtual PropertyQueryBuilder<T9> ProxyServerAuthenticationEnabled
            {
                // Same construction, with prefix and flag taken at the time of the read.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T9> retObj = new PropertyQueryBuilder<T9>(null, "ProxyServerAuthenticationEnabled", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property ProxyServerUsername
            /// <summary>
            /// Proxy Server Username(ProxyServerUsername property)
            /// </summary>
            public virtual PropertyQueryBuilder<T9> ProxyServerUsername
            {
                // Built like the other proxy properties.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T9> retObj = new PropertyQueryBuilder<T9>(null, "ProxyServerUsername", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property ProxyServerPassword
            /// <summary>
            /// Proxy Server Password(ProxyServerPassword property)
            /// </summary>
            public virtual PropertyQueryBuilder<T9> ProxyServerPassword
            {
                // Gives a condition builder over the mapped password property in the same way as
                // any other column; no value handling happens here.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T9> retObj = new PropertyQueryBuilder<T9>(null, "ProxyServerPassword", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property ProxyServerAuthenticationType
            /// <summary>
            /// Proxy Server Authentication Type(ProxyServerAuthenticationType property)
            /// </summary>
            public virtual PropertyQueryBuilder<T9> ProxyServerAuthenticationType
            {
                // Same construction as the other proxy properties.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T9> retObj = new PropertyQueryBuilder<T9>(null, "ProxyServerAuthenticationType", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property UpdateUrlName
            /// <summary>
            /// Update URL Name(UpdateUrlName property)
            /// </summary>
            public virtual PropertyQueryBuilder<T9> UpdateUrlName
            {
                // Built like the other update properties, with no component prefix.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T9> retObj = new PropertyQueryBuilder<T9>(null, "UpdateUrlName", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property UpdateUrl
            /// <summary>
            /// Update URL(UpdateUrl property)
            /// </summary>
            public virtual PropertyQueryBuilder<T9> UpdateUrl
            {
                // Last scalar update property, with prefix and flag copied the same way.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T9> retObj = new PropertyQueryBuilder<T9>(null, "UpdateUrl", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion
            #region Property Id
            /// <summary>
            /// Identifier access through IdQueryBuilder, named "Id" and prefixed by this builder's
            /// path.
            /// </summary>
            public virtual IdQueryBuilder<T9> Id
            {
                get
                {
                    string prependAlias = associationPath;

                    IdQueryBuilder<T9> retObj = new IdQueryBuilder<T9>(null, "Id", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion

            #region Property Profile
            /// <summary>
            /// Profile association for update settings: the path gets ".Profile" appended, and a
            /// Query_AVProfile builder over T9 is returned.
            /// </summary>
            public virtual Query_AVProfile<T9> Profile
            {
                get
                {
                    // Worked example: a builder at path ".X" produces ".X.Profile"; a root builder
                    // with a null path produces ".Profile".
                    string prependAlias = associationPath;
                    prependAlias += ".Profile";

                    // Uses back-tracking true and no parent, as the Profile getters of the
                    // file-monitor and scan builders do.
                    Query_AVProfile<T9> retObj = new Query_AVProfile<T9>(null, "Profile", prependAlias, true);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion

        }

        #region Root constructor for AVUpdateSettings
        /// <summary>
        /// Closes T9 to AVUpdateSettings. Its implicit default constructor gives parent null, name
        /// "this" and path null through the parameterless base constructor.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_AVUpdateSettings : Query_AVUpdateSettings<Pridavex.Model.Antivirus.AVUpdateSettings>
        {
        }
        #endregion
#endregion
#region Query-Query_AVThreat
        [System.CLSCompliant(false)]
        public partial class Query_AVThreat<T1> : QueryBuilder<T1>
        {

            /// <summary>
            /// Root form with parent null, name "this" and path null, so AgentId below gets a null
            /// prefix.
            /// </summary>
            public Query_AVThreat() : this(
                null, "this", null)
            {
            }

            /// <summary>
            /// Stores the association path used as the prefix for AgentId.
            /// </summary>
            public Query_AVThreat(QueryBuilder<T1> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }

            /// <summary>
            /// Passes backTrackAssociationOnEquality to the base. AgentId does not read it.
            /// </summary>
            public Query_AVThreat(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region Property AgentId
            /// <summary>
            /// Agent identifier.(AgentId property)
            /// </summary>
            public virtual PropertyQueryBuilder<T1> AgentId
            {
                // On a root threat builder this gives name "AgentId" with a null prefix; the
                // getter copies the flag like every other getter here.
                get
                {
                    string prependAlias = associationPath;

                    PropertyQueryBuilder<T1> retObj = new PropertyQueryBuilder<T1>(null, "AgentId", prependAlias);
                    retObj.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                    return retObj;
                }
            }
            #endregion


        }
#endregion

	}

}
