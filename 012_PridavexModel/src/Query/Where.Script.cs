/*
 * Describes the script entity for query building: a Name property, an IfCondition association, an
 * Id, and three collections that let criteria reach related items. Collection getters append the
 * collection name to the path and pass this builder as parent. On the collection types defined
 * here, With returns a builder for the element type and lets the caller choose the join type and,
 * for ScriptCallbackPages, the fetch mode. Each With overload here sets ShouldSkipJoinOnIdEquality
 * to true on the builder it returns.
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
        #region Query_Script
        [CLSCompliant(false)]
        public partial class Query_Script<T1> : QueryBuilder<T1>
        {
            /// <summary>
            /// Starts a top-level script query with no parent, the name "this" and a null path.
            /// </summary>
            public Query_Script() : this(null, "this", null) { }

            public Query_Script(QueryBuilder<T1> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            { }

            public Query_Script(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            { }

            public virtual PropertyQueryBuilder<T1> Name { get { string path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "Name", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            /// <summary>
            /// IfCondition extends the path, so "s" becomes "s.IfCondition". The four-argument
            /// constructor receives true for backTrackAssociationOnEquality.
            /// </summary>
            public virtual Where.Query_ScriptIfCondition<T1> IfCondition { get { string path = this.associationPath + ".IfCondition"; return new Where.Query_ScriptIfCondition<T1>((QueryBuilder<T1>) null, "IfCondition", path, true) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }
            public virtual IdQueryBuilder<T1> Id { get { string path = this.associationPath; return new IdQueryBuilder<T1>(null, "Id", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality }; } }

            /// <summary>
            /// The collection builder receives this builder as parent and the path with
            /// ".ScriptCallbackPages" appended. It names no element properties until With is
            /// called.
            /// </summary>
            public virtual Query_Collection_ScriptCallbackPages ScriptCallbackPages { get { string path = this.associationPath + ".ScriptCallbackPages"; return new Query_Collection_ScriptCallbackPages(this, "ScriptCallbackPages", path); } }

            [CLSCompliant(false)]
            public class Query_Collection_ScriptCallbackPages : CollectionQueryBuilder<T1>
            {
                public Query_Collection_ScriptCallbackPages(QueryBuilder<T1> parent, string name, string associationPath)
                    : base(parent, name, associationPath)
                { }

                /// <summary>
                /// The four overloads differ only in which settings the caller supplies: joinType
                /// defaults to InnerJoin and fetchMode to FetchMode.Default. The element builder
                /// takes the collection builder as parent and reuses its myName and
                /// associationPath. Its ShouldSkipJoinOnIdEquality is set to true regardless of the
                /// parent's value.
                /// </summary>
                public virtual Where.Query_ScriptCallbackPage<T1> With(
                    ) { Query_ScriptCallbackPage<T1> builder = new Query_ScriptCallbackPage<T1>(this, myName, associationPath); builder.joinType = NHibernate.SqlCommand.JoinType.InnerJoin; builder.fetchMode = FetchMode.Default; builder.ShouldSkipJoinOnIdEquality = true; return builder; }
                public virtual Where.Query_ScriptCallbackPage<T1> With(
                    NHibernate.SqlCommand.JoinType joinType
                    ) { Query_ScriptCallbackPage<T1> builder = new Query_ScriptCallbackPage<T1>(this, myName, associationPath); builder.joinType = joinType; builder.fetchMode = FetchMode.Default; builder.ShouldSkipJoinOnIdEquality = true; return builder; }
                public virtual Where.Query_ScriptCallbackPage<T1> With(
                    NHibernate.FetchMode fetchMode
                    ) { Query_ScriptCallbackPage<T1> builder = new Query_ScriptCallbackPage<T1>(this, myName, associationPath); builder.joinType = NHibernate.SqlCommand.JoinType.InnerJoin; builder.fetchMode = fetchMode; builder.ShouldSkipJoinOnIdEquality = true; return builder; }
                /// <summary>
                /// Supplying both arguments sets both values directly, with no default applied.
                /// </summary>
                public virtual Where.Query_ScriptCallbackPage<T1> With(
                    NHibernate.SqlCommand.JoinType joinType,
                    NHibernate.FetchMode fetchMode
                    ) { Query_ScriptCallbackPage<T1> builder = new Query_ScriptCallbackPage<T1>(this, myName, associationPath); builder.joinType = joinType; builder.fetchMode = fetchMode; builder.ShouldSkipJoinOnIdEquality = true; return builder; }
            }
            /// <summary>
            /// Actions follows the same pattern, but the With overloads below accept only a join
            /// type and fix fetchMode to FetchMode.Default.
            /// </summary>
            public virtual Query_Collection_Actions Actions { get { string path = this.associationPath + ".Actions"; return new Query_Collection_Actions(this, "Actions", path); } }

            [CLSCompliant(false)]
            public partial class Query_Collection_Actions : CollectionQueryBuilder<T1>
            {
                public Query_Collection_Actions(QueryBuilder<T1> parent, string name, string associationPath)
                    : base(parent, name, associationPath)
                { }

                /// <summary>
                /// Builds a Query_ScriptAction on the collection's path with InnerJoin and the flag
                /// set to true.
                /// </summary>
                public virtual Where.Query_ScriptAction<T1> With(
                    ) { Query_ScriptAction<T1> builder = new Query_ScriptAction<T1>(this, myName, associationPath); builder.joinType = NHibernate.SqlCommand.JoinType.InnerJoin; builder.fetchMode = FetchMode.Default; builder.ShouldSkipJoinOnIdEquality = true; return builder; }
                public virtual Where.Query_ScriptAction<T1> With(
                    NHibernate.SqlCommand.JoinType joinType
                    ) { Query_ScriptAction<T1> builder = new Query_ScriptAction<T1>(this, myName, associationPath); builder.joinType = joinType; builder.fetchMode = FetchMode.Default; builder.ShouldSkipJoinOnIdEquality = true; return builder; }
            }

            /// <summary>
            /// ElseActions appends ".ElseActions" to the path and passes this builder as parent,
            /// like the other collection getters.
            /// </summary>
            public virtual Query_Collection_ElseActions ElseActions { get { string path = this.associationPath + ".ElseActions"; return new Query_Collection_ElseActions(this, "ElseActions", path); } }
        }
        #endregion Query_Script
    }
}
