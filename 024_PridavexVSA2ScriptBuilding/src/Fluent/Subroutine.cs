/*
 * The root code block of one generated agent procedure, holding its id, name, callback, callback
 * page, reserved range and the BuildRoot that creates and registers scripts. Generate asks
 * BuildRoot for the main procedure. GenerateChainedSubscripts then fills it and adds further
 * procedures to the result list. When the body is a single conditional statement, that statement's
 * target procedure is re-registered under the main id and name. WrappedStep pairs a step with its
 * block for enumeration.
 */
using System;
using System.Collections.Generic;
using Pridavex.VSA2.ScriptBuilding.Actions;
           
namespace Pridavex.VSA2.ScriptBuilding.Fluent
{
    public class Subroutine : CodeBlockBuilder
    {
        int id;
        string name;
        string callbackPage;
        Callback callback;
        Range range;
        BuildRoot _BuildRoot;

        /// <summary>
        /// Only builds a Range from the bounds; the result is meant to be passed to the constructor
        /// as useRange.
        /// </summary>
        public static Range ReserveRange(int min, int max)
        {
            return new Range(min, max);
        }

        protected class WrappedStep
        {
            private CodeBlockBuilder codeBlockBuilder;
            private AgentProcedureAction step;

            public WrappedStep(CodeBlockBuilder codeBlockBuilder, AgentProcedureAction step)
            {
                this.codeBlockBuilder = codeBlockBuilder;
                this.step = step;
            }

            public CodeBlockBuilder CodeBlockBuilder
            {
                get { return codeBlockBuilder; }
            }

            public AgentProcedureAction Step
            {
                get { return step; }
            }
        }

        public string NeedVars()
        {
            return null;
        }

        /// <summary>
        /// Built as a Sub block with no parent condition tree and no current range, and with
        /// failures defaulting to Error.
        /// </summary>
        public Subroutine(BuildRoot r, int id, string name, Callback callback, string callbackPage, Range useRange)
            : base(BlockType.Sub, null, OnFailure.Error, null)
        {
            _BuildRoot = r;
            this.id = id;
            this.name = name;
            this.callback = callback;
            this.callbackPage = callbackPage;

            this.range = useRange;
        }

        public int Id
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
        }

        public Callback Callback
        {
            get { return callback; }
        }

        public Range ReservedRange
        {
            get { return range; }
        }

        public BuildRoot BuildRoot
        {
            get { return _BuildRoot; }
        }

        /// <summary>
        /// A Subroutine sits at the top of its block tree, so it is its own root.
        /// </summary>
        protected internal override Subroutine RootSub
        {
            get {
                return this;
            }
        }
    
        /// <summary>
        /// Builds a new list, so later changes to b.Steps do not reach the wrapped list or an
        /// enumerator from GetPointer.
        /// </summary>
        protected IList<WrappedStep> Convert(CodeBlockBuilder b)
        {
            IList<WrappedStep> l = new List<WrappedStep>();
            foreach (AgentProcedureAction step in b.Steps)
            {
                WrappedStep wrappedStep = new WrappedStep(b, step);
                l.Add(wrappedStep);
            }
            return l;
        }

        protected IEnumerator<WrappedStep> GetPointer(CodeBlockBuilder b)
        {
            IList<WrappedStep> l = Convert(b);
            return l.GetEnumerator();
        }

        public IList<AgentProcedure> Generate()
        {
            // Procedure # MUST BE 1:1 inside a Sub
            AgentProcedure p = BuildRoot.CreateScript(Id, Name, ReservedRange, this.Callback, callbackPage);

            IList<AgentProcedure> lAgentProcedures = new List<AgentProcedure>();
            lAgentProcedures.Add(p);

            // If there is only ONE sub-script in the main call, and it's a ConditionalStatementAction,
            // we don't need that main Sub -- just use the new agent procedure itself with all 
            // the data loaded in it.   An optimization.
            GenerateChainedSubscripts(this.RootSub.Name, lAgentProcedures, p, p.Actions);

            // Checked after chaining. Example: for a sub whose only step is a conditional, the
            // target procedure takes this sub's id, name and callback pages, and is registered
            // with the same range and callback.
            if ((Steps.Count == 1) && (Steps[0] is ConditionalStatementAction))
            {
                // main Agent Procedure index pointed to the child agent procedure 
                // instead of the chained-off agent procedure
                AgentProcedure ap = (Steps[0] as ConditionalStatementAction).TargetAgentProcedure;
                ap.Id = p.Id;
                ap.Name = p.Name;
                // Name change means re-register will wipe out (and replace) old one
                ap.ScriptCallbackPages = p.ScriptCallbackPages;
                this.BuildRoot.RegisterScript(ap, ReservedRange, this.Callback);
            }

            return lAgentProcedures;
        }

    }
}
