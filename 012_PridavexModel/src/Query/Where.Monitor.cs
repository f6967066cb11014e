/*
 * Builds strongly typed criteria paths for the monitor entities: an alarm, its state, the
 * collection it belongs to, and a suspension window. Each generic builder carries an association
 * path string. Scalar getters pass that path unchanged to a new PropertyQueryBuilder or
 * IdQueryBuilder. Association getters append a dot and the property name, then build the target
 * entity's builder, so chained reads accumulate the path. Every getter creates a fresh builder
 * with a null parent and a copy of the current ShouldSkipJoinOnIdEquality flag. The Root_ classes
 * close the type argument over the mapped entity to give a parameterless starting point.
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
        /// Builder for alarm queries. T1 is the entity type at the query root and never changes as
        /// the chain descends through associations. Because of that, every nested builder reached
        /// from here still produces criteria typed for the same root.
        /// </summary>
        [CLSCompliant(false)]
        public class Query_MonitorAlarm<T1> : QueryBuilder<T1>
        {
            /// <summary>
            /// Root form: name "this", no parent and a null association path. The first association
            /// getter then yields a path such as ".Agent", because in C# concatenating onto a null
            /// string treats it as empty.
            /// </summary>
            public Query_MonitorAlarm()
                : this(null, "this", null)
            {
            }
            
            /// <summary>
            /// Nested form, for when another builder has already computed the dotted path to this
            /// entity. The three values go to the base unchanged.
            /// </summary>
            public Query_MonitorAlarm(QueryBuilder<T1> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }

            /// <summary>
            /// Same as the three-argument form plus the back-track flag. Every association getter
            /// in this file reaches its target builder through this overload, with the flag set to
            /// true.
            /// </summary>
            public Query_MonitorAlarm(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }
            
            /// <summary>
            /// Scalar getters keep the current association path and pass the property name
            /// separately. From a root builder this is name MonitorType with a null path. Under a
            /// builder whose path is ".X" it would be MonitorType with path ".X".
            /// </summary>
            public virtual PropertyQueryBuilder<T1> MonitorType {
                get {
                    string path = associationPath;
                    
                    // The parent argument is null. The property's position is carried only by the
                    // name and path strings given here.
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "MonitorType", path);
                    // Copied at the moment of access. Changing this builder's flag afterwards does
                    // not update builders already handed out.
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    // Each read returns a new instance, so two reads of MonitorType give
                    // independent builders that can be configured separately.
                    return builder;
                }
            }
            /// <summary>
            /// Same pattern as MonitorType. The quoted name must match the mapped property name
            /// exactly, and nothing in this getter checks it.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> AdminId {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "AdminId", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            public virtual PropertyQueryBuilder<T1> Message {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "Message", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            /// <summary>
            /// The column's value type plays no part here: a date column gets the same
            /// PropertyQueryBuilder&lt;T1&gt; as a text column.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> EventDateTime {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "EventDateTime", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            public virtual PropertyQueryBuilder<T1> AlarmType {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "AlarmType", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            public virtual PropertyQueryBuilder<T1> AlertSubject {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "AlertSubject", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            public virtual PropertyQueryBuilder<T1> EventType {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "EventType", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            public virtual PropertyQueryBuilder<T1> AlertEmail {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "AlertEmail", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
                    /// <summary>
                    /// The identifier uses IdQueryBuilder instead of PropertyQueryBuilder. It keeps
                    /// the same null parent, unchanged path and copied flag, and the name "Id" must
                    /// match the mapped identifier.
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
            /// Association getter: it extends the path before building the target. From the root
            /// builder the result is ".Agent"; from a builder already at ".X" it would be
            /// ".X.Agent".
            /// </summary>
            public virtual Pridavex.Model.Query.Where.Query_Agent<T1> Agent {
                get {
                    string path = associationPath;
                    // Works on a local copy, so this builder's own associationPath is not
                    // modified. Repeated reads therefore do not keep appending ".Agent".
                    path += ".Agent";
                    
                    // The name passed is the bare property name, while the path carries the full
                    // dotted route. The true argument selects the back-track constructor overload.
                    Pridavex.Model.Query.Where.Query_Agent<T1> builder = new Pridavex.Model.Query.Where.Query_Agent<T1>(null, "Agent", path, true);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }


            /// <summary>
            /// Returns the state builder declared below, with the same T1. From the root, its Name,
            /// Description and Id resolve under the path ".MonitorAlarmState".
            /// </summary>
            public virtual Pridavex.Model.Query.Where.Query_MonitorAlarmState<T1> MonitorAlarmState {
                get {
                    string path = associationPath;
                    path += ".MonitorAlarmState";
                    
                    Pridavex.Model.Query.Where.Query_MonitorAlarmState<T1> builder = new Pridavex.Model.Query.Where.Query_MonitorAlarmState<T1>(null, "MonitorAlarmState", path, true);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }


            /// <summary>
            /// The path segment comes from the property name AlarmSet. The returned type
            /// Query_AVAlarmSet only decides which members are available for the next step.
            /// </summary>
            public virtual Pridavex.Model.Query.Where.Query_AVAlarmSet<T1> AlarmSet {
                get {
                    string path = associationPath;
                    path += ".AlarmSet";
                    
                    Pridavex.Model.Query.Where.Query_AVAlarmSet<T1> builder = new Pridavex.Model.Query.Where.Query_AVAlarmSet<T1>(null, "AlarmSet", path, true);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }


            /// <summary>
            /// Again the path segment is the property name MonitorLogValue, even though the
            /// returned builder type is Query_AVClientEvent.
            /// </summary>
            public virtual Pridavex.Model.Query.Where.Query_AVClientEvent<T1> MonitorLogValue {
                get {
                    string path = associationPath;
                    path += ".MonitorLogValue";
                    
                    Pridavex.Model.Query.Where.Query_AVClientEvent<T1> builder = new Pridavex.Model.Query.Where.Query_AVClientEvent<T1>(null, "MonitorLogValue", path, true);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }


            /// <summary>
            /// Yields the Query_MonitorCollection builder declared in this file. From the root it
            /// sits at path ".MonitorCollection".
            /// </summary>
            public virtual Pridavex.Model.Query.Where.Query_MonitorCollection<T1> MonitorCollection {
                get {
                    string path = associationPath;
                    path += ".MonitorCollection";
                    
                    Pridavex.Model.Query.Where.Query_MonitorCollection<T1> builder = new Pridavex.Model.Query.Where.Query_MonitorCollection<T1>(null, "MonitorCollection", path, true);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }


            /// <summary>
            /// Hands off to Query_Ticket, declared in another part of Where. From the alarm root,
            /// reading Ticket and then TicketDescriptions builds the path
            /// ".Ticket.TicketDescriptions".
            /// </summary>
            public virtual Pridavex.Model.Query.Where.Query_Ticket<T1> Ticket {
                get {
                    string path = associationPath;
                    path += ".Ticket";
                    
                    Pridavex.Model.Query.Where.Query_Ticket<T1> builder = new Pridavex.Model.Query.Where.Query_Ticket<T1>(null, "Ticket", path, true);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
        }
        
        /// <summary>
        /// Closes T1 over MonitorAlarm. It declares no constructor, so it gets the implicit
        /// parameterless one. That chains to Query_MonitorAlarm(), which starts at name "this" with
        /// a null path.
        /// </summary>
        [CLSCompliant(false)]
        public class Root_Query_MonitorAlarm : Pridavex.Model.Query.Where.Query_MonitorAlarm<Pridavex.Model.Monitor.MonitorAlarm>
        {
        }
        
        /// <summary>
        /// Uses T2 for the root type. The letter differs from T1, but it still means the root
        /// entity of the whole query, which is how the alarm's MonitorAlarmState getter can pass
        /// its own T1 through.
        /// </summary>
        [CLSCompliant(false)]
        public class Query_MonitorAlarmState<T2> : QueryBuilder<T2>
        {
            public Query_MonitorAlarmState()
                : this(null, "this", null)
            {
            }
            
            public Query_MonitorAlarmState(QueryBuilder<T2> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }

            /// <summary>
            /// This is the overload the alarm builder's MonitorAlarmState getter calls, always with
            /// true.
            /// </summary>
            public Query_MonitorAlarmState(QueryBuilder<T2> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }
            
            /// <summary>
            /// This builder has only scalars and the identifier, with no association getters. A
            /// chain that enters it can go no deeper.
            /// </summary>
            public virtual PropertyQueryBuilder<T2> Name {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T2> builder = new PropertyQueryBuilder<T2>(null, "Name", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            public virtual PropertyQueryBuilder<T2> Description {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T2> builder = new PropertyQueryBuilder<T2>(null, "Description", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
                    /// <summary>
                    /// Identifier builder under the name "Id", using the path this state builder
                    /// was given.
                    /// </summary>
                    public virtual IdQueryBuilder<T2> Id {
                        get {
                            string path = associationPath;
                            
                            IdQueryBuilder<T2> builder = new IdQueryBuilder<T2>(null, "Id", path);
                            builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                            
                            return builder;
                        }
                    }
        }
        
        /// <summary>
        /// Closes T2 over MonitorAlarmState. Its implicit constructor starts at name "this" with a
        /// null path.
        /// </summary>
        [CLSCompliant(false)]
        public class Root_Query_MonitorAlarmState : Pridavex.Model.Query.Where.Query_MonitorAlarmState<Pridavex.Model.Monitor.MonitorAlarmState>
        {
        }
        
        /// <summary>
        /// Reached either from the alarm's MonitorCollection getter or directly through
        /// Root_Query_MonitorCollection. It offers two scalars and the Id, with no associations.
        /// </summary>
        [CLSCompliant(false)]
        public class Query_MonitorCollection<T1> : QueryBuilder<T1>
        {
            public Query_MonitorCollection()
                : this(null, "this", null)
            {
            }
            
            public Query_MonitorCollection(QueryBuilder<T1> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }

            public Query_MonitorCollection(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }
            
            public virtual PropertyQueryBuilder<T1> Description {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "Description", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            /// <summary>
            /// Same unchanged-path pattern as Description. Each read returns a new builder.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> Note {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "Note", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
                    public virtual IdQueryBuilder<T1> Id {
                        get {
                            string path = associationPath;
                            
                            IdQueryBuilder<T1> builder = new IdQueryBuilder<T1>(null, "Id", path);
                            builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                            
                            return builder;
                        }
                    }
        }
        
        [CLSCompliant(false)]
        public class Root_Query_MonitorCollection : Pridavex.Model.Query.Where.Query_MonitorCollection<Pridavex.Model.Monitor.MonitorCollection>
        {
        }
        
        /// <summary>
        /// No getter in this file returns this builder. It is entered through
        /// Root_Query_MonitorSuspend or through its public constructors.
        /// </summary>
        [CLSCompliant(false)]
        public class Query_MonitorSuspend<T1> : QueryBuilder<T1>
        {
            public Query_MonitorSuspend()
                : this(null, "this", null)
            {
            }
            
            public Query_MonitorSuspend(QueryBuilder<T1> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }

            public Query_MonitorSuspend(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }
            
            /// <summary>
            /// StartSuspend, EndSuspend, RecurInterval and RecurMonth are each exposed as a
            /// separate builder. A condition involving two of them needs one builder read from each
            /// getter.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> StartSuspend {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "StartSuspend", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            public virtual PropertyQueryBuilder<T1> EndSuspend {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "EndSuspend", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            public virtual PropertyQueryBuilder<T1> RecurInterval {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "RecurInterval", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
            public virtual PropertyQueryBuilder<T1> RecurMonth {
                get {
                    string path = associationPath;
                    
                    PropertyQueryBuilder<T1> builder = new PropertyQueryBuilder<T1>(null, "RecurMonth", path);
                    builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                    
                    return builder;
                }
            }
                    /// <summary>
                    /// Identifier builder for the suspension entity, with the path left as given.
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
            /// Same Agent association as on the alarm builder. From Root_Query_MonitorSuspend the
            /// resulting path is ".Agent".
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
        /// Closes T1 over MonitorSuspend. Its implicit constructor starts at name "this" with a
        /// null path.
        /// </summary>
        [CLSCompliant(false)]
        public class Root_Query_MonitorSuspend : Pridavex.Model.Query.Where.Query_MonitorSuspend<Pridavex.Model.Monitor.MonitorSuspend>
        {
        }
        
        #endregion
    }
}
