/*
 * The root block of a subroutine, and the point where its steps become scripts. It is a
 * CodeBlockBuilder whose RootSub is itself, so nested blocks reach its id, range and BuildRoot
 * through the RootSub they copy from their parent. Generate asks the BuildRoot for a script, fills
 * its actions through GenerateChainedSubscripts, and returns that script followed by any
 * subscripts.
 */
using System;
using System.Collections.Generic;
using log4net;
using Pridavex.Model.Scripting;
using Pridavex.Model.Scripting.Builder;


namespace Pridavex.Model.Scripting.Builder
{
    /// <summary>
    /// An individual subroutine in a script. This is the actual generator of actions.
    /// </summary>
    public class Subroutine : CodeBlockBuilder
    {
        private int id;
        private string name;
        private string callbackPage;
        private Callback callback;
        private Range range;
        private BuildRoot _BuildRoot;
        private Script _Script;

        public static Range ReserveRange(int min, int max)
        {
            return new Range(min, max);
        }

        public string NeedVars()
        {
            return null;
        }

        /// <summary>
        /// The base block starts with error trapping on, no parent and a null CurrentRange; the
        /// reserved range is kept separately in range.
        /// </summary>
        public Subroutine(BuildRoot r, int id, string name, Callback callback, string callbackPage, Range useRange) : base(BlockType.Sub, null, OnFailure.Error, null)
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
        /// Ends the RootSub chain, since nested builders copy this value from their parent.
        /// </summary>
        protected internal override Subroutine RootSub
        {
            get { return this; }
        }

        protected class WrappedStep
        {
            private CodeBlockBuilder codeBlockBuilder;
            private ScriptAction step;

            public WrappedStep(CodeBlockBuilder codeBlockBuilder, ScriptAction step)
            {
                this.codeBlockBuilder = codeBlockBuilder;
                this.step = step;
            }

            public CodeBlockBuilder CodeBlockBuilder
            {
                get { return codeBlockBuilder; }
            }

            public ScriptAction Step
            {
                get { return step; }
            }
        }


        protected IList<WrappedStep> Convert(CodeBlockBuilder b)
        {
            IList<WrappedStep> steps = new List<WrappedStep>();
            foreach (ScriptAction n  in b.Steps)
            {
                steps.Add(new WrappedStep(b, n));
            }
            return steps;
        }

        /// <summary>
        /// The enumerator walks a list built at call time, so steps added afterwards are not seen.
        /// </summary>
        protected IEnumerator<WrappedStep> GetPointer(CodeBlockBuilder b)
        {
            return Convert(b).GetEnumerator();
        }

        public IList<Script> Generate()
        {
            var s = BuildRoot.CreateScript(Id, Name, ReservedRange, this.Callback, callbackPage);

            IList<Script> scripts = new List<Script>();
            scripts.Add(s);
            // The subroutine name is the root of the subscript paths, as in "Main/If_1".
            GenerateChainedSubscripts(RootSub.Name, scripts, s, s.Actions);
            // When the body is a single conditional, its target script takes the main script's id,
            // name and callback pages and is registered under the same range and callback.
            if (Steps.Count == 1 && Steps[0] is ConditionalStatement)
            {
                Script target = ((ConditionalStatement) Steps[0]).TargetScript;
                target.Id = s.Id;
                target.Name = s.Name;
                target.ScriptCallbackPages = s.ScriptCallbackPages;
               
                BuildRoot.RegisterScript(target, ReservedRange, this.Callback);
            }
            // The main script is always first in the returned list.
            return scripts;
        }
    }
}
