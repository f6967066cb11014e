/*
 * Exposes the antivirus threat entity's queryable members as builder objects, so criteria can name
 * its properties through getters. Each scalar getter returns a new PropertyQueryBuilder that names
 * one property and stays on the current associationPath. The Antivirus getter instead adds a path
 * segment and returns the related feature's builder, which lets criteria chain into that entity.
 * Every getter copies this builder's ShouldSkipJoinOnIdEquality onto the builder it returns, so
 * the setting carries down the chain. Root_Query_AVThreat fixes the generic parameter to AVThreat
 * so that a query can start at that entity.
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
        #region Query_AVThreat
        public partial class Query_AVThreat<T1> : QueryBuilder<T1>
        {
            /// <summary>
            /// Each access allocates a new PropertyQueryBuilder, and nothing is cached between
            /// calls. It passes a null parent, the literal property name and the unchanged
            /// associationPath, so the name is resolved on the threat itself rather than on a
            /// related entity.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> ThreatPath { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "ThreatPath", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> ThreatName { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "ThreatName", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> IsVaultSyncItem { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "IsVaultSyncItem", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> Unused { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "Unused", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> ResolutionAction { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "ResolutionAction", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> ActionProgressTimestamp { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "ActionProgressTimestamp", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> FirstDetectedAt { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "FirstDetectedAt", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> LastDetectedAt { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "LastDetectedAt", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> ActionProgressStatus { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "ActionProgressStatus", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> Quarantined { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "Quarantined", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> Source { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "Source", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> CheckSum { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "CheckSum", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> Size { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "Size", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            /// <summary>
            /// Unlike the scalar getters, this one extends the path: with associationPath "t", the
            /// result targets "t.Antivirus". It is built through the four-argument constructor with
            /// backTrackAssociationOnEquality set to true, and it exposes the related feature's own
            /// members for further chaining.
            /// </summary>
            public virtual Where.Query_AVFeature<T1> Antivirus { get { string path = this.associationPath + ".Antivirus"; return new Where.Query_AVFeature<T1>((QueryBuilder<T1>) null, "Antivirus", path, true) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            /// <summary>
            /// Identifier access returns IdQueryBuilder rather than PropertyQueryBuilder, still on
            /// the current path with the flag copied, so identifier comparisons go through a
            /// separate builder type.
            /// </summary>
            public virtual IdQueryBuilder<T1> Id { get { string path = this.associationPath; return new IdQueryBuilder<T1>(null, "Id", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
        }

        /// <summary>
        /// Closes T1 over AVThreat so that criteria built from this root target that entity.
        /// CLSCompliant(false) exempts the type from CLS compliance checks.
        /// </summary>
        [CLSCompliant(false)]
        public class Root_Query_AVThreat : Query_AVThreat<Pridavex.Model.Antivirus.AVThreat>
        {
            /// <summary>
            /// Adds no state; construction goes through the parameterless constructor of
            /// Query_AVThreat&lt;T1&gt;.
            /// </summary>
            public Root_Query_AVThreat() { }
        }
        #endregion Query_AVThreat
    }
}
