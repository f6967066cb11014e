/*
 * Represents an If, While, For or plain Sub block in the script builder: it holds a condition plus
 * a then/do block and an else block, and turns them into scripts. The constructor takes the root
 * subroutine, failure mode and current range from the parent CodeBlockBuilder and uses them to
 * create both child blocks. Generate asks the ConditionBuilder for the condition scripts, points
 * this statement at the first one, and then lets the then and else blocks append their chained
 * subscripts to the same list.
 */
using System;
using System.Collections.Generic;
using Pridavex.Model.Scripting.Builder;

namespace Pridavex.Model.Scripting.Builder
{
	public class ConditionalStatement : ExecuteScript
	{
        private ConditionalStatementType _ConditionalType;
        private CodeBlockBuilder _ParentCodeBlockBuilder;
        private CodeBlockBuilder _DoBlock;
        private CodeBlockBuilder _ElseBlock;
		private Subroutine rootSub;
        private ConditionBuilder conditionBuilder;

        public ConditionalStatement()
            : base()
        {
        }
        public ConditionalStatement(ConditionalStatementType conditionalType, CodeBlockBuilder parentCodeBlockBuilder, ConditionBuilder builder)
            : base()
        {
            // A null parentCodeBlockBuilder leaves rootSub null, in line with the null checks
            // below.
            rootSub = (parentCodeBlockBuilder != null ? parentCodeBlockBuilder.RootSub : null);
            this._ConditionalType = conditionalType;
            this._ParentCodeBlockBuilder = parentCodeBlockBuilder;
            this.ConditionBuilder = builder;

            // A type missing from the switch keeps the Sub default, just as None does.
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
            
            // Without a parent, both blocks break on failure and have a null range. With a parent,
            // the two blocks share its failure mode and current range.
            OnFailure onFailure = (parentCodeBlockBuilder == null ? OnFailure.Break : parentCodeBlockBuilder.OnFailure);
            Range range = (parentCodeBlockBuilder != null ? parentCodeBlockBuilder.CurrentRange : null);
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
        /// Returns the same builder as DoBlock; "then" and "do" are two names for one block.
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

        public virtual IList<Script> Generate(string name)
        {
            IList<Script> scripts = new List<Script>();
            // Starts a fresh list; the protected overload appends to whatever list it receives.
            return Generate(name, scripts);
        }
        protected virtual IList<Script> Generate(string prefix, IList<Script> scripts)
        {
            ExecuteScript executor = new ExecuteScript();

            // For a While loop, an ExecuteScript step is appended at the end of the body before
            // the condition scripts are generated, so that it is part of the step list passed to
            // GenerateScripts.
            if (this.ConditionalType == ConditionalStatementType.While)
                ThenBlock.Steps.Add(executor);

            ConditionalBuilderGenerateResults conditionalGenerateResults = this.ConditionBuilder.GenerateScripts(prefix, this.ThenBlock.Steps, this.ElseBlock.Steps);
            
            // BeginScript is only known after generation, so both this statement and the loop-back
            // executor are pointed at it here. After running the body, the loop therefore jumps
            // back and re-evaluates the condition.
            this.TargetScript = conditionalGenerateResults.BeginScript;
            executor.TargetScript = conditionalGenerateResults.BeginScript;

            foreach (Script script in conditionalGenerateResults.Scripts)
                scripts.Add(script);

            // The resulting list holds the condition scripts first, then the then-block
            // subscripts, then the else-block subscripts, in the order of these calls.
            this.ThenBlock.GenerateChainedSubscripts(prefix, scripts, conditionalGenerateResults.ThenScript, conditionalGenerateResults.ThenBlock);
            this.ElseBlock.GenerateChainedSubscripts(prefix, scripts, conditionalGenerateResults.ElseScript, conditionalGenerateResults.ElseBlock);
            return scripts;
        }
    }
}
