/*
 * Builds path builders for session filter settings, agent system information, and tickets with
 * their descriptions, following the same pattern as the other Where parts. Scalar getters reuse
 * the current association path, association getters append ".Name" and return the target builder,
 * and Root_ classes fix the root entity type. Query_Ticket adds a collection step:
 * TicketDescriptions returns a CollectionQueryBuilder whose With overloads create a
 * Query_TicketDescription with a chosen join type and fetch mode. Unlike the plain getters, that
 * collection step passes the ticket builder as parent. With also always turns
 * ShouldSkipJoinOnIdEquality on instead of copying it.
 */
using System;


using NHibernate;
using NHibernate.SqlCommand;
using Expr = NHibernate.Criterion.Expression;

namespace Pridavex.Model.Query
{
    ///<summary>
    /// Extra strongly-typed query functionality for PridavexModel classes.
    ///</summary>
    
    public partial class Where
    {
        #region Components
        
        /// <summary>
        /// Only scalar getters plus the UserId identifier, with no associations. A chain starting
        /// here ends at the property level.
        /// </summary>
        [CLSCompliant(false)]
        public class Query_SessionFilterSettings<T1> : QueryBuilder<T1>
        {
            public Query_SessionFilterSettings()
                : this(null, "this", null)
            {
            }
            
            public Query_SessionFilterSettings(QueryBuilder<T1> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }

            public Query_SessionFilterSettings(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }
            
            public virtual PropertyQueryBuilder<T1> AgentName {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "AgentName", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            public virtual PropertyQueryBuilder<T1> GroupName {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "GroupName", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            /// <summary>
            /// MaximumRows and StartRowIndex are exposed here only as queryable columns. Nothing in
            /// this builder applies them as paging limits to the query itself.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> MaximumRows {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "MaximumRows", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            public virtual PropertyQueryBuilder<T1> StartRowIndex {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "StartRowIndex", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            public virtual PropertyQueryBuilder<T1> ViewId {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "ViewId", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            public virtual PropertyQueryBuilder<T1> ViewName {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "ViewName", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            public virtual PropertyQueryBuilder<T1> ViewChangedDate {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "ViewChangedDate", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            /// <summary>
            /// Builds an IdQueryBuilder for the name "UserId" rather than "Id". The name must match
            /// the identifier property as mapped for this entity.
            /// </summary>
            public virtual IdQueryBuilder<T1> UserId {
                get {
                    string path = associationPath;
                    
                    IdQueryBuilder<T1> builder = new IdQueryBuilder<T1>(null, "UserId", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
        }
        
        [CLSCompliant(false)]
        public class Root_Query_SessionFilterSettings : Pridavex.Model.Query.Where.Query_SessionFilterSettings<Pridavex.Model.Session.SessionFilterSettings>
        {
        }
        
        /// <summary>
        /// Builds paths for system information rows. Scalars and the AgentId identifier keep the
        /// path as is, and the Agent association extends it.
        /// </summary>
        [CLSCompliant(false)]
        public class Query_SystemInfo<T1> : QueryBuilder<T1>
        {
            public Query_SystemInfo()
                : this(null, "this", null)
            {
            }
            
            public Query_SystemInfo(QueryBuilder<T1> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }

            public Query_SystemInfo(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }
            
            public virtual PropertyQueryBuilder<T1> OsType {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "OsType", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            public virtual PropertyQueryBuilder<T1> OsInfo {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "OsInfo", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            public virtual PropertyQueryBuilder<T1> ServicePackLevel {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "ServicePackLevel", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            public virtual PropertyQueryBuilder<T1> LoginName {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "LoginName", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            public virtual PropertyQueryBuilder<T1> CpuArch {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "CpuArch", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
                    /// <summary>
                    /// AgentId and the Agent association below are separate builders. AgentId keeps
                    /// the unchanged path, while Agent appends ".Agent".
                    /// </summary>
                    public virtual IdQueryBuilder<T1> AgentId {
                        get {
                            string path = associationPath;
                            
                            IdQueryBuilder<T1> builder = new IdQueryBuilder<T1>(null, "AgentId", path);
                            builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                            
                            return builder;
                        }
                    }


            /// <summary>
            /// From Root_Query_SystemInfo this gives path ".Agent". The returned Query_Agent
            /// builder keeps T1 as SystemInfo.
            /// </summary>
            public virtual Pridavex.Model.Query.Where.Query_Agent<T1> Agent {
                get {
                    string path = associationPath;
                    path += ".Agent";
                    
                    Pridavex.Model.Query.Where.Query_Agent<T1> builder = new Pridavex.Model.Query.Where.Query_Agent<T1>(null, "Agent", path, true);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
        }
        
        /// <summary>
        /// Closes T1 over SystemInfo. Its implicit constructor starts at name "this" with a null
        /// path.
        /// </summary>
        [CLSCompliant(false)]
        public class Root_Query_SystemInfo : Pridavex.Model.Query.Where.Query_SystemInfo<Pridavex.Model.SystemInfo>
        {
        }
        
        /// <summary>
        /// Serves as its own root through Root_Query_Ticket and as the target of the alarm
        /// builder's Ticket getter. In the second case T1 stays the alarm type and the path starts
        /// at ".Ticket".
        /// </summary>
        [CLSCompliant(false)]
        public class Query_Ticket<T1> : QueryBuilder<T1>
        {
            public Query_Ticket()
                : this(null, "this", null)
            {
            }
            
            public Query_Ticket(QueryBuilder<T1> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }

            public Query_Ticket(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }
            
            public virtual PropertyQueryBuilder<T1> Summary {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "Summary", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            public virtual PropertyQueryBuilder<T1> EmailAddr {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "EmailAddr", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            public virtual PropertyQueryBuilder<T1> Creator {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "Creator", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            public virtual PropertyQueryBuilder<T1> DueDate {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "DueDate", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            /// <summary>
            /// Same unchanged-path pattern as the other ticket scalars. The flag is copied at the
            /// moment of the read.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> LastNoteTime {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "LastNoteTime", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
                    /// <summary>
                    /// Identifier builder for the ticket, at whatever path this ticket builder was
                    /// reached by.
                    /// </summary>
                    public virtual IdQueryBuilder<T1> Id {
                        get {
                            string path = associationPath;
                            
                            IdQueryBuilder<T1> builder = new IdQueryBuilder<T1>(null, "Id", path);
                            builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                            
                            return builder;
                        }
                    }


            /// <summary>
            /// The collection getter differs from the single-valued ones. It passes this builder as
            /// parent, uses no back-track argument, and does not copy ShouldSkipJoinOnIdEquality;
            /// the join settings are chosen later through With.
            /// </summary>
            public virtual Pridavex.Model.Query.Where.Query_Ticket<T1>.Query_Collection_TicketDescriptions TicketDescriptions {
                get {
                    string path = associationPath;
                    // From Root_Query_Ticket the path becomes ".TicketDescriptions". Reached from
                    // the alarm root, it becomes ".Ticket.TicketDescriptions".
                    path += ".TicketDescriptions";
                            
                    return new Pridavex.Model.Query.Where.Query_Ticket<T1>.Query_Collection_TicketDescriptions(this, "TicketDescriptions", path);
                }
            }
            
            /// <summary>
            /// Nested inside Query_Ticket&lt;T1&gt;, so it shares T1. It turns the collection path
            /// into an element builder through the With overloads.
            /// </summary>
            [CLSCompliant(false)]
            public class Query_Collection_TicketDescriptions : CollectionQueryBuilder<T1>
            {
                public Query_Collection_TicketDescriptions(QueryBuilder<T1> parent, string name, string associationPath)
                    : base(parent, name, associationPath)
                {
                }


                /// <summary>
                /// Defaults to an inner join and FetchMode.Default. The element builder takes this
                /// collection builder as parent and reuses its name and path, so Description and
                /// AdminOnly sit directly under ".TicketDescriptions" without another segment.
                /// </summary>
                public virtual Pridavex.Model.Query.Where.Query_TicketDescription<T1> With()
                {
                    Pridavex.Model.Query.Where.Query_TicketDescription<T1> builder = new Pridavex.Model.Query.Where.Query_TicketDescription<T1>(this, myName, associationPath);
                    // Written directly as fields after construction, because the constructor used
                    // here takes no join or fetch arguments.
                    builder.joinType = JoinType.InnerJoin;
                    builder.fetchMode = FetchMode.Default;
                    // Forced to true in every overload, regardless of the ticket builder's own
                    // flag. The element builder's getters then copy this true value into each
                    // property builder they create.
                    builder.ShouldSkipJoinOnIdEquality = true;

                    return builder;
                }

                /// <summary>
                /// The caller chooses the join type while the fetch mode stays Default. For
                /// example, JoinType.LeftOuterJoin keeps tickets that have no descriptions.
                /// </summary>
                public virtual Pridavex.Model.Query.Where.Query_TicketDescription<T1> With(JoinType joinType)
                {
                    Pridavex.Model.Query.Where.Query_TicketDescription<T1> builder = new Pridavex.Model.Query.Where.Query_TicketDescription<T1>(this, myName, associationPath);
                    builder.joinType = joinType;
                    builder.fetchMode = FetchMode.Default;
                    builder.ShouldSkipJoinOnIdEquality = true;

                    return builder;
                }

                /// <summary>
                /// The inner join stays and only the fetch mode comes from the caller, for example
                /// FetchMode.Join or FetchMode.Select.
                /// </summary>
                public virtual Pridavex.Model.Query.Where.Query_TicketDescription<T1> With(FetchMode fetchMode)
                {
                    Pridavex.Model.Query.Where.Query_TicketDescription<T1> builder = new Pridavex.Model.Query.Where.Query_TicketDescription<T1>(this, myName, associationPath);
                    builder.joinType = JoinType.InnerJoin;
                    builder.fetchMode = fetchMode;
                    builder.ShouldSkipJoinOnIdEquality = true;

                    return builder;
                }

                /// <summary>
                /// Both settings come from the caller. The other three overloads are this one with
                /// InnerJoin and/or FetchMode.Default filled in.
                /// </summary>
                public virtual Pridavex.Model.Query.Where.Query_TicketDescription<T1> With(JoinType joinType, FetchMode fetchMode)
                {
                    Pridavex.Model.Query.Where.Query_TicketDescription<T1> builder = new Pridavex.Model.Query.Where.Query_TicketDescription<T1>(this, myName, associationPath);
                    builder.joinType = joinType;
                    builder.fetchMode = fetchMode;
                    builder.ShouldSkipJoinOnIdEquality = true;

                    return builder;
                    }
            }
        }
        
        /// <summary>
        /// Closes T1 over Ticket. Its implicit constructor starts at name "this" with a null path.
        /// </summary>
        [CLSCompliant(false)]
        public class Root_Query_Ticket : Pridavex.Model.Query.Where.Query_Ticket<Pridavex.Model.Ticket>
        {
        }
        
        [CLSCompliant(false)]
        public partial class Query_TicketDescription<T2> : QueryBuilder<T2>
        {
            /// <summary>
            /// The parameterless form starts a root builder named "this" with a null path, for
            /// queries whose root type T2 is given directly.
            /// </summary>
            public Query_TicketDescription()
                : this(null, "this", null)
            {
            }
            
            /// <summary>
            /// This is the constructor every With overload calls, passing the collection builder as
            /// parent along with its name and path.
            /// </summary>
            public Query_TicketDescription(QueryBuilder<T2> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }

            public Query_TicketDescription(QueryBuilder<T2> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }
            
            /// <summary>
            /// Under a With-created builder the path is the collection's. From the ticket root,
            /// this is Description at ".TicketDescriptions".
            /// </summary>
            public virtual PropertyQueryBuilder<T2> Description {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T2> builder = new PropertyQueryBuilder<T2>(null, "Description", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            /// <summary>
            /// Copies the builder's flag, which after any With call is always true.
            /// </summary>
            public virtual PropertyQueryBuilder<T2> AdminOnly {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T2> builder = new PropertyQueryBuilder<T2>(null, "AdminOnly", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
        }
        #endregion
    }
}
