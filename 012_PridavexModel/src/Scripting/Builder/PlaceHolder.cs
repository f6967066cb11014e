/*
 * Marks a position inside a parent block's step list. Steps added through its StepBuilder are
 * inserted just before the marker rather than at the end. The PlaceHolderCodeBlock shares the
 * parent's Steps list, so those insertions and RemoveSelf change the parent block directly.
 */
using System;
using System.Collections.Generic;

namespace Pridavex.Model.Scripting.Builder
{
    public class PlaceHolder : ScriptAction
    {
        private CodeBlockBuilder stepBuilder;
        private bool inThenBlock;
        private OnFailure onFailure;

        public PlaceHolder(CodeBlockBuilder stepBuilder, OnFailure onFailure)
            : base()
        {
            this.onFailure = onFailure;
            // The wrapper copies the parent's block type, condition tree and range, but the
            // failure mode comes from this placeholder.
            this.stepBuilder = new PlaceHolderCodeBlock(stepBuilder, this);
        }

        /// <summary>
        /// Removes the marker from the shared list that the parent block also uses.
        /// </summary>
        public void RemoveSelf()
        {
            stepBuilder.Steps.Remove(this);
        }
        public CodeBlockBuilder StepBuilder
        {
            get { return stepBuilder; }
        }
        public OnFailure OnFailure
        {
            get { return onFailure; }
        }
        class PlaceHolderCodeBlock : CodeBlockBuilder
        {
            private PlaceHolder placeHolder;
            public PlaceHolderCodeBlock(CodeBlockBuilder stepBuilder, PlaceHolder placeHolder)
                : base(stepBuilder.BlockType, stepBuilder.ParentConditionTree, stepBuilder.OnFailure, stepBuilder.CurrentRange)
            {
                this.placeHolder = placeHolder;
                this.OnFailure = placeHolder.OnFailure;
                // Assigning the parent's list, rather than a new one, is what makes steps added
                // here appear in the parent block.
                this.Steps = stepBuilder.Steps;
            }
            public override CodeBlockBuilder AddStep(ScriptAction step)
            {
                AddStep(step, this.OnFailure);
                return this;
            }
            /// <summary>
            /// The index is looked up on every call, so successive steps keep their order. For
            /// example, from [A, P, B], adding X and then Y gives [A, X, Y, P, B].
            /// </summary>
            public override CodeBlockBuilder AddStep(ScriptAction step, OnFailure onFailure)
            {
                step.ContinueOnFailure = ContinuesOnFailure(onFailure);
                int index = Steps.IndexOf(this.placeHolder);
                Steps.Insert(index, step);
                return this;
            }
        }
    }
}
