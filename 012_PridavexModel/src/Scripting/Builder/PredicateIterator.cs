/*
 * Turns one condition test into its own Script during a build walk. Each ValueBuildIterator makes
 * a script named with the next test letter from the root iterator and gives it the builder's
 * IfTest as its condition. Its branches are later filled either with a single ExecuteScript call
 * to another script or with a list of actions moved in. When the builder's ReverseThenElse is set,
 * every then/else accessor swaps, so "then" means the script's else list. VarFunction sets up a
 * variable comparison for later steps to complete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Pridavex.Model.Scripting.Builder
{
    public class ValueBuildIterator : BuildIterator
    {
        ConditionTest builder;
        private Script script;

        public ValueBuildIterator(String baseName, ConditionTest builder)
            : base(baseName, builder)
        {
            this.builder = builder;

            // The post-increment gives each later iterator under the same root the next letter, so
            // their script names differ.
            this.script = CreateScript("." + RootIterator.TestLetter++);
            this.script.IfCondition = builder.IfTest;
        }

        public ValueBuildIterator(BuildIterator root, ConditionTest builder)
            : base(root, builder)
        {
            this.builder = builder;
            this.script = CreateScript("." + RootIterator.TestLetter++);
            this.script.IfCondition = builder.IfTest;
        }

        public Script MyScript
        {
            get { return script; }
        }

        public override ConditionBuilder Builder
        {
            get
            {
                return builder;
            }
            set
            {
                this.builder = (ConditionTest)value;
            }
        }

        public override BuildStepType MoveNext()
        {
            // A two-step cycle: Start moves to Test, and any other state, Test included, moves to
            // End.
            BuildStep = BuildStep == BuildStepType.Start? BuildStepType.Test: BuildStepType.End;
            return BuildStep;

        }


        

        //this method sets the branch to a call of the given Script
        protected void SetExternalRef (IList<ScriptAction> actions, Script script)
        {
            // Replaces whatever the branch held with one ExecuteScript step that runs the given
            // script, owned by MyScript.
            actions.Clear();
            ExecuteScript executeScript = new ExecuteScript(script);
            executeScript.Script = MyScript;
            actions.Add(executeScript);
        }


        public void SetThenScript(Script s)
        {
            if (builder.ReverseThenElse)
            {
                
                SetExternalRef(MyScript.ElseActions, s );
            }
            else
            {
                SetExternalRef(MyScript.Actions, s );
            }
        }

        public void SetElseScript(Script s)
        {
            if (builder.ReverseThenElse)
            {
                SetExternalRef(MyScript.Actions, s);
            }
            else
            {
                SetExternalRef(MyScript.ElseActions, s);
            }
        }


        //another approach.  set the contents of the target with the same contents as the source
        protected void SetActions(IList<ScriptAction> target, IList<ScriptAction> source)
        {
            // Each action is re-owned by MyScript as it is added, so the source items' Script
            // reference changes as well.
            target.Clear();
            foreach (ScriptAction sa in source)
            {
                sa.Script = MyScript;
                target.Add(sa);
            }
        }

        //returns the then/else container from MyScript
        public IList<ScriptAction> SetThenBlock(IList<ScriptAction> actions)
        {
            // ReverseThenElse swaps the target, and the list returned is the one actually filled,
            // so callers keep adding to the right branch.
            if (builder.ReverseThenElse)
            {
                SetActions(MyScript.ElseActions, actions);
                return MyScript.ElseActions;
            }
            else
            {
                SetActions(MyScript.Actions, actions);
                return MyScript.Actions;
            }
        }

        public IList<ScriptAction> SetElseBlock(IList<ScriptAction> actions)
        {
            if (builder.ReverseThenElse)
            {
                SetActions(MyScript.Actions, actions);
                return MyScript.Actions;
            }
            else
            {
                SetActions(MyScript.ElseActions, actions);
                return MyScript.ElseActions;
            }
        }



        public IList<ScriptAction> GetThenBlock ()
        {
            if (builder.ReverseThenElse)
            {
                return MyScript.ElseActions;                        
            }
            else
            {
                return MyScript.Actions;
            }
        }

        public IList<ScriptAction> GetElseBlock ()
        {
            if (builder.ReverseThenElse)
            {
                return MyScript.Actions;
            }
            else
            {
                return MyScript.ElseActions;
            }
        }

    
    }

    public class VarFunction : ComparableFunction
    {
        public VarFunction(String varName)
        {
            // Starts an Equals comparison on the named variable, with an empty right-hand side for
            // later steps to fill.
            IfCondition = new IfVariable(varName, ScriptIfCondition.ComparatorType.Equals
                                        , ""); //This is the blank space to build on.
            // A constant with an empty name whose value wraps the variable name in '#', e.g.
            // "count" gives "#count#".
            DefinedVariable = new DefineConstant("", "#" + varName + "#");
        }


        public override bool HasLHSShortcut
        {
            get
            {
                return true;
            }
        }
    }
}
