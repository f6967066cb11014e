/*
 * Provides the nested query builders that `Query_AVFeature<T1>` uses to reach AVFeature's
 * collections and nested value groups. Each collection builder (SeatLicenses, Events, AlarmSets,
 * HistoricalThreats) offers `With` overloads. Each overload returns a new builder for the element
 * type, parented to the collection builder and reusing its `myName` and `associationPath`, with
 * the caller's join type and fetch mode and with `ShouldSkipJoinOnIdEquality` forced to true. The
 * other nested builders expose read-only properties. Each property creates a fresh
 * `PropertyQueryBuilder` with no parent, a hard-coded dotted name such as "FullScan.Status", the
 * builder's own association path and a copy of the builder's `ShouldSkipJoinOnIdEquality` flag.
 * Exchange and Updater go one level deeper through a progress builder, and Updater's
 * `LanUpdateScript` is the one getter that extends the association path. Nothing is cached, so
 * every property read or `With` call yields a new, independent object.
 */
using System;
using System.Data.Sql;
using System.Data.SqlTypes;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Resources;
using Iesi.Collections.Generic;
using Pridavex.Model.Query;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;
namespace Pridavex.Model.Query
{
    #region Restrictions
    /// <summary>
    /// Lists all the mapped properties of AVFeature.  
    /// You can call the mapped properties by name.
    ///  
    /// This class is generated from the hibernate mapping files.
    /// </summary>
    public partial class Where
    {

        
        public partial class Query_AVFeature<T1> : QueryBuilder<T1>
        {
            
            public partial class Query_Collection_SeatLicenses : CollectionQueryBuilder<T1>
            {
                
                /// <summary>
                /// Starts a join into the SeatLicenses collection with the caller's join type. The
                /// result is a `Query_SeatLicense&lt;T1&gt;` whose parent is this collection
                /// builder, so further restrictions are written against the seat-license builder
                /// rather than against AVFeature.
                /// </summary>
                public virtual Where.Query_SeatLicense<T1> With(JoinType joinType)
                {
                    // The element builder takes this collection's `myName` and `associationPath`
                    // as they stand; it does not append anything to them, so the element builder
                    // sits on the same path as the collection builder.
                    Where.Query_SeatLicense<T1> q = new Query_SeatLicense<T1>(this, myName, associationPath);
                    q.joinType = joinType;
                    // When only a join type is given, the fetch mode stays at NHibernate's
                    // `FetchMode.Default`, so this overload affects only how the join is made and
                    // not how the association is loaded.
                    q.fetchMode = NHibernate.FetchMode.Default;
                    // Every `With` result has this flag set to true regardless of the collection
                    // builder's own value, unlike the property getters elsewhere in this file,
                    // which copy their builder's flag.
                    q.ShouldSkipJoinOnIdEquality = true;
                    return q;
                }
                
                /// <summary>
                /// Mirror of the `JoinType` overload: the caller chooses the fetch mode and the
                /// join type is fixed to `JoinType.InnerJoin`. Rows of AVFeature with no seat
                /// licenses can therefore drop out unless the two-argument overload is used with an
                /// outer join.
                /// </summary>
                public virtual Where.Query_SeatLicense<T1> With(FetchMode fetchMode)
                {
                    Where.Query_SeatLicense<T1> q = new Query_SeatLicense<T1>(this, myName, associationPath);
                    // Inner join is the default join type for every `With` overload that does not
                    // take one.
                    q.joinType = JoinType.InnerJoin;
                    q.fetchMode = fetchMode;
                    q.ShouldSkipJoinOnIdEquality = true;
                    return q;
                }
                
                /// <summary>
                /// Full form used when both the join type and the fetch mode matter. For example,
                /// `With(JoinType.LeftOuterJoin, FetchMode.Join)` yields a seat-license builder
                /// carrying exactly those two settings plus the forced skip flag.
                /// </summary>
                public virtual Where.Query_SeatLicense<T1> With(JoinType joinType, FetchMode fetchMode)
                {
                    Where.Query_SeatLicense<T1> q = new Query_SeatLicense<T1>(this, myName, associationPath);
                    q.joinType = joinType;
                    q.fetchMode = fetchMode;
                    // Set after construction, so it overrides anything the constructor or base
                    // class may have assigned.
                    q.ShouldSkipJoinOnIdEquality = true;
                    return q;
                }
            }
            
            /// <summary>
            /// Builder for AVFeature's Events collection. Its elements are typed as
            /// `Query_AVClientEvent&lt;T1&gt;`, so the entity type `T1` being queried is carried
            /// through the join unchanged.
            /// </summary>
            [CLSCompliant(false)]
            public class Query_Collection_Events : CollectionQueryBuilder<T1>
            {

                /// <summary>
                /// Passes the parent builder, the name and the association path straight to
                /// `CollectionQueryBuilder&lt;T1&gt;` without validation. Whatever the caller
                /// passes, null included, is what the `With` overloads later read back as `myName`
                /// and `associationPath`.
                /// </summary>
                public Query_Collection_Events(QueryBuilder<T1> parent, string name, string associationPath) : 
                        base(parent, name, associationPath)
                {
                }

                /// <summary>
                /// Parameterless shortcut: produces the same settings as `With(JoinType.InnerJoin,
                /// FetchMode.Default)`, namely an inner join, the default fetch mode and the skip
                /// flag set to true.
                /// </summary>
                public virtual Where.Query_AVClientEvent<T1> With()
                {
                    Where.Query_AVClientEvent<T1> q = new Query_AVClientEvent<T1>(this, myName, associationPath);
                    q.joinType = JoinType.InnerJoin;
                    q.fetchMode = NHibernate.FetchMode.Default;
                    q.ShouldSkipJoinOnIdEquality = true;
                    return q;
                }
                
                /// <summary>
                /// Caller picks the join type; the fetch mode stays at `FetchMode.Default`. A left
                /// outer join here keeps AVFeature rows that have no client events.
                /// </summary>
                public virtual Where.Query_AVClientEvent<T1> With(JoinType joinType)
                {
                    Where.Query_AVClientEvent<T1> q = new Query_AVClientEvent<T1>(this, myName, associationPath);
                    q.joinType = joinType;
                    q.fetchMode = NHibernate.FetchMode.Default;
                    q.ShouldSkipJoinOnIdEquality = true;
                    return q;
                }
                
                /// <summary>
                /// Caller picks the fetch mode while the join stays inner, so features without
                /// events are excluded from matches built on this builder.
                /// </summary>
                public virtual Where.Query_AVClientEvent<T1> With(FetchMode fetchMode)
                {
                    Where.Query_AVClientEvent<T1> q = new Query_AVClientEvent<T1>(this, myName, associationPath);
                    q.joinType = JoinType.InnerJoin;
                    q.fetchMode = fetchMode;
                    q.ShouldSkipJoinOnIdEquality = true;
                    return q;
                }
                
                /// <summary>
                /// Both settings come from the caller; like the other three overloads, it always
                /// sets `ShouldSkipJoinOnIdEquality` to true on the returned builder.
                /// </summary>
                public virtual Where.Query_AVClientEvent<T1> With(JoinType joinType, FetchMode fetchMode)
                {
                    Where.Query_AVClientEvent<T1> q = new Query_AVClientEvent<T1>(this, myName, associationPath);
                    q.joinType = joinType;
                    q.fetchMode = fetchMode;
                    q.ShouldSkipJoinOnIdEquality = true;
                    return q;
                }
            }
            
            /// <summary>
            /// Builder for the AlarmSets collection. Its element builder is
            /// `Query_AVAlarmSetAssignment&lt;T1&gt;`, so restrictions after `With` target the
            /// assignment records themselves, not any alarm-set type beyond them.
            /// </summary>
            [CLSCompliant(false)]
            public class Query_Collection_AlarmSets : CollectionQueryBuilder<T1>
            {

                /// <summary>
                /// Constructor only forwards its three arguments to the base collection builder;
                /// the `With` overloads depend on the base storing them as `myName` and
                /// `associationPath`.
                /// </summary>
                public Query_Collection_AlarmSets(QueryBuilder<T1> parent, string name, string associationPath) : 
                        base(parent, name, associationPath)
                {
                }

                /// <summary>
                /// Defaults to an inner join with `FetchMode.Default`. Because the join is inner,
                /// only features with at least one alarm-set assignment can satisfy conditions
                /// built on the returned builder.
                /// </summary>
                public virtual Where.Query_AVAlarmSetAssignment<T1> With()
                {
                    Where.Query_AVAlarmSetAssignment<T1> q = new Query_AVAlarmSetAssignment<T1>(this, myName, associationPath);
                    q.joinType = JoinType.InnerJoin;
                    q.fetchMode = NHibernate.FetchMode.Default;
                    q.ShouldSkipJoinOnIdEquality = true;
                    return q;
                }
                
                /// <summary>
                /// Fetch mode fixed at `Default`; only the join type varies.
                /// </summary>
                public virtual Where.Query_AVAlarmSetAssignment<T1> With(JoinType joinType)
                {
                    Where.Query_AVAlarmSetAssignment<T1> q = new Query_AVAlarmSetAssignment<T1>(this, myName, associationPath);
                    q.joinType = joinType;
                    q.fetchMode = NHibernate.FetchMode.Default;
                    q.ShouldSkipJoinOnIdEquality = true;
                    return q;
                }
                
                /// <summary>
                /// Join type fixed at `InnerJoin`; only the fetch mode varies.
                /// </summary>
                public virtual Where.Query_AVAlarmSetAssignment<T1> With(FetchMode fetchMode)
                {
                    Where.Query_AVAlarmSetAssignment<T1> q = new Query_AVAlarmSetAssignment<T1>(this, myName, associationPath);
                    q.joinType = JoinType.InnerJoin;
                    q.fetchMode = fetchMode;
                    q.ShouldSkipJoinOnIdEquality = true;
                    return q;
                }
                
                /// <summary>
                /// Both join type and fetch mode taken from the caller; the skip flag is still
                /// forced on.
                /// </summary>
                public virtual Where.Query_AVAlarmSetAssignment<T1> With(JoinType joinType, FetchMode fetchMode)
                {
                    Where.Query_AVAlarmSetAssignment<T1> q = new Query_AVAlarmSetAssignment<T1>(this, myName, associationPath);
                    q.joinType = joinType;
                    q.fetchMode = fetchMode;
                    q.ShouldSkipJoinOnIdEquality = true;
                    return q;
                }
            }
            
            /// <summary>
            /// Builder for the HistoricalThreats collection, handing out
            /// `Query_AVHistoricalThreat&lt;T1&gt;` builders. It follows the same four-overload
            /// pattern as the Events and AlarmSets builders.
            /// </summary>
            [CLSCompliant(false)]
            public class Query_Collection_HistoricalThreats : CollectionQueryBuilder<T1>
            {

                /// <summary>
                /// Straight pass-through to `CollectionQueryBuilder&lt;T1&gt;`.
                /// </summary>
                public Query_Collection_HistoricalThreats(QueryBuilder<T1> parent, string name, string associationPath) : 
                        base(parent, name, associationPath)
                {
                }


                /// <summary>
                /// Inner join, default fetch mode, skip flag on; the same result as calling the
                /// two-argument overload with `JoinType.InnerJoin` and `FetchMode.Default`.
                /// </summary>
                public virtual Where.Query_AVHistoricalThreat<T1> With()
                {
                    Where.Query_AVHistoricalThreat<T1> q = new Query_AVHistoricalThreat<T1>(this, myName, associationPath);
                    q.joinType = JoinType.InnerJoin;
                    q.fetchMode = NHibernate.FetchMode.Default;
                    q.ShouldSkipJoinOnIdEquality = true;
                    return q;
                }
                
                /// <summary>
                /// Join type chosen by the caller, fetch mode left at default.
                /// </summary>
                public virtual Where.Query_AVHistoricalThreat<T1> With(JoinType joinType)
                {
                    Where.Query_AVHistoricalThreat<T1> q = new Query_AVHistoricalThreat<T1>(this, myName, associationPath);
                    q.joinType = joinType;
                    q.fetchMode = NHibernate.FetchMode.Default;
                    q.ShouldSkipJoinOnIdEquality = true;
                    return q;
                }
                
                /// <summary>
                /// Fetch mode chosen by the caller, join left inner.
                /// </summary>
                public virtual Where.Query_AVHistoricalThreat<T1> With(FetchMode fetchMode)
                {
                    Where.Query_AVHistoricalThreat<T1> q = new Query_AVHistoricalThreat<T1>(this, myName, associationPath);
                    q.joinType = JoinType.InnerJoin;
                    q.fetchMode = fetchMode;
                    q.ShouldSkipJoinOnIdEquality = true;
                    return q;
                }
                
                /// <summary>
                /// Both chosen by the caller.
                /// </summary>
                public virtual Where.Query_AVHistoricalThreat<T1> With(JoinType joinType, FetchMode fetchMode)
                {
                    Where.Query_AVHistoricalThreat<T1> q = new Query_AVHistoricalThreat<T1>(this, myName, associationPath);
                    q.joinType = joinType;
                    q.fetchMode = fetchMode;
                    q.ShouldSkipJoinOnIdEquality = true;
                    return q;
                }
            }
            
            /// <summary>
            /// Builder for the Exchange group of AVFeature. Its properties do not extend the
            /// association path; each one names a dotted property under "Exchange." on the path
            /// this builder was given. Its own type parameter `T2` is independent of the enclosing
            /// `T1`.
            /// </summary>
            [CLSCompliant(false)]
            public class Query_Exchange<T2> : QueryBuilder<T2>
            {

                /// <summary>
                /// Root form: chains to the three-argument constructor with no parent, the name
                /// "this" and a null association path. Getters on a builder made this way therefore
                /// pass a null path to every `PropertyQueryBuilder` they create.
                /// </summary>
                public Query_Exchange() : 
                        this(null, "this", null)
                {
                }

                /// <summary>
                /// Used when the Exchange builder hangs off another builder; all three values are
                /// stored by the base class for the getters below to read.
                /// </summary>
                public Query_Exchange(QueryBuilder<T2> parent, string name, string associationPath) : 
                        base(parent, name, associationPath)
                {
                }

                /// <summary>
                /// Same as the three-argument form, but also forwards
                /// `backTrackAssociationOnEquality` unchanged to the base constructor; nothing in
                /// this class reads it.
                /// </summary>
                public Query_Exchange(QueryBuilder<T2> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : 
                        base(parent, name, associationPath, backTrackAssociationOnEquality)
                {
                }


                /// <summary>
                /// Each read creates a new builder, so two reads of `InstallStatus` give two
                /// separate objects that share only their name, path and flag value.
                /// </summary>
                public virtual PropertyQueryBuilder<T2> InstallStatus
                {
                    get { 
                		// The path is copied as is; unlike `LanUpdateScript` further down, nothing
                		// is appended here.
                		string path = this.associationPath;
                        // The parent is null, so the returned property builder is not linked back
                        // to this Exchange builder through the parent argument. The full dotted
                        // name "Exchange.InstallStatus" is what ties it to the Exchange group.
                        PropertyQueryBuilder<T2> q = new PropertyQueryBuilder<T2>(null, "Exchange.InstallStatus", path);
                        // Copies the owning builder's skip flag, so a flag forced on by a
                        // collection `With` call flows down to the property builders reached from
                        // it.
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                /// <summary>
                /// Same pattern as `InstallStatus`, with the name "Exchange.TargetInstallStatus".
                /// </summary>
                public virtual PropertyQueryBuilder<T2> TargetInstallStatus
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T2> q = new PropertyQueryBuilder<T2>(null, "Exchange.TargetInstallStatus", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                /// <summary>
                /// Same pattern, naming "Exchange.Status"; it is a different property from the
                /// `Status` members of the other nested builders, which use other prefixes.
                /// </summary>
                public virtual PropertyQueryBuilder<T2> Status
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T2> q = new PropertyQueryBuilder<T2>(null, "Exchange.Status", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                /// <summary>
                /// Same pattern, naming "Exchange.Version".
                /// </summary>
                public virtual PropertyQueryBuilder<T2> Version
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T2> q = new PropertyQueryBuilder<T2>(null, "Exchange.Version", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                
                /// <summary>
                /// Unlike the plain property getters, this passes `this` as the parent and binds
                /// the nested builder's type parameter to `T2`, so the progress builder queries the
                /// same entity type as this Exchange builder. The association path is handed on
                /// unchanged, and a new builder is made on each read.
                /// </summary>
                public virtual Where.Query_AVFeature<T1>.Query_Exchange<T2>.Query_InstallProgress<T2> InstallProgress
                { 
                	// The name "Exchange.InstallProgress" given here is stored by the base class
                	// only. The nested builder's own getters hard-code their full names and do not
                	// build them from it.
                	get { return new Where.Query_AVFeature<T1>.Query_Exchange<T2>.Query_InstallProgress<T2>(this, "Exchange.InstallProgress", this.associationPath); }
                }
                
                /// <summary>
                /// Progress group nested under Exchange. Take care not to confuse it with the
                /// top-level `Query_InstallProgress&lt;T5&gt;`, whose properties use the shorter
                /// "InstallProgress." prefix.
                /// </summary>
                [CLSCompliant(false)]
                public class Query_InstallProgress<T3> : QueryBuilder<T3>
                {

                    /// <summary>
                    /// Root form with no parent, the name "this" and a null path; reached only when
                    /// this builder is created directly rather than through the `InstallProgress`
                    /// property.
                    /// </summary>
                    public Query_InstallProgress() : 
                            this(null, "this", null)
                    {
                    }
    
                    /// <summary>
                    /// Constructor the `InstallProgress` getter uses; arguments go straight to the
                    /// base class.
                    /// </summary>
                    public Query_InstallProgress(QueryBuilder<T3> parent, string name, string associationPath) : 
                            base(parent, name, associationPath)
                    {
                    }
    
                    /// <summary>
                    /// Forwards the extra back-track flag to the base class without using it here.
                    /// </summary>
                    public Query_InstallProgress(QueryBuilder<T3> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : 
                            base(parent, name, associationPath, backTrackAssociationOnEquality)
                    {
                    }


                    /// <summary>
                    /// Yields a property builder named with the three-segment path
                    /// "Exchange.InstallProgress.Status". The full name is written out rather than
                    /// built from this builder's name, so renaming the Exchange or InstallProgress
                    /// property requires editing this string too.
                    /// </summary>
                    public virtual PropertyQueryBuilder<T3> Status
                    {
                        get { 
                    		string path = this.associationPath;
                            // Parent null and path copied unchanged, the same as the single-level
                            // getters.
                            PropertyQueryBuilder<T3> q = new PropertyQueryBuilder<T3>(null, "Exchange.InstallProgress.Status", path);
                            q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                            return q;
                        }
                    }

                    /// <summary>
                    /// Same pattern, naming "Exchange.InstallProgress.Timestamp".
                    /// </summary>
                    public virtual PropertyQueryBuilder<T3> Timestamp
                    {
                        get { 
                    		string path = this.associationPath;
                            PropertyQueryBuilder<T3> q = new PropertyQueryBuilder<T3>(null, "Exchange.InstallProgress.Timestamp", path);
                            q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                            return q;
                        }
                    }

                    
                }
            }
            
            /// <summary>
            /// Builder for the FullScan group, exposing three dotted properties under "FullScan.";
            /// type parameter `T4` is independent of the other nested builders.
            /// </summary>
            [CLSCompliant(false)]
            public class Query_FullScan<T4> : QueryBuilder<T4>
            {

                /// <summary>
                /// Root form: no parent, name "this", null association path.
                /// </summary>
                public Query_FullScan() : 
                        this(null, "this", null)
                {
                }

                /// <summary>
                /// Pass-through constructor for use under another builder.
                /// </summary>
                public Query_FullScan(QueryBuilder<T4> parent, string name, string associationPath) : 
                        base(parent, name, associationPath)
                {
                }

                /// <summary>
                /// Pass-through constructor that also forwards the back-track flag.
                /// </summary>
                public Query_FullScan(QueryBuilder<T4> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : 
                        base(parent, name, associationPath, backTrackAssociationOnEquality)
                {
                }


                /// <summary>
                /// Each read returns a fresh builder named "FullScan.BeganAt" on this builder's
                /// path, carrying a copy of its skip flag.
                /// </summary>
                public virtual PropertyQueryBuilder<T4> BeganAt
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T4> q = new PropertyQueryBuilder<T4>(null, "FullScan.BeganAt", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                /// <summary>
                /// Same pattern, naming "FullScan.EndedAt".
                /// </summary>
                public virtual PropertyQueryBuilder<T4> EndedAt
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T4> q = new PropertyQueryBuilder<T4>(null, "FullScan.EndedAt", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                /// <summary>
                /// Same pattern, naming "FullScan.Status".
                /// </summary>
                public virtual PropertyQueryBuilder<T4> Status
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T4> q = new PropertyQueryBuilder<T4>(null, "FullScan.Status", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                
            }
            
            /// <summary>
            /// Top-level InstallProgress group of AVFeature, separate from the one nested in
            /// Exchange. Its getters use the two-segment names "InstallProgress.Status" and
            /// "InstallProgress.Timestamp".
            /// </summary>
            [CLSCompliant(false)]
            public class Query_InstallProgress<T5> : QueryBuilder<T5>
            {

                /// <summary>
                /// Root form: no parent, name "this", null path.
                /// </summary>
                public Query_InstallProgress() : 
                        this(null, "this", null)
                {
                }

                /// <summary>
                /// Pass-through constructor.
                /// </summary>
                public Query_InstallProgress(QueryBuilder<T5> parent, string name, string associationPath) : 
                        base(parent, name, associationPath)
                {
                }

                /// <summary>
                /// Pass-through constructor with the back-track flag.
                /// </summary>
                public Query_InstallProgress(QueryBuilder<T5> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : 
                        base(parent, name, associationPath, backTrackAssociationOnEquality)
                {
                }


                /// <summary>
                /// Builder for "InstallProgress.Status" on this builder's association path.
                /// </summary>
                public virtual PropertyQueryBuilder<T5> Status
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T5> q = new PropertyQueryBuilder<T5>(null, "InstallProgress.Status", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                /// <summary>
                /// Builder for "InstallProgress.Timestamp" on this builder's association path.
                /// </summary>
                public virtual PropertyQueryBuilder<T5> Timestamp
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T5> q = new PropertyQueryBuilder<T5>(null, "InstallProgress.Timestamp", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                
            }
            
            /// <summary>
            /// ConfigurationProgress group, with the same Status/Timestamp pair as the other
            /// progress builders under the "ConfigurationProgress." prefix.
            /// </summary>
            [CLSCompliant(false)]
            public class Query_ConfigurationProgress<T6> : QueryBuilder<T6>
            {

                /// <summary>
                /// Root form: no parent, name "this", null path.
                /// </summary>
                public Query_ConfigurationProgress() : 
                        this(null, "this", null)
                {
                }

                public Query_ConfigurationProgress(QueryBuilder<T6> parent, string name, string associationPath) : 
                        base(parent, name, associationPath)
                {
                }

                public Query_ConfigurationProgress(QueryBuilder<T6> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : 
                        base(parent, name, associationPath, backTrackAssociationOnEquality)
                {
                }


                /// <summary>
                /// Builder for "ConfigurationProgress.Status"; the skip flag is copied from this
                /// builder.
                /// </summary>
                public virtual PropertyQueryBuilder<T6> Status
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T6> q = new PropertyQueryBuilder<T6>(null, "ConfigurationProgress.Status", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                /// <summary>
                /// Builder for "ConfigurationProgress.Timestamp".
                /// </summary>
                public virtual PropertyQueryBuilder<T6> Timestamp
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T6> q = new PropertyQueryBuilder<T6>(null, "ConfigurationProgress.Timestamp", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                
            }
            
            /// <summary>
            /// EnableDisableFileMonitorProgress group; the same two-property shape under its own
            /// prefix.
            /// </summary>
            [CLSCompliant(false)]
            public class Query_EnableDisableFileMonitorProgress<T7> : QueryBuilder<T7>
            {

                /// <summary>
                /// Root form: no parent, name "this", null path.
                /// </summary>
                public Query_EnableDisableFileMonitorProgress() : 
                        this(null, "this", null)
                {
                }

                public Query_EnableDisableFileMonitorProgress(QueryBuilder<T7> parent, string name, string associationPath) : 
                        base(parent, name, associationPath)
                {
                }

                public Query_EnableDisableFileMonitorProgress(QueryBuilder<T7> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : 
                        base(parent, name, associationPath, backTrackAssociationOnEquality)
                {
                }


                /// <summary>
                /// Builder for "EnableDisableFileMonitorProgress.Status".
                /// </summary>
                public virtual PropertyQueryBuilder<T7> Status
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T7> q = new PropertyQueryBuilder<T7>(null, "EnableDisableFileMonitorProgress.Status", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                /// <summary>
                /// Builder for "EnableDisableFileMonitorProgress.Timestamp".
                /// </summary>
                public virtual PropertyQueryBuilder<T7> Timestamp
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T7> q = new PropertyQueryBuilder<T7>(null, "EnableDisableFileMonitorProgress.Timestamp", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                
            }
            
            /// <summary>
            /// EnableDisableMailMonitorProgress group; the same Status/Timestamp shape.
            /// </summary>
            [CLSCompliant(false)]
            public class Query_EnableDisableMailMonitorProgress<T8> : QueryBuilder<T8>
            {

                public Query_EnableDisableMailMonitorProgress() : 
                        this(null, "this", null)
                {
                }

                public Query_EnableDisableMailMonitorProgress(QueryBuilder<T8> parent, string name, string associationPath) : 
                        base(parent, name, associationPath)
                {
                }

                public Query_EnableDisableMailMonitorProgress(QueryBuilder<T8> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : 
                        base(parent, name, associationPath, backTrackAssociationOnEquality)
                {
                }


                /// <summary>
                /// Builder for "EnableDisableMailMonitorProgress.Status".
                /// </summary>
                public virtual PropertyQueryBuilder<T8> Status
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T8> q = new PropertyQueryBuilder<T8>(null, "EnableDisableMailMonitorProgress.Status", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                /// <summary>
                /// Builder for "EnableDisableMailMonitorProgress.Timestamp".
                /// </summary>
                public virtual PropertyQueryBuilder<T8> Timestamp
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T8> q = new PropertyQueryBuilder<T8>(null, "EnableDisableMailMonitorProgress.Timestamp", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                
            }
            
            /// <summary>
            /// EnableDisableLinkScannerProgress group; the same Status/Timestamp shape.
            /// </summary>
            [CLSCompliant(false)]
            public class Query_EnableDisableLinkScannerProgress<T9> : QueryBuilder<T9>
            {

                public Query_EnableDisableLinkScannerProgress() : 
                        this(null, "this", null)
                {
                }

                public Query_EnableDisableLinkScannerProgress(QueryBuilder<T9> parent, string name, string associationPath) : 
                        base(parent, name, associationPath)
                {
                }

                public Query_EnableDisableLinkScannerProgress(QueryBuilder<T9> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : 
                        base(parent, name, associationPath, backTrackAssociationOnEquality)
                {
                }


                /// <summary>
                /// Builder for "EnableDisableLinkScannerProgress.Status".
                /// </summary>
                public virtual PropertyQueryBuilder<T9> Status
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T9> q = new PropertyQueryBuilder<T9>(null, "EnableDisableLinkScannerProgress.Status", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                /// <summary>
                /// Builder for "EnableDisableLinkScannerProgress.Timestamp".
                /// </summary>
                public virtual PropertyQueryBuilder<T9> Timestamp
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T9> q = new PropertyQueryBuilder<T9>(null, "EnableDisableLinkScannerProgress.Timestamp", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                
            }
            
            /// <summary>
            /// EnableDisableWebShieldProgress group; the same Status/Timestamp shape.
            /// </summary>
            [CLSCompliant(false)]
            public class Query_EnableDisableWebShieldProgress<T10> : QueryBuilder<T10>
            {

                public Query_EnableDisableWebShieldProgress() : 
                        this(null, "this", null)
                {
                }

                public Query_EnableDisableWebShieldProgress(QueryBuilder<T10> parent, string name, string associationPath) : 
                        base(parent, name, associationPath)
                {
                }

                public Query_EnableDisableWebShieldProgress(QueryBuilder<T10> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : 
                        base(parent, name, associationPath, backTrackAssociationOnEquality)
                {
                }


                /// <summary>
                /// Builder for "EnableDisableWebShieldProgress.Status".
                /// </summary>
                public virtual PropertyQueryBuilder<T10> Status
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T10> q = new PropertyQueryBuilder<T10>(null, "EnableDisableWebShieldProgress.Status", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                /// <summary>
                /// Builder for "EnableDisableWebShieldProgress.Timestamp".
                /// </summary>
                public virtual PropertyQueryBuilder<T10> Timestamp
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T10> q = new PropertyQueryBuilder<T10>(null, "EnableDisableWebShieldProgress.Timestamp", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                
            }
            
            /// <summary>
            /// VaultSyncProgress group; the same Status/Timestamp shape.
            /// </summary>
            [CLSCompliant(false)]
            public class Query_VaultSyncProgress<T11> : QueryBuilder<T11>
            {

                public Query_VaultSyncProgress() : 
                        this(null, "this", null)
                {
                }

                public Query_VaultSyncProgress(QueryBuilder<T11> parent, string name, string associationPath) : 
                        base(parent, name, associationPath)
                {
                }

                public Query_VaultSyncProgress(QueryBuilder<T11> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : 
                        base(parent, name, associationPath, backTrackAssociationOnEquality)
                {
                }


                /// <summary>
                /// Builder for "VaultSyncProgress.Status".
                /// </summary>
                public virtual PropertyQueryBuilder<T11> Status
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T11> q = new PropertyQueryBuilder<T11>(null, "VaultSyncProgress.Status", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                /// <summary>
                /// Builder for "VaultSyncProgress.Timestamp".
                /// </summary>
                public virtual PropertyQueryBuilder<T11> Timestamp
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T11> q = new PropertyQueryBuilder<T11>(null, "VaultSyncProgress.Timestamp", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                
            }
            
            /// <summary>
            /// EmptyVaultProgress group; the same Status/Timestamp shape.
            /// </summary>
            [CLSCompliant(false)]
            public class Query_EmptyVaultProgress<T12> : QueryBuilder<T12>
            {

                public Query_EmptyVaultProgress() : 
                        this(null, "this", null)
                {
                }

                public Query_EmptyVaultProgress(QueryBuilder<T12> parent, string name, string associationPath) : 
                        base(parent, name, associationPath)
                {
                }

                public Query_EmptyVaultProgress(QueryBuilder<T12> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : 
                        base(parent, name, associationPath, backTrackAssociationOnEquality)
                {
                }


                /// <summary>
                /// Builder for "EmptyVaultProgress.Status".
                /// </summary>
                public virtual PropertyQueryBuilder<T12> Status
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T12> q = new PropertyQueryBuilder<T12>(null, "EmptyVaultProgress.Status", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                /// <summary>
                /// Builder for "EmptyVaultProgress.Timestamp".
                /// </summary>
                public virtual PropertyQueryBuilder<T12> Timestamp
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T12> q = new PropertyQueryBuilder<T12>(null, "EmptyVaultProgress.Timestamp", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                
            }
            
            /// <summary>
            /// LogSettings group with a single queryable property.
            /// </summary>
            [CLSCompliant(false)]
            public class Query_LogSettings<T13> : QueryBuilder<T13>
            {

                /// <summary>
                /// Root form: no parent, name "this", null path.
                /// </summary>
                public Query_LogSettings() : 
                        this(null, "this", null)
                {
                }

                public Query_LogSettings(QueryBuilder<T13> parent, string name, string associationPath) : 
                        base(parent, name, associationPath)
                {
                }

                public Query_LogSettings(QueryBuilder<T13> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : 
                        base(parent, name, associationPath, backTrackAssociationOnEquality)
                {
                }


                /// <summary>
                /// Builder for "LogSettings.LogExpirationDays" on this builder's path, with the
                /// skip flag copied.
                /// </summary>
                public virtual PropertyQueryBuilder<T13> LogExpirationDays
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T13> q = new PropertyQueryBuilder<T13>(null, "LogSettings.LogExpirationDays", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                
            }
            
            /// <summary>
            /// Builder for the Updater group. Besides plain dotted properties, it reaches a script
            /// association (`LanUpdateScript`) and a nested progress group (`UpdateProgress`).
            /// </summary>
            [CLSCompliant(false)]
            public class Query_Updater<T14> : QueryBuilder<T14>
            {

                /// <summary>
                /// Root form: no parent, name "this", null path.
                /// </summary>
                public Query_Updater() : 
                        this(null, "this", null)
                {
                }

                public Query_Updater(QueryBuilder<T14> parent, string name, string associationPath) : 
                        base(parent, name, associationPath)
                {
                }

                public Query_Updater(QueryBuilder<T14> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : 
                        base(parent, name, associationPath, backTrackAssociationOnEquality)
                {
                }


                /// <summary>
                /// Builder for "Updater.RequestUpdateAt".
                /// </summary>
                public virtual PropertyQueryBuilder<T14> RequestUpdateAt
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T14> q = new PropertyQueryBuilder<T14>(null, "Updater.RequestUpdateAt", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                /// <summary>
                /// Builder for "Updater.LastUpdateTime".
                /// </summary>
                public virtual PropertyQueryBuilder<T14> LastUpdateTime
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T14> q = new PropertyQueryBuilder<T14>(null, "Updater.LastUpdateTime", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                /// <summary>
                /// Builder for "Updater.UpdateSource".
                /// </summary>
                public virtual PropertyQueryBuilder<T14> UpdateSource
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T14> q = new PropertyQueryBuilder<T14>(null, "Updater.UpdateSource", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                /// <summary>
                /// Builder for "Updater.LastUpdateAttemptSource".
                /// </summary>
                public virtual PropertyQueryBuilder<T14> LastUpdateAttemptSource
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T14> q = new PropertyQueryBuilder<T14>(null, "Updater.LastUpdateAttemptSource", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                
                /// <summary>
                /// The only getter here that lengthens the association path, and the only one that
                /// passes true for `backTrackAssociationOnEquality`. From a builder whose path is
                /// "a", the script builder gets the path "a.Updater.LanUpdateScript". From a root
                /// `Query_Updater()` with a null path, C# concatenation treats null as empty,
                /// giving ".Updater.LanUpdateScript".
                /// </summary>
                public virtual Where.Query_Script<T14> LanUpdateScript { get { string path = this.associationPath; path += ".Updater.LanUpdateScript"; Where.Query_Script<T14> q = new Where.Query_Script<T14>(null, "Updater.LanUpdateScript", path, true); q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality; return q; } }
                /// <summary>
                /// Progress group under Updater. It passes `this` as the parent and binds the
                /// nested type parameter to `T14`, keeping the entity type of this builder. The
                /// association path is handed on unchanged.
                /// </summary>
                public virtual Where.Query_AVFeature<T1>.Query_Updater<T14>.Query_UpdateProgress<T14> UpdateProgress
                { 
                	// A new progress builder is created on each read; its getters hard-code the
                	// "Updater.UpdateProgress." prefix rather than deriving it from the name
                	// passed here.
                	get { return new Where.Query_AVFeature<T1>.Query_Updater<T14>.Query_UpdateProgress<T14>(this, "Updater.UpdateProgress", this.associationPath); }
                }
                
                /// <summary>
                /// Nested progress builder with Status and Timestamp under the three-segment prefix
                /// "Updater.UpdateProgress.".
                /// </summary>
                [CLSCompliant(false)]
                public class Query_UpdateProgress<T15> : QueryBuilder<T15>
                {

                    /// <summary>
                    /// Root form: no parent, name "this", null path.
                    /// </summary>
                    public Query_UpdateProgress() : 
                            this(null, "this", null)
                    {
                    }
    
                    public Query_UpdateProgress(QueryBuilder<T15> parent, string name, string associationPath) : 
                            base(parent, name, associationPath)
                    {
                    }
    
                    public Query_UpdateProgress(QueryBuilder<T15> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : 
                            base(parent, name, associationPath, backTrackAssociationOnEquality)
                    {
                    }


                    /// <summary>
                    /// Builder for "Updater.UpdateProgress.Status", copying this builder's skip
                    /// flag.
                    /// </summary>
                    public virtual PropertyQueryBuilder<T15> Status
                    {
                        get { 
                    		string path = this.associationPath;
                            PropertyQueryBuilder<T15> q = new PropertyQueryBuilder<T15>(null, "Updater.UpdateProgress.Status", path);
                            q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                            return q;
                        }
                    }

                    /// <summary>
                    /// Builder for "Updater.UpdateProgress.Timestamp".
                    /// </summary>
                    public virtual PropertyQueryBuilder<T15> Timestamp
                    {
                        get { 
                    		string path = this.associationPath;
                            PropertyQueryBuilder<T15> q = new PropertyQueryBuilder<T15>(null, "Updater.UpdateProgress.Timestamp", path);
                            q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                            return q;
                        }
                    }

                    
                }
            }
            
            /// <summary>
            /// Installer group with one queryable property.
            /// </summary>
            [CLSCompliant(false)]
            public class Query_Installer<T16> : QueryBuilder<T16>
            {

                /// <summary>
                /// Root form: no parent, name "this", null path.
                /// </summary>
                public Query_Installer() : 
                        this(null, "this", null)
                {
                }

                public Query_Installer(QueryBuilder<T16> parent, string name, string associationPath) : 
                        base(parent, name, associationPath)
                {
                }

                public Query_Installer(QueryBuilder<T16> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : 
                        base(parent, name, associationPath, backTrackAssociationOnEquality)
                {
                }


                /// <summary>
                /// Builder for "Installer.FailureReason" on this builder's association path.
                /// </summary>
                public virtual PropertyQueryBuilder<T16> FailureReason
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T16> q = new PropertyQueryBuilder<T16>(null, "Installer.FailureReason", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }

                
            }
            
            [CLSCompliant(false)]
            public partial class Query_InstallOptions<T17> : QueryBuilder<T17>
            {

                /// <summary>
                /// Root constructor of the partial InstallOptions builder: no parent, name "this",
                /// null path, like the other nested builders.
                /// </summary>
                public Query_InstallOptions() : 
                        this(null, "this", null)
                {
                }

                /// <summary>
                /// Pass-through constructor.
                /// </summary>
                public Query_InstallOptions(QueryBuilder<T17> parent, string name, string associationPath) : 
                        base(parent, name, associationPath)
                {
                }

                /// <summary>
                /// Pass-through constructor with the back-track flag.
                /// </summary>
                public Query_InstallOptions(QueryBuilder<T17> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : 
                        base(parent, name, associationPath, backTrackAssociationOnEquality)
                {
                }


                /// <summary>
                /// Builder for "InstallOptions.UseUserName"; like every plain getter here, it
                /// returns a new object with a null parent, this builder's path and a copy of its
                /// skip flag.
                /// </summary>
                public virtual PropertyQueryBuilder<T17> UseUserName
                {
                    get { 
                		string path = this.associationPath;
                        PropertyQueryBuilder<T17> q = new PropertyQueryBuilder<T17>(null, "InstallOptions.UseUserName", path);
                        q.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
                        return q;
                    }
                }
            }
        }
    }
    #endregion
}
