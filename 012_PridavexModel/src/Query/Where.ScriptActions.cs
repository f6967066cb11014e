/*
 * Builds typed where-clause builders for script actions, script conditions, callback pages, script
 * status and seat licenses, all nested in the partial class Where. Each entity gets a generic
 * Query_X<T> builder with one getter per queryable member, plus a Root_Query_X that fixes T to the
 * entity type and starts at the name "this" with no association path. Scalar and Id getters return
 * a new PropertyQueryBuilder or IdQueryBuilder at the builder's own path. Association getters
 * append a dot and the member name to the path and return the related entity's builder, so chained
 * getters trace a walk from the root through associations. Every getter passes a null parent and
 * copies ShouldSkipJoinOnIdEquality into the child, so the path string and that flag are the only
 * state carried down a chain.
 */
using System;
using Iesi.Collections.Generic;

namespace Pridavex.Model.Query
{
    public partial class Where
    {
        // ExecuteScript
        [System.CLSCompliant(false)]
        public class Root_Query_ExecuteScript: Query_ExecuteScript<Pridavex.Model.Scripting.ExecuteScript>
        {
            /// <summary>
            /// Root builder for ExecuteScript entities. Its null association path means any member
            /// reached from it is read on the root entity itself, and its filtering surface comes
            /// entirely from the generic Query_ExecuteScript base.
            /// </summary>
            public Root_Query_ExecuteScript()
                : base(null, "this", null)
            {
            }

        }

        // ConditionalStatement
        [System.CLSCompliant(false)]
        public class Query_ConditionalStatement<T17>: Query_ScriptAction<T17> 
        {
            /// <summary>
            /// A builder made with no arguments behaves like a root. It chains to the
            /// three-argument form with no parent, the name "this" and no association path.
            /// </summary>
            public Query_ConditionalStatement()
                : this(null, "this", null)
            {
            }

            /// <summary>
            /// Forwards unchanged to Query_ScriptAction. This form does not choose the association
            /// back-tracking behaviour, so whatever the base constructor does by default applies.
            /// </summary>
            public Query_ConditionalStatement(QueryBuilder<T17> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            /// <summary>
            /// This is the form the association getters in this file call, always passing true for
            /// the last argument. The values are handed to the base without change.
            /// </summary>
            public Query_ConditionalStatement(QueryBuilder<T17> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

     
            /// <summary>
            /// Param2 is a member of the ConditionalStatement itself, so the getter keeps the
            /// current association path instead of extending it. From a root builder the path stays
            /// null.
            /// </summary>
            public virtual PropertyQueryBuilder<T17> Param2
            {
                get
                {
                    // The path is only read here, never extended, so the child is placed at
                    // exactly the same position as this builder.
                    string associationPath= this.associationPath;
                    // No parent is passed, so the child knows its place only through the path.
                    // ShouldSkipJoinOnIdEquality is copied as it stands at this call, so changing
                    // it on this builder later does not reach a child already returned.
                    return new PropertyQueryBuilder<T17>(null, "Param2", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

            /// <summary>
            /// Like Param2, DelayUnit is matched at the same path. Each call returns a fresh
            /// PropertyQueryBuilder, so using DelayUnit twice in one expression gives two
            /// independent objects.
            /// </summary>
            public virtual PropertyQueryBuilder<T17> DelayUnit
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T17>(null, "DelayUnit", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

          
            /// <summary>
            /// TargetScript crosses an association, so the returned builder is for Script entities
            /// and its path records the hop.
            /// </summary>
            public virtual Query_Script<T17> TargetScript
            {
                get
                {
                    // The path is built in a local variable. Appending makes a new string and
                    // leaves this.associationPath untouched, so calling TargetScript twice gives
                    // ".TargetScript" both times, not ".TargetScript.TargetScript".
                    string associationPath= this.associationPath;
                    // From a root builder the field is null, and in C# null + ".TargetScript"
                    // evaluates to ".TargetScript". From a builder constructed with the path
                    // ".Owner" the result would be ".Owner.TargetScript".
                    associationPath += ".TargetScript";
                    // Only association getters pass true for backTrackAssociationOnEquality;
                    // scalar and Id getters use three-argument constructors. Here the extended
                    // local path is passed, not the field.
                    return new Query_Script<T17>(null, "TargetScript", associationPath, true) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
                
            }
            

    


            #endregion
        }

        /// <summary>
        /// The entity type bound here lives in Pridavex.Model.Scripting.Builder, while the other
        /// script actions in this file bind types from Pridavex.Model.Scripting. Moving either type
        /// means updating this argument.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_ConditionalStatement: Query_ConditionalStatement<Pridavex.Model.Scripting.Builder.ConditionalStatement>
        {
            /// <summary>
            /// Like every root in this file, this calls the three-argument base constructor
            /// directly with no parent, the name "this" and no path, rather than going through the
            /// parameterless constructor.
            /// </summary>
            public Root_Query_ConditionalStatement()
                : base(null, "this", null)
            {
            }

        }

        // CollectAuditInfo
        [System.CLSCompliant(false)]
        public class Query_CollectAuditInfo<T18>: Query_ScriptAction<T18> 
        {
            /// <summary>
            /// CollectAuditInfo declares no getters of its own, so everything this builder can
            /// filter on comes from Query_ScriptAction. The parameterless form starts at "this"
            /// with no path.
            /// </summary>
            public Query_CollectAuditInfo()
                : this(null, "this", null)
            {
            }

            /// <summary>
            /// Passes its arguments straight through to Query_ScriptAction without adding any
            /// state.
            /// </summary>
            public Query_CollectAuditInfo(QueryBuilder<T18> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            /// <summary>
            /// Same forwarding as the three-argument form, with the back-tracking flag supplied by
            /// the caller.
            /// </summary>
            public Query_CollectAuditInfo(QueryBuilder<T18> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

    


            #endregion
        }

        /// <summary>
        /// Fixing T to the CollectAuditInfo entity makes every builder produced by the inherited
        /// getters typed for that entity.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_CollectAuditInfo: Query_CollectAuditInfo<Pridavex.Model.Scripting.CollectAuditInfo>
        {
            public Root_Query_CollectAuditInfo()
                : base(null, "this", null)
            {
            }

        }

        // Pause
        [System.CLSCompliant(false)]
        public class Query_Pause<T19>: Query_ScriptAction<T19> 
        {
            /// <summary>
            /// Parameterless Pause builder. It delegates to the three-argument form with the root
            /// values: no parent, "this", null path.
            /// </summary>
            public Query_Pause()
                : this(null, "this", null)
            {
            }

            public Query_Pause(QueryBuilder<T19> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            public Query_Pause(QueryBuilder<T19> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

     
            /// <summary>
            /// SecondsDuration is read at this builder's own path. From Root_Query_Pause that path
            /// is null, so the condition targets the Pause entity being queried.
            /// </summary>
            public virtual PropertyQueryBuilder<T19> SecondsDuration
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T19>(null, "SecondsDuration", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

    


            #endregion
        }

        /// <summary>
        /// Root entry point for Pause queries. It exposes SecondsDuration plus whatever
        /// Query_ScriptAction provides.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_Pause: Query_Pause<Pridavex.Model.Scripting.Pause>
        {
            public Root_Query_Pause()
                : base(null, "this", null)
            {
            }

        }

        // GetUrl
        [System.CLSCompliant(false)]
        public class Query_GetUrl<T20>: Query_ScriptAction<T20> 
        {
            /// <summary>
            /// Parameterless GetUrl builder, starting at "this" with no association path.
            /// </summary>
            public Query_GetUrl()
                : this(null, "this", null)
            {
            }

            public Query_GetUrl(QueryBuilder<T20> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            public Query_GetUrl(QueryBuilder<T20> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

     
            /// <summary>
            /// Url does not extend the path, so it refers to the same GetUrl entity this builder
            /// stands for.
            /// </summary>
            public virtual PropertyQueryBuilder<T20> Url
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T20>(null, "Url", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

            /// <summary>
            /// TargetPath is built at the same path as Url, so conditions on both members describe
            /// one GetUrl entity rather than two related ones.
            /// </summary>
            public virtual PropertyQueryBuilder<T20> TargetPath
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T20>(null, "TargetPath", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

    


            #endregion
        }

        /// <summary>
        /// Root for GetUrl, binding T to the GetUrl entity so the Url and TargetPath builders are
        /// typed for it.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_GetUrl: Query_GetUrl<Pridavex.Model.Scripting.GetUrl>
        {
            public Root_Query_GetUrl()
                : base(null, "this", null)
            {
            }

        }

        // UndefinedScriptAction
        [System.CLSCompliant(false)]
        public class Query_UndefinedScriptAction<T21>: Query_ScriptAction<T21> 
        {
            /// <summary>
            /// Parameterless UndefinedScriptAction builder, using the same root defaults as the
            /// others.
            /// </summary>
            public Query_UndefinedScriptAction()
                : this(null, "this", null)
            {
            }

            public Query_UndefinedScriptAction(QueryBuilder<T21> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            public Query_UndefinedScriptAction(QueryBuilder<T21> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

     
            /// <summary>
            /// The first of three positional members on UndefinedScriptAction. Like Param2 and
            /// Param3, it is built at the current path with the join flag copied.
            /// </summary>
            public virtual PropertyQueryBuilder<T21> Param1
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T21>(null, "Param1", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

            /// <summary>
            /// The getter creates a new PropertyQueryBuilder on every access; nothing is cached on
            /// this builder.
            /// </summary>
            public virtual PropertyQueryBuilder<T21> Param2
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T21>(null, "Param2", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

            /// <summary>
            /// Param3 follows the same pattern. None of the three parameters extends the path, so
            /// all of them address the same entity.
            /// </summary>
            public virtual PropertyQueryBuilder<T21> Param3
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T21>(null, "Param3", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

    


            #endregion
        }

        /// <summary>
        /// Root for UndefinedScriptAction. Its three parameter getters and the inherited ones are
        /// typed for that entity.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_UndefinedScriptAction: Query_UndefinedScriptAction<Pridavex.Model.Scripting.UndefinedScriptAction>
        {
            public Root_Query_UndefinedScriptAction()
                : base(null, "this", null)
            {
            }

        }

        // UseCredentials
        [System.CLSCompliant(false)]
        public class Query_UseCredentials<T22>: Query_ScriptAction<T22> 
        {
            /// <summary>
            /// UseCredentials declares no getters, so like CollectAuditInfo it exposes only what
            /// Query_ScriptAction provides.
            /// </summary>
            public Query_UseCredentials()
                : this(null, "this", null)
            {
            }

            public Query_UseCredentials(QueryBuilder<T22> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            public Query_UseCredentials(QueryBuilder<T22> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

    


            #endregion
        }

        /// <summary>
        /// Root for UseCredentials, started with the name "this" and no path.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_UseCredentials: Query_UseCredentials<Pridavex.Model.Scripting.UseCredentials>
        {
            public Root_Query_UseCredentials()
                : base(null, "this", null)
            {
            }

        }

        // ExecuteShellCommand
        [System.CLSCompliant(false)]
        public class Query_ExecuteShellCommand<T23>: Query_ScriptAction<T23> 
        {
            /// <summary>
            /// Parameterless ExecuteShellCommand builder, chaining to the three-argument form with
            /// root values.
            /// </summary>
            public Query_ExecuteShellCommand()
                : this(null, "this", null)
            {
            }

            public Query_ExecuteShellCommand(QueryBuilder<T23> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            public Query_ExecuteShellCommand(QueryBuilder<T23> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

     
            /// <summary>
            /// Command is built at the builder's own path, with no association hop added.
            /// </summary>
            public virtual PropertyQueryBuilder<T23> Command
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T23>(null, "Command", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

            /// <summary>
            /// This type defines its own Param2 getter, separate from the Param2 getters on
            /// ConditionalStatement and UndefinedScriptAction. Each one builds a child typed with
            /// its own class's type argument.
            /// </summary>
            public virtual PropertyQueryBuilder<T23> Param2
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T23>(null, "Param2", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

    


            #endregion
        }

        /// <summary>
        /// Root for ExecuteShellCommand, binding T to that entity.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_ExecuteShellCommand: Query_ExecuteShellCommand<Pridavex.Model.Scripting.ExecuteShellCommand>
        {
            public Root_Query_ExecuteShellCommand()
                : base(null, "this", null)
            {
            }

        }

        // ScriptCallbackPage
        [System.CLSCompliant(false)]
        public class Query_ScriptCallbackPage<T1>: QueryBuilder<T1> 
        {
            /// <summary>
            /// ScriptCallbackPage derives directly from QueryBuilder&lt;T1&gt; rather than
            /// Query_ScriptAction, so the getters below are all it has in this file.
            /// </summary>
            public Query_ScriptCallbackPage()
                : this(null, "this", null)
            {
            }

            public Query_ScriptCallbackPage(QueryBuilder<T1> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            public Query_ScriptCallbackPage(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

     
            /// <summary>
            /// CallbackOn is a scalar on the callback page, read at the current path.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> CallbackOn
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T1>(null, "CallbackOn", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

            /// <summary>
            /// Page is read at the current path, so it sits beside CallbackOn on the same entity.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> Page
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T1>(null, "Page", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

            /// <summary>
            /// Id returns an IdQueryBuilder rather than a PropertyQueryBuilder, but it is placed
            /// the same way, at the current path without extension.
            /// </summary>
            public virtual IdQueryBuilder<T1> Id
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new IdQueryBuilder<T1>(null, "Id", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }
          
            /// <summary>
            /// Script is the only association on ScriptCallbackPage. It returns a Script builder
            /// one hop further along the path.
            /// </summary>
            public virtual Query_Script<T1> Script
            {
                get
                {
                    string associationPath= this.associationPath;
                    // Worked example: new Root_Query_ScriptCallbackPage().Script gives the path
                    // ".Script", because the root path is null and null concatenates as an empty
                    // string.
                    associationPath += ".Script";
                    return new Query_Script<T1>(null, "Script", associationPath, true) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
                
            }
            

    


            #endregion
        }

        /// <summary>
        /// The entity type here is in the global namespace, so global:: keeps it from resolving
        /// against a same-named type inside Pridavex.Model.Query.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_ScriptCallbackPage: Query_ScriptCallbackPage<Pridavex.Model.ScriptCallbackPage>
        {
            /// <summary>
            /// Starts queries on ScriptCallbackPage entities at "this" with no parent and no path.
            /// </summary>
            public Root_Query_ScriptCallbackPage()
                : base(null, "this", null)
            {
            }

        }

        // ScriptIfCondition
        [System.CLSCompliant(false)]
        public class Query_ScriptIfCondition<T1>: QueryBuilder<T1> 
        {
            /// <summary>
            /// Query_ScriptIfCondition is the base class of every If* builder below, so its getters
            /// are the whole filtering surface of those builders.
            /// </summary>
            public Query_ScriptIfCondition()
                : this(null, "this", null)
            {
            }

            public Query_ScriptIfCondition(QueryBuilder<T1> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            public Query_ScriptIfCondition(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

     
            /// <summary>
            /// Comparator is a scalar on the condition, read at the current path.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> Comparator
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T1>(null, "Comparator", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

            /// <summary>
            /// CompareToValue is built the same way as Comparator, so the two describe the same
            /// condition entity.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> CompareToValue
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T1>(null, "CompareToValue", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

            /// <summary>
            /// Param1 is positional data on the condition, built at the current path.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> Param1
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T1>(null, "Param1", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

            /// <summary>
            /// Built at the same path as Param1 and Param3.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> Param2
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T1>(null, "Param2", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

            /// <summary>
            /// Param3 completes the three parameters. All of them are inherited unchanged by every
            /// If* subclass.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> Param3
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T1>(null, "Param3", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

            /// <summary>
            /// ScriptId is exposed as an IdQueryBuilder at the current path, without a hop. In
            /// contrast, the Script getter below extends the path to ".Script" and returns a full
            /// Script builder.
            /// </summary>
            public virtual IdQueryBuilder<T1> ScriptId
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new IdQueryBuilder<T1>(null, "ScriptId", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }
          
            /// <summary>
            /// Association to the owning script. It appends ".Script" and passes true for
            /// back-tracking, like the other association getters.
            /// </summary>
            public virtual Query_Script<T1> Script
            {
                get
                {
                    string associationPath= this.associationPath;
                    // From the root, this produces ".Script". From an If* builder reached with
                    // path ".X", it produces ".X.Script", because the field's value comes first.
                    associationPath += ".Script";
                    return new Query_Script<T1>(null, "Script", associationPath, true) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
                
            }
            

    


            #endregion
        }

        /// <summary>
        /// Root for the ScriptIfCondition entity type, separate from the per-kind roots that
        /// follow.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_ScriptIfCondition: Query_ScriptIfCondition<Pridavex.Model.Scripting.ScriptIfCondition>
        {
            public Root_Query_ScriptIfCondition()
                : base(null, "this", null)
            {
            }

        }

        // IfTrue
        [System.CLSCompliant(false)]
        public class Query_IfTrue<T2>: Query_ScriptIfCondition<T2> 
        {
            /// <summary>
            /// IfTrue adds no getters. Comparator, CompareToValue, Param1 to Param3, ScriptId and
            /// Script all come from Query_ScriptIfCondition.
            /// </summary>
            public Query_IfTrue()
                : this(null, "this", null)
            {
            }

            public Query_IfTrue(QueryBuilder<T2> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            public Query_IfTrue(QueryBuilder<T2> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

    


            #endregion
        }

        /// <summary>
        /// Root for IfTrue. T is bound to the IfTrue entity, so the inherited condition getters
        /// return builders typed for it.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_IfTrue: Query_IfTrue<Pridavex.Model.Scripting.IfTrue>
        {
            public Root_Query_IfTrue()
                : base(null, "this", null)
            {
            }

        }

        // IfApplicationRunning
        [System.CLSCompliant(false)]
        public class Query_IfApplicationRunning<T3>: Query_ScriptIfCondition<T3> 
        {
            /// <summary>
            /// IfApplicationRunning adds nothing to Query_ScriptIfCondition. It only forwards its
            /// constructors.
            /// </summary>
            public Query_IfApplicationRunning()
                : this(null, "this", null)
            {
            }

            public Query_IfApplicationRunning(QueryBuilder<T3> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            public Query_IfApplicationRunning(QueryBuilder<T3> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

    


            #endregion
        }

        /// <summary>
        /// Root for IfApplicationRunning, using the same "this"/null start as every root.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_IfApplicationRunning: Query_IfApplicationRunning<Pridavex.Model.Scripting.IfApplicationRunning>
        {
            public Root_Query_IfApplicationRunning()
                : base(null, "this", null)
            {
            }

        }

        // IfRegistryValue
        [System.CLSCompliant(false)]
        public class Query_IfRegistryValue<T4>: Query_ScriptIfCondition<T4> 
        {
            /// <summary>
            /// IfRegistryValue declares no getters of its own, so it filters through the inherited
            /// condition members.
            /// </summary>
            public Query_IfRegistryValue()
                : this(null, "this", null)
            {
            }

            public Query_IfRegistryValue(QueryBuilder<T4> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            public Query_IfRegistryValue(QueryBuilder<T4> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

    


            #endregion
        }

        /// <summary>
        /// Root for IfRegistryValue entities.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_IfRegistryValue: Query_IfRegistryValue<Pridavex.Model.Scripting.IfRegistryValue>
        {
            public Root_Query_IfRegistryValue()
                : base(null, "this", null)
            {
            }

        }

        // IfUserAnswersYes
        [System.CLSCompliant(false)]
        public class Query_IfUserAnswersYes<T5>: Query_ScriptIfCondition<T5> 
        {
            /// <summary>
            /// IfUserAnswersYes only forwards its constructors to Query_ScriptIfCondition.
            /// </summary>
            public Query_IfUserAnswersYes()
                : this(null, "this", null)
            {
            }

            public Query_IfUserAnswersYes(QueryBuilder<T5> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            public Query_IfUserAnswersYes(QueryBuilder<T5> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

    


            #endregion
        }

        /// <summary>
        /// Root for IfUserAnswersYes, binding T to that entity.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_IfUserAnswersYes: Query_IfUserAnswersYes<Pridavex.Model.Scripting.IfUserAnswersYes>
        {
            public Root_Query_IfUserAnswersYes()
                : base(null, "this", null)
            {
            }

        }

        // IfUserLoggedIn
        [System.CLSCompliant(false)]
        public class Query_IfUserLoggedIn<T6>: Query_ScriptIfCondition<T6> 
        {
            /// <summary>
            /// IfUserLoggedIn forwards to the condition base and adds no getters.
            /// </summary>
            public Query_IfUserLoggedIn()
                : this(null, "this", null)
            {
            }

            public Query_IfUserLoggedIn(QueryBuilder<T6> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            public Query_IfUserLoggedIn(QueryBuilder<T6> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

    


            #endregion
        }

        /// <summary>
        /// Root for IfUserLoggedIn entities.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_IfUserLoggedIn: Query_IfUserLoggedIn<Pridavex.Model.Scripting.IfUserLoggedIn>
        {
            public Root_Query_IfUserLoggedIn()
                : base(null, "this", null)
            {
            }

        }

        // IfVariable
        [System.CLSCompliant(false)]
        public class Query_IfVariable<T7>: Query_ScriptIfCondition<T7> 
        {
            /// <summary>
            /// IfVariable forwards to the condition base. Its filterable members are the inherited
            /// ones.
            /// </summary>
            public Query_IfVariable()
                : this(null, "this", null)
            {
            }

            public Query_IfVariable(QueryBuilder<T7> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            public Query_IfVariable(QueryBuilder<T7> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

    


            #endregion
        }

        /// <summary>
        /// Root for IfVariable entities.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_IfVariable: Query_IfVariable<Pridavex.Model.Scripting.IfVariable>
        {
            public Root_Query_IfVariable()
                : base(null, "this", null)
            {
            }

        }

        // IfServiceRunning
        [System.CLSCompliant(false)]
        public class Query_IfServiceRunning<T8>: Query_ScriptIfCondition<T8> 
        {
            /// <summary>
            /// IfServiceRunning adds no getters beyond those of Query_ScriptIfCondition.
            /// </summary>
            public Query_IfServiceRunning()
                : this(null, "this", null)
            {
            }

            public Query_IfServiceRunning(QueryBuilder<T8> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            public Query_IfServiceRunning(QueryBuilder<T8> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

    


            #endregion
        }

        /// <summary>
        /// Root for IfServiceRunning entities.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_IfServiceRunning: Query_IfServiceRunning<Pridavex.Model.Scripting.IfServiceRunning>
        {
            public Root_Query_IfServiceRunning()
                : base(null, "this", null)
            {
            }

        }

        // IfRegistryKeyExists
        [System.CLSCompliant(false)]
        public class Query_IfRegistryKeyExists<T9>: Query_ScriptIfCondition<T9> 
        {
            /// <summary>
            /// IfRegistryKeyExists only forwards its constructors.
            /// </summary>
            public Query_IfRegistryKeyExists()
                : this(null, "this", null)
            {
            }

            public Query_IfRegistryKeyExists(QueryBuilder<T9> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            public Query_IfRegistryKeyExists(QueryBuilder<T9> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

    


            #endregion
        }

        /// <summary>
        /// Root for IfRegistryKeyExists entities.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_IfRegistryKeyExists: Query_IfRegistryKeyExists<Pridavex.Model.Scripting.IfRegistryKeyExists>
        {
            public Root_Query_IfRegistryKeyExists()
                : base(null, "this", null)
            {
            }

        }

        // IfFileExists
        [System.CLSCompliant(false)]
        public class Query_IfFileExists<T10>: Query_ScriptIfCondition<T10> 
        {
            /// <summary>
            /// IfFileExists forwards to the condition base without adding getters.
            /// </summary>
            public Query_IfFileExists()
                : this(null, "this", null)
            {
            }

            public Query_IfFileExists(QueryBuilder<T10> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            public Query_IfFileExists(QueryBuilder<T10> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

    


            #endregion
        }

        /// <summary>
        /// Root for IfFileExists entities.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_IfFileExists: Query_IfFileExists<Pridavex.Model.Scripting.IfFileExists>
        {
            public Root_Query_IfFileExists()
                : base(null, "this", null)
            {
            }

        }

        // IfEvaluate
        [System.CLSCompliant(false)]
        public class Query_IfEvaluate<T11>: Query_ScriptIfCondition<T11> 
        {
            /// <summary>
            /// IfEvaluate adds nothing of its own. It inherits every condition getter.
            /// </summary>
            public Query_IfEvaluate()
                : this(null, "this", null)
            {
            }

            public Query_IfEvaluate(QueryBuilder<T11> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            public Query_IfEvaluate(QueryBuilder<T11> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

    


            #endregion
        }

        /// <summary>
        /// Root for IfEvaluate entities.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_IfEvaluate: Query_IfEvaluate<Pridavex.Model.Scripting.IfEvaluate>
        {
            public Root_Query_IfEvaluate()
                : base(null, "this", null)
            {
            }

        }

        // IfCheck64BitRegistryValue
        [System.CLSCompliant(false)]
        public class Query_IfCheck64BitRegistryValue<T12>: Query_ScriptIfCondition<T12> 
        {
            /// <summary>
            /// IfCheck64BitRegistryValue is a separate type from IfRegistryValue, and both derive
            /// straight from Query_ScriptIfCondition. Neither builder inherits from the other.
            /// </summary>
            public Query_IfCheck64BitRegistryValue()
                : this(null, "this", null)
            {
            }

            public Query_IfCheck64BitRegistryValue(QueryBuilder<T12> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            public Query_IfCheck64BitRegistryValue(QueryBuilder<T12> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

    


            #endregion
        }

        /// <summary>
        /// Root for IfCheck64BitRegistryValue entities.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_IfCheck64BitRegistryValue: Query_IfCheck64BitRegistryValue<Pridavex.Model.Scripting.IfCheck64BitRegistryValue>
        {
            public Root_Query_IfCheck64BitRegistryValue()
                : base(null, "this", null)
            {
            }

        }

        // IfTest64BitRegistryKey
        [System.CLSCompliant(false)]
        public class Query_IfTest64BitRegistryKey<T13>: Query_ScriptIfCondition<T13> 
        {
            /// <summary>
            /// IfTest64BitRegistryKey only forwards to the condition base, like
            /// IfRegistryKeyExists.
            /// </summary>
            public Query_IfTest64BitRegistryKey()
                : this(null, "this", null)
            {
            }

            public Query_IfTest64BitRegistryKey(QueryBuilder<T13> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            public Query_IfTest64BitRegistryKey(QueryBuilder<T13> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

    


            #endregion
        }

        /// <summary>
        /// Root for IfTest64BitRegistryKey entities, the last of the If* roots.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_IfTest64BitRegistryKey: Query_IfTest64BitRegistryKey<Pridavex.Model.Scripting.IfTest64BitRegistryKey>
        {
            public Root_Query_IfTest64BitRegistryKey()
                : base(null, "this", null)
            {
            }

        }

        // ScriptStatus
        [System.CLSCompliant(false)]
        public class Query_ScriptStatus<T1>: QueryBuilder<T1> 
        {
            /// <summary>
            /// ScriptStatus derives directly from QueryBuilder&lt;T1&gt;. The parameterless form
            /// starts as a root.
            /// </summary>
            public Query_ScriptStatus()
                : this(null, "this", null)
            {
            }

            public Query_ScriptStatus(QueryBuilder<T1> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            public Query_ScriptStatus(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

     
            /// <summary>
            /// JobAuthorUserName is a scalar read at the status builder's own path.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> JobAuthorUserName
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T1>(null, "JobAuthorUserName", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

            /// <summary>
            /// LastExecutionTime is built the same way, with the path unchanged.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> LastExecutionTime
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T1>(null, "LastExecutionTime", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

            /// <summary>
            /// Successful is read at the current path alongside the other status scalars.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> Successful
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T1>(null, "Successful", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

            /// <summary>
            /// Id returns an IdQueryBuilder at the current path, without an association hop.
            /// </summary>
            public virtual IdQueryBuilder<T1> Id
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new IdQueryBuilder<T1>(null, "Id", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }
          
            /// <summary>
            /// Agent crosses an association and returns an Agent builder one hop further along the
            /// path.
            /// </summary>
            public virtual Query_Agent<T1> Agent
            {
                get
                {
                    string associationPath= this.associationPath;
                    // Appending to the local copy leaves this builder's path as it was. That is
                    // why Agent and Script below can both be taken from one builder.
                    associationPath += ".Agent";
                    return new Query_Agent<T1>(null, "Agent", associationPath, true) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
                
            }
            

          
            /// <summary>
            /// Script is a second association on ScriptStatus, built the same way as Agent.
            /// </summary>
            public virtual Query_Script<T1> Script
            {
                get
                {
                    string associationPath= this.associationPath;
                    // Worked example: from Root_Query_ScriptStatus, Agent yields ".Agent" and
                    // Script yields ".Script". These are sibling paths, not ".Agent.Script",
                    // because each getter starts again from the field.
                    associationPath += ".Script";
                    return new Query_Script<T1>(null, "Script", associationPath, true) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
                
            }
            

    


            #endregion
        }

        /// <summary>
        /// Root for ScriptStatus entities, started at "this" with no path.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Root_Query_ScriptStatus: Query_ScriptStatus<Pridavex.Model.ScriptStatus>
        {
            /// <summary>
            /// Calls the three-argument base directly, so no back-tracking flag is set here.
            /// </summary>
            public Root_Query_ScriptStatus()
                : base(null, "this", null)
            {
            }

        }

        // SeatLicense
        [System.CLSCompliant(false)]
        public class Query_SeatLicense<T1>: QueryBuilder<T1> 
        {
            /// <summary>
            /// SeatLicense derives directly from QueryBuilder&lt;T1&gt;, so its members are only
            /// the getters below.
            /// </summary>
            public Query_SeatLicense()
                : this(null, "this", null)
            {
            }

            public Query_SeatLicense(QueryBuilder<T1> parent, string name, string associationPath)
                : base(parent, name, associationPath)
            {
            }
            public Query_SeatLicense(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
                : base(parent, name, associationPath, backTrackAssociationOnEquality)
            {
            }

            #region query properties

     
            /// <summary>
            /// Effective is a scalar read at the current path.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> Effective
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T1>(null, "Effective", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

            /// <summary>
            /// CheckSum is built at the same path as the other license scalars.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> CheckSum
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T1>(null, "CheckSum", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

            /// <summary>
            /// LicenseStatus is read at the current path with the join flag copied.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> LicenseStatus
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T1>(null, "LicenseStatus", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

            /// <summary>
            /// ReleasedOn is built at the current path.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> ReleasedOn
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T1>(null, "ReleasedOn", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

            /// <summary>
            /// PartitionId is built with PropertyQueryBuilder, not IdQueryBuilder, so it is queried
            /// like any other scalar.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> PartitionId
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T1>(null, "PartitionId", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

            /// <summary>
            /// WasPartial is read at the current path.
            /// </summary>
            public virtual PropertyQueryBuilder<T1> WasPartial
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new PropertyQueryBuilder<T1>(null, "WasPartial", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }

            /// <summary>
            /// Id is the one member here built with IdQueryBuilder, placed at the current path.
            /// </summary>
            public virtual IdQueryBuilder<T1> Id
            {
                get
                {
                    string associationPath= this.associationPath;
                    return new IdQueryBuilder<T1>(null, "Id", associationPath) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
            }
          
            /// <summary>
            /// AVManager is an association. The returned builder sits one hop further, at the path
            /// plus ".AVManager".
            /// </summary>
            public virtual Query_AVManager<T1> AVManager
            {
                get
                {
                    string associationPath= this.associationPath;
                    associationPath += ".AVManager";
                    return new Query_AVManager<T1>(null, "AVManager", associationPath, true) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
                
            }
            

          
            /// <summary>
            /// AVFeature is a second association, independent of AVManager.
            /// </summary>
            public virtual Query_AVFeature<T1> AVFeature
            {
                get
                {
                    string associationPath= this.associationPath;
                    // From the root this yields ".AVFeature". Taking AVManager first from the same
                    // builder does not affect it, because each getter extends its own copy of the
                    // path.
                    associationPath += ".AVFeature";
                    return new Query_AVFeature<T1>(null, "AVFeature", associationPath, true) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality };
                }
                
            }
            

    


            #endregion
        }

        

    }
}
