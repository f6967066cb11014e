/*
 * Provides a marker step that holds a position inside a step list so that later steps can be
 * inserted there. The constructor wraps the given builder in a private builder that shares its
 * Steps list. That builder inserts every added step just before this marker, so steps added
 * through StepBuilder keep their order and stay ahead of anything that already follows the marker.
 * RemoveSelf takes the marker out of the shared list.
 */
using System;
using Pridavex.VSA2.ScriptBuilding.Actions;


namespace Pridavex.VSA2.ScriptBuilding.Fluent
{
    public class PlaceHolder : AgentProcedureAction
    {
        private CodeBlockBuilder stepBuilder;
        private OnFailure onFailure;

        public PlaceHolder(CodeBlockBuilder stepBuilder, OnFailure onFailure)
        {
            // This must be assigned before the wrapper is built, because the wrapper's constructor
            // copies placeHolder.OnFailure into its own OnFailure.
            this.onFailure = onFailure;
            this.stepBuilder = new PlaceHolderCodeBlock(stepBuilder, this);
        }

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

        private class PlaceHolderCodeBlock : CodeBlockBuilder
        {
            PlaceHolder placeHolder;
            public PlaceHolderCodeBlock(CodeBlockBuilder stepBuilder, PlaceHolder placeHolder)
                : base(stepBuilder.BlockType, stepBuilder.ParentConditionTree, stepBuilder.OnFailure, stepBuilder.CurrentRange)
            {
                this.placeHolder = placeHolder;
                this.OnFailure = placeHolder.OnFailure;
                // Assigns the outer builder's list itself, so inserts made here show up directly
                // in the outer block's steps.
                Steps = stepBuilder.Steps;
            }

            public override CodeBlockBuilder AddStep(AgentProcedureAction step)
            {
                // Steps added without an explicit failure mode use the OnFailure copied from the
                // placeholder at construction.
                AddStep(step, this.OnFailure);
                return this;
            }

            public override CodeBlockBuilder AddStep(AgentProcedureAction step, OnFailure onFailure)
            {
                step.ContinueOnFailure = ContinuesOnFailure(onFailure);

                // Insert it before the place holder itself
                int pos = Steps.IndexOf(placeHolder);
                Steps.Insert(pos, step);

                return this;
            }

        }

    }
}
