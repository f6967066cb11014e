/*
 * Exposes the configuration audit log entry's queryable members as builders: AgentId, Timestamp,
 * Message and Id. Each is resolved against the current associationPath and copies
 * ShouldSkipJoinOnIdEquality from this builder. A root type fixes the generic parameter to the
 * entity.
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
        #region Query_ConfigAuditLogEntry
        [CLSCompliant(false)]
        public class Query_ConfigAuditLogEntry<T1> : QueryBuilder<T1>
        {
            /// <summary>
            /// Starts a top-level query: there is no parent, the builder is named "this" and
            /// associationPath is null.
            /// </summary>
            public Query_ConfigAuditLogEntry() : this(null, "this", null) { }

            public Query_ConfigAuditLogEntry(QueryBuilder<T1> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            { }

            /// <summary>
            /// The extra flag is passed straight to the base builder. Association getters such as
            /// Query_Job.Agent use this form and pass true.
            /// </summary>
            public Query_ConfigAuditLogEntry(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            { }

            public virtual PropertyQueryBuilder<T1> AgentId { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "AgentId", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> Timestamp { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "Timestamp", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual PropertyQueryBuilder<T1> Message { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "Message", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual IdQueryBuilder<T1> Id { get { string path = this.associationPath; return new IdQueryBuilder<T1>(null, "Id", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
        }

        [CLSCompliant(false)]
        public class Root_Query_ConfigAuditLogEntry : Query_ConfigAuditLogEntry<Pridavex.Model.ConfigAuditLogEntry>
        {
            /// <summary>
            /// Closes T1 over ConfigAuditLogEntry so that criteria built from this root target that
            /// entity.
            /// </summary>
            public Root_Query_ConfigAuditLogEntry() { }
        }
        #endregion Query_ConfigAuditLogEntry
    }
}
