// Stand-in for Boo.Lang.Compiler (Boo 0.9): the ordered steps of a compile, placed by index or by step type.
using System;
using System.Collections.Generic;

namespace Boo.Lang.Compiler
{
    public class CompilerPipeline
    {
        private readonly System.Collections.Generic.List<ICompilerStep> steps = new System.Collections.Generic.List<ICompilerStep>();

        public CompilerPipeline Insert(int index, ICompilerStep step)
        {
            steps.Insert(index, step);
            return this;
        }

        public CompilerPipeline InsertBefore(Type stepType, ICompilerStep step)
        {
            return Insert(IndexOf(stepType), step);
        }

        public CompilerPipeline Replace(Type stepType, ICompilerStep step)
        {
            steps[IndexOf(stepType)] = step;
            return this;
        }

        private int IndexOf(Type stepType)
        {
            var index = steps.FindIndex(s => s.GetType() == stepType);
            if (index < 0)
                throw new ArgumentException("No step of type " + stepType + " in the pipeline.", "stepType");
            return index;
        }
    }
}
