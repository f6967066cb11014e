/*
 * A build iterator for one tested condition. Each constructor creates its own procedure, suffixed
 * from the root's TestLetter counter, with its if-condition taken from the builder's test. The Set
 * and Get methods fill or read that procedure's then and else lists. Each of them swaps the two
 * lists when ReverseThenElse is set.
 */
using System.Collections.Generic;
using Pridavex.VSA2.ScriptBuilding.Actions;

namespace Pridavex.VSA2.ScriptBuilding.Fluent
{
    public class ValueBuildIterator : BuildIterator
    {
        private ConditionTest builder;
        private AgentProcedure agentProcedure;

        public ValueBuildIterator(string baseName, ConditionTest builder)
            : base(baseName, builder)
        {
            this.builder = builder;
            // Read and then incremented, so the next iterator under the same root gets a different
            // suffix.
            agentProcedure = CreateScript("." + RootIterator.TestLetter++);
            agentProcedure.IfCondition = builder.IfTest;
        }

        public ValueBuildIterator(BuildIterator root, ConditionTest builder) : base (root, builder) 
        {
            this.builder = builder;
            agentProcedure = CreateScript("." + RootIterator.TestLetter++);
            agentProcedure.IfCondition = builder.IfTest;
        }

        public AgentProcedure MyAgentProcedure
        {
            get
            {
                return agentProcedure;
            }
        }

        public override ConditionBuilder Builder
        {
            get
            {
                return builder;
            }
            set
            {
                // Throws for any ConditionBuilder that is not a ConditionTest.
                builder = (ConditionTest)value;
            }
        }

        protected void SetExternalRef(IList<AgentProcedureAction> actions, AgentProcedure agentProcedure)
        {
            // Replaces the whole list with one ExecuteScriptAction calling the given procedure,
            // owned by this iterator's procedure.
            actions.Clear();
            ExecuteScriptAction action = new ExecuteScriptAction(agentProcedure);
            action.AgentProcedure = MyAgentProcedure;
            actions.Add(action);
        }

        public override BuildStepType MoveNext()
        {
            // Example: Builder moves to ReleaseThenLocks, and any further call moves to Done and
            // stays there.
            BuildStep = BuildStep == BuildStepType.Builder ? BuildStepType.ReleaseThenLocks : BuildStepType.Done;
            return BuildStep;
        }

        public void SetThenScript(AgentProcedure s)
        {
            // With ReverseThenElse set, the then-script goes into ElseActions, so each outcome of
            // the test runs the opposite list.
            if (builder.ReverseThenElse)
                SetExternalRef(MyAgentProcedure.ElseActions, s);
            else
                SetExternalRef(MyAgentProcedure.Actions, s);
        }

        public void SetElseScript(AgentProcedure s)
        {
            if (builder.ReverseThenElse)
                SetExternalRef(MyAgentProcedure.Actions, s);
            else
                SetExternalRef(MyAgentProcedure.ElseActions, s);
        }

        protected void SetActions(IList<AgentProcedureAction> target, IList<AgentProcedureAction> source)
        {
            // Clearing first leaves the list as exactly the source actions in order, each
            // re-pointed at this procedure.
            target.Clear();
            foreach (AgentProcedureAction action in source)
            {
                action.AgentProcedure = MyAgentProcedure;
                target.Add(action);
            }
        }

        public IList<AgentProcedureAction> SetThenBlock(IList<AgentProcedureAction> actions)
        {
            // Returns the list actually written, which is ElseActions when ReverseThenElse is set.
            if (builder.ReverseThenElse)
            {
                SetActions(MyAgentProcedure.ElseActions, actions);
                return MyAgentProcedure.ElseActions;
            } else {
                SetActions(MyAgentProcedure.Actions, actions);
                return MyAgentProcedure.Actions;
            }
        }

        public IList<AgentProcedureAction> SetElseBlock(IList<AgentProcedureAction> actions)
        {
            if (builder.ReverseThenElse) {
                SetActions(MyAgentProcedure.Actions, actions);
                return MyAgentProcedure.Actions;
            } else {
                SetActions(MyAgentProcedure.ElseActions, actions);
                return MyAgentProcedure.ElseActions;
            }
        }

        public IList<AgentProcedureAction> GetThenBlock()
        {
            if (builder.ReverseThenElse)
                return MyAgentProcedure.ElseActions;
            else
                return MyAgentProcedure.Actions;
        }

        public IList<AgentProcedureAction> GetElseBlock()
        {
            if (builder.ReverseThenElse)
                return MyAgentProcedure.Actions;
            else
                return MyAgentProcedure.ElseActions;
        }

    }
}
