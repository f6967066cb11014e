/*
 * Holds what ConditionBuilder.GenerateScripts produces: the entry script, the scripts and action
 * lists where the then and else steps go, and every generated script. GenerateScripts sets
 * BeginScript and Scripts; the then and else members stay null when their step list is null or
 * empty.
 */
using System.Collections.Generic;

namespace Pridavex.Model.Scripting.Builder
{
    public class ConditionalBuilderGenerateResults
    {
        private Script beginScript;
        private Script thenScript;
        private Script elseScript;
        private IList<ScriptAction> thenBlock;
        private IList<ScriptAction> elseBlock;
        private IList<Script> scripts;

        public Script BeginScript
        {
			get { return beginScript; }
			set { beginScript = value; }
		}
		public Script ThenScript
		{
			get { return thenScript; }
			set { thenScript = value; }
		}
		public Script ElseScript
		{
			get { return elseScript; }
			set { elseScript = value; }
		}
		public IList<ScriptAction> ThenBlock
		{
			get { return thenBlock; }
            set { thenBlock = value; }
        }
        public IList<ScriptAction> ElseBlock
        {
            get { return elseBlock; }
            set { elseBlock = value; }
        }
        public IList<Script> Scripts
        {
            get { return scripts; }
            set { scripts = value; }
        }
    }
}
