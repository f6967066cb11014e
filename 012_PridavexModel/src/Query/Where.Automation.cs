/*
 * Defines query builders for six entities: job, alert template, default alert template,
 * license-by-group, patch feature and profile share settings. Each builder is paired with a root
 * type that fixes the generic parameter to its entity. Scalar getters stay on the current
 * associationPath and name one property. Association getters append a segment and return the
 * related entity's builder, so a chain such as Job.Script.IfCondition extends the path by one step
 * per hop. Query_Job's Schedule works differently: it keeps the same path and prefixes its
 * property names with "Schedule.". It also passes this builder as parent instead of copying
 * ShouldSkipJoinOnIdEquality.
 */
using System;
using NHibernate;
using NHQG = NHibernate.Criterion;
using Iesi.Collections;
using Iesi.Collections.Generic;
using Pridavex.Model;
using System.CodeDom.Compiler;

namespace Pridavex.Model.Query
{
    public partial class Where
    {
        #region Query_Job
        /// <summary>
        /// Query_Job has the same three constructors as every builder in this file. The
        /// parameterless one starts a top-level query, the three-argument one creates child
        /// builders, and the four-argument one serves association getters.
        /// </summary>
        [CLSCompliant(false)]
        public class Query_Job<T1> : QueryBuilder<T1>
        {
            /// <summary>
            /// Chains to the three-argument form with no parent, the name "this" and a null path.
            /// Root_Query_Job reaches this constructor when it starts a job query.
            /// </summary>
            public Query_Job() : this(null, "this", null) { }

            /// <summary>
            /// Used when a builder is created as a child without the back-track flag, as Schedule
            /// does for Query_Schedule.
            /// </summary>
            public Query_Job(QueryBuilder<T1> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            { }

            /// <summary>
            /// Association getters call this form with backTrackAssociationOnEquality set to true
            /// after appending the association name to the path. Examples are Query_Job.Script and
            /// Query_PatchFeature.Agent.
            /// </summary>
            public Query_Job(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            { }

            /// <summary>
            /// Each access builds a new PropertyQueryBuilder with a null parent and the current
            /// associationPath, so every name in this group is resolved on the job itself. ScriptId
            /// and ProxiedForAgentId are plain properties here, separate from the Script and Agent
            /// associations below, and they add no path step.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> JobAuthorUsername { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "JobAuthorUsername", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> ScriptId { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "ScriptId", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> VerboseLogging { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "VerboseLogging", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> JobName { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "JobName", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> ProxiedForAgentId { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "ProxiedForAgentId", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            /// <summary>
            /// With associationPath "j", Agent targets "j.Agent" and Script targets "j.Script".
            /// Both return the related entity's builder, so that entity's members can be chained;
            /// for example, Script.IfCondition yields "j.Script.IfCondition".
            /// </summary>
            public virtual Where.Query_Agent<T1> Agent { get { string path = this.associationPath + ".Agent"; return new Where.Query_Agent<T1>((QueryBuilder<T1>) null, "Agent", path, true) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual Where.Query_Script<T1> Script { get { string path = this.associationPath + ".Script"; return new Where.Query_Script<T1>((QueryBuilder<T1>) null, "Script", path, true) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            /// <summary>
            /// Id uses IdQueryBuilder on the unchanged path and copies the flag like the other
            /// getters.
            /// </summary>
            public virtual IdQueryBuilder<T1> Id { get { string path = this.associationPath; return new IdQueryBuilder<T1>(null, "Id", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }

            /// <summary>
            /// Schedule adds no path segment. It returns a child builder with this builder as
            /// parent and the same associationPath, and the "Schedule." step appears in the member
            /// names instead. For path "j", RunCount names "Schedule.RunCount" on path "j".
            /// </summary>
            public virtual Query_Schedule<T1> Schedule { get { return new Query_Schedule<T1>(this, "Schedule", associationPath); } }
            /// <summary>
            /// Query_Schedule declares its own type parameter T2. Schedule instantiates it with T1,
            /// so its builders target the same root entity as the enclosing job query.
            /// </summary>
            [CLSCompliant(false)]
            public class Query_Schedule<T2> : QueryBuilder<T2>
            {
                public Query_Schedule() : this(null, "this", null) { }

                public Query_Schedule(QueryBuilder<T2> parent, string name, string associationPath)
                    : base(parent, name, associationPath)
                { }

                public Query_Schedule(QueryBuilder<T2> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                    : base(parent, name, associationPath, backTrackAssociationOnEquality)
                { }

                /// <summary>
                /// Each name carries the "Schedule." prefix because the path passed in is the job's
                /// own. The prefix is the only place where the schedule step appears. Every getter
                /// still copies ShouldSkipJoinOnIdEquality from this builder.
                /// </summary>
                public virtual PropertyQueryBuilder<T2> ExecutionTime { get { string path = this.associationPath; return new PropertyQueryBuilder<T2>(null, "Schedule.ExecutionTime", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
                public virtual PropertyQueryBuilder<T2> RunCount { get { string path = this.associationPath; return new PropertyQueryBuilder<T2>(null, "Schedule.RunCount", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
                public virtual PropertyQueryBuilder<T2> SecondsToWaitForAgent { get { string path = this.associationPath; return new PropertyQueryBuilder<T2>(null, "Schedule.SecondsToWaitForAgent", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
                public virtual PropertyQueryBuilder<T2> MonthPeriod { get { string path = this.associationPath; return new PropertyQueryBuilder<T2>(null, "Schedule.MonthPeriod", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
                public virtual PropertyQueryBuilder<T2> SecondPeriod { get { string path = this.associationPath; return new PropertyQueryBuilder<T2>(null, "Schedule.SecondPeriod", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            }
        }

        /// <summary>
        /// Fixes T1 to Job. Its parameterless constructor reaches Query_Job(), so the query starts
        /// with no parent and a null path.
        /// </summary>
        [CLSCompliant(false)]
        public class Root_Query_Job : Query_Job<Pridavex.Model.Job>
        {
            public Root_Query_Job() { }
        }
        #endregion Query_Job

        #region Query_AlertTemplate
        /// <summary>
        /// The alert template builder has only Subject, Body and Id, all on the current path, and
        /// no associations or collections to follow.
        /// </summary>
        [CLSCompliant(false)]
        public class Query_AlertTemplate<T1> : QueryBuilder<T1>
        {
            public Query_AlertTemplate() : this(null, "this", null) { }

            public Query_AlertTemplate(QueryBuilder<T1> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            { }

            public Query_AlertTemplate(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            { }

            public virtual PropertyQueryBuilder<T1> Subject { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "Subject", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> Body { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "Body", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual IdQueryBuilder<T1> Id { get { string path = this.associationPath; return new IdQueryBuilder<T1>(null, "Id", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
        }

        [CLSCompliant(false)]
        public class Root_Query_AlertTemplate : Query_AlertTemplate<Pridavex.Model.AlertTemplate>
        {
            public Root_Query_AlertTemplate() { }
        }
        #endregion Query_AlertTemplate

        #region Query_AlertTemplateDefault
        /// <summary>
        /// Same shape as Query_AlertTemplate plus Title. The type parameter is named T2 here but
        /// plays the role that T1 plays in the other builders.
        /// </summary>
        [CLSCompliant(false)]
        public class Query_AlertTemplateDefault<T2> : QueryBuilder<T2>
        {
            public Query_AlertTemplateDefault() : this(null, "this", null) { }

            public Query_AlertTemplateDefault(QueryBuilder<T2> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            { }

            public Query_AlertTemplateDefault(QueryBuilder<T2> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            { }

            public virtual PropertyQueryBuilder<T2> Subject { get { string path = this.associationPath; return new PropertyQueryBuilder<T2>(null, "Subject", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T2> Body { get { string path = this.associationPath; return new PropertyQueryBuilder<T2>(null, "Body", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T2> Title { get { string path = this.associationPath; return new PropertyQueryBuilder<T2>(null, "Title", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual IdQueryBuilder<T2> Id { get { string path = this.associationPath; return new IdQueryBuilder<T2>(null, "Id", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
        }

        /// <summary>
        /// Closes the type parameter over AlertTemplateDefault so that criteria built from this
        /// root target that entity.
        /// </summary>
        [CLSCompliant(false)]
        public class Root_Query_AlertTemplateDefault : Query_AlertTemplateDefault<Pridavex.Model.AlertTemplateDefault>
        {
            public Root_Query_AlertTemplateDefault() { }
        }
        #endregion Query_AlertTemplateDefault

        #region Query_LicenseByGroup
        /// <summary>
        /// Exposes four scalar fields, each resolved on the current path. MachGroupGuid is a plain
        /// property rather than an association, so it adds no path step.
        /// </summary>
        [CLSCompliant(false)]
        public class Query_LicenseByGroup<T1> : QueryBuilder<T1>
        {
            public Query_LicenseByGroup() : this(null, "this", null) { }

            public Query_LicenseByGroup(QueryBuilder<T1> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            { }

            public Query_LicenseByGroup(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            { }

            public virtual PropertyQueryBuilder<T1> PartitionId { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "PartitionId", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> LicenseType { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "LicenseType", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> MaxSeat { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "MaxSeat", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> MachGroupGuid { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "MachGroupGuid", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            /// <summary>
            /// The identifier member is GroupId rather than Id. It is still built with
            /// IdQueryBuilder on the unchanged path, so identifier criteria for this entity go
            /// through GroupId.
            /// </summary>
            public virtual IdQueryBuilder<T1> GroupId { get { string path = this.associationPath; return new IdQueryBuilder<T1>(null, "GroupId", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
        }

        [CLSCompliant(false)]
        public class Root_Query_LicenseByGroup : Query_LicenseByGroup<Pridavex.Model.LicenseByGroup>
        {
            public Root_Query_LicenseByGroup() { }
        }
        #endregion Query_LicenseByGroup

        #region Query_PatchFeature
        /// <summary>
        /// Two getters lead to the same Query_Agent type under different path segments. This lets
        /// Agent and InstallSourceAgent be filtered separately within one query.
        /// </summary>
        [CLSCompliant(false)]
        public class Query_PatchFeature<T1> : QueryBuilder<T1>
        {
            public Query_PatchFeature() : this(null, "this", null) { }

            public Query_PatchFeature(QueryBuilder<T1> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            { }

            public Query_PatchFeature(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            { }

            /// <summary>
            /// The install-source fields are plain properties on the current path. The agent used
            /// as a source is reached through InstallSourceAgent below.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> InstallSourceMethod { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "InstallSourceMethod", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> InstallSourceUNCPath { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "InstallSourceUNCPath", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> InstallSourceLocalPath { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "InstallSourceLocalPath", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> UseInternetSourceFallback { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "UseInternetSourceFallback", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            /// <summary>
            /// For path "p", Agent targets "p.Agent" and InstallSourceAgent targets
            /// "p.InstallSourceAgent". Both go through the four-argument constructor with true.
            /// </summary>
            public virtual Where.Query_Agent<T1> Agent { get { string path = this.associationPath + ".Agent"; return new Where.Query_Agent<T1>((QueryBuilder<T1>) null, "Agent", path, true) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual Where.Query_Agent<T1> InstallSourceAgent { get { string path = this.associationPath + ".InstallSourceAgent"; return new Where.Query_Agent<T1>((QueryBuilder<T1>) null, "InstallSourceAgent", path, true) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            /// <summary>
            /// AgentId is this entity's identifier and uses IdQueryBuilder on the unchanged path.
            /// Agent, by contrast, moves into the related agent entity.
            /// </summary>
            public virtual IdQueryBuilder<T1> AgentId { get { string path = this.associationPath; return new IdQueryBuilder<T1>(null, "AgentId", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
        }

        /// <summary>
        /// Closes T1 over the patch feature entity from the Patch namespace.
        /// </summary>
        [CLSCompliant(false)]
        public class Root_Query_PatchFeature : Query_PatchFeature<Pridavex.Model.Patch.PatchFeature>
        {
            public Root_Query_PatchFeature() { }
        }
        #endregion Query_PatchFeature

        #region Query_ProfileShareSettings
        /// <summary>
        /// OwnerId, ShareAll and ReadWrite are scalar properties on the current path, and ProfileId
        /// serves as the identifier.
        /// </summary>
        [CLSCompliant(false)]
        public class Query_ProfileShareSettings<T1> : QueryBuilder<T1>
        {
            public Query_ProfileShareSettings() : this(null, "this", null) { }

            public Query_ProfileShareSettings(QueryBuilder<T1> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            { }

            public Query_ProfileShareSettings(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            { }

            public virtual PropertyQueryBuilder<T1> OwnerId { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "OwnerId", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> ShareAll { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "ShareAll", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> ReadWrite { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "ReadWrite", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            /// <summary>
            /// ProfileId is the identifier member, built with IdQueryBuilder instead of
            /// PropertyQueryBuilder.
            /// </summary>
            public virtual IdQueryBuilder<T1> ProfileId { get { string path = this.associationPath; return new IdQueryBuilder<T1>(null, "ProfileId", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
        }

        /// <summary>
        /// Closes T1 over ProfileShareSettings from the Antivirus namespace.
        /// </summary>
        [CLSCompliant(false)]
        public class Root_Query_ProfileShareSettings : Query_ProfileShareSettings<Pridavex.Model.Antivirus.ProfileShareSettings>
        {
            public Root_Query_ProfileShareSettings() { }
        }
        #endregion Query_ProfileShareSettings
    }
}
