/*
 * A control-flow statement (if, while, for or a plain sub-block) that is itself an
 * ExecuteScriptAction calling the procedure built for its condition. The constructor creates a
 * then/do block and an else block, both inheriting the parent's failure mode and range. Generate
 * asks the ConditionBuilder for the condition scripts and points this action at the resulting
 * begin procedure. Each block then generates its chained subprocedures into one shared list. For
 * While, an extra step appended to the then block targets the begin procedure again, which forms
 * the loop.
 */
using System;
using System.Collections.Generic;
using Pridavex.VSA2.ScriptBuilding.Actions;

namespace Pridavex.VSA2.ScriptBuilding.Fluent
{
    public class ConditionalStatementAction : ExecuteScriptAction
    {
        private ConditionalStatementType _ConditionalType;
        private CodeBlockBuilder _ParentCodeBlockBuilder;
        private CodeBlockBuilder _DoBlock;
        private CodeBlockBuilder _ElseBlock;
        /// <summary>
        /// Taken from the parent builder, or null when there is none.
        /// </summary>
        private Subroutine rootSub;

        private ConditionBuilder conditionBuilder;

        public ConditionalStatementAction() { }

        public ConditionalStatementAction(ConditionalStatementType conditionalType, CodeBlockBuilder parentCodeBlockBuilder, ConditionBuilder builder)
        {
            rootSub = parentCodeBlockBuilder != null ? parentCodeBlockBuilder.RootSub : null;
            _ConditionalType = conditionalType;
            _ParentCodeBlockBuilder = parentCodeBlockBuilder;
            this.ConditionBuilder = builder;
            // Sub is the fallback for any type the switch does not match.
            BlockType blockType = BlockType.Sub;
            switch (conditionalType)
            {
                case ConditionalStatementType.If:
                    blockType = BlockType.Then;
                    break;
                case ConditionalStatementType.While:
                    blockType = BlockType.WhileLoop;
                    break;
                case ConditionalStatementType.None:
                    blockType = BlockType.Sub;
                    break;
                case ConditionalStatementType.For:
                    blockType = BlockType.ForLoop;
                    break;
            }
            // Without a parent, the blocks default to Abort and a null range.
            OnFailure onFailure = parentCodeBlockBuilder != null ? parentCodeBlockBuilder.OnFailure : OnFailure.Abort;
            Range range = parentCodeBlockBuilder != null ? parentCodeBlockBuilder.CurrentRange : null;
            _DoBlock = new CodeBlockBuilder(blockType, this, onFailure, range);
            _ElseBlock = new CodeBlockBuilder(BlockType.Else, this, onFailure, range);
        }

        public virtual ConditionalStatementType ConditionalType
        {
            get { return _ConditionalType; }
        }

        public virtual Subroutine RootSub
        {
            get { return rootSub; }
        }

        public virtual CodeBlockBuilder ParentCodeBlockBuilder
        {
            get { return _ParentCodeBlockBuilder; }
        }

        public virtual CodeBlockBuilder DoBlock
        {
            get { return _DoBlock; }
        }

        /// <summary>
        /// Same object as DoBlock; the name reads better for If statements.
        /// </summary>
        public virtual CodeBlockBuilder ThenBlock
        {
            get { return _DoBlock; }
        }

        public virtual CodeBlockBuilder ElseBlock
        {
            get { return _ElseBlock; }
        }

        public virtual ConditionBuilder ConditionBuilder
        {
            get { return conditionBuilder; }
            set { conditionBuilder = value; }
        }

        public override string ToString()
        {
            return base.ToString() + "[" + ConditionalType + "]";
        }

        /// <summary>
        /// Starts a fresh list that the protected overload fills and returns.
        /// </summary>
        public virtual IList<AgentProcedure> Generate(string name)
        {
            IList<AgentProcedure> scripts = new List<AgentProcedure>();
            return Generate(name, scripts);
        }

        protected virtual IList<AgentProcedure> Generate(string prefix, IList<AgentProcedure> scripts)
        {
            ExecuteScriptAction chainER = new ExecuteScriptAction();
            // Must be added before GenerateScripts, because the builder receives ThenBlock.Steps;
            // its target is set only afterwards. For other types, chainER is created but never
            // placed in a block.
            if (ConditionalType == ConditionalStatementType.While) ThenBlock.Steps.Add(chainER);

            ConditionalBuilderGenerateResults conditionalGen = ConditionBuilder.GenerateScripts(prefix, ThenBlock.Steps, ElseBlock.Steps);
            // This action and the loop-back step both enter through the condition's begin
            // procedure.
            this.TargetAgentProcedure = conditionalGen.BeginAgentProcedure;
            chainER.TargetAgentProcedure = conditionalGen.BeginAgentProcedure;

            // The condition scripts come first in the list, followed by then-block and else-block
            // subscripts in that order.
            foreach (AgentProcedure ceateScript in conditionalGen.Scripts)
                scripts.Add(ceateScript);
            ThenBlock.GenerateChainedSubscripts(prefix, scripts, conditionalGen.ThenAgentProcedure, conditionalGen.ThenBlock);
            ElseBlock.GenerateChainedSubscripts(prefix, scripts, conditionalGen.ElseAgentProcedure, conditionalGen.ElseBlock);

            return scripts;
        }

    }
}
