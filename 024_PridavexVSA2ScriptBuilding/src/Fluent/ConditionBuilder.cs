using System;
using System.Collections.Generic;
using Pridavex.VSA2.ScriptBuilding;
using System.IO;
using Pridavex.VSA2.ScriptBuilding.Actions;
using Pridavex.VSA2.ScriptBuilding.Fluent;
using Pridavex.VSA2.ScriptBuilding.IfConditions;


namespace Pridavex.VSA2.ScriptBuilding.Fluent 
{
    public class ConditionBuilder
    {

        
        private OperatorType op;
        private ConditionBuilder parent;
        private ConditionBuilder left;
        private ConditionBuilder right;
        private IList<DefineVariableBaseAction> implicitlyDefinedVars = new List<DefineVariableBaseAction>();


        public ConditionBuilder( OperatorType op, ConditionBuilder parent, ConditionBuilder left, ConditionBuilder right)
        {
            this.op = op;
            this.parent = parent;
            //if Right expr is constant, put it on the right so we can 
            //switch the edits like CheckIsRelative to CheckEquals 
            //for constant function building
            if (left != null && right != null && right.Op == OperatorType.Value && left.Op != OperatorType.Value)
            {
                this.left = right; this.right = left;
            }
            else
            {
                this.left = left; this.right = right;
            }

            if (left != null)
            {
                foreach (DefineVariableBaseAction v in left.ImplicitlyDefinedVars)
                    if (v != null)
                        ImplicitlyDefinedVars.Add(v);
            }

            if (right != null)
            {
                foreach (DefineVariableBaseAction v in right.ImplicitlyDefinedVars)
                    if (v != null)
                        ImplicitlyDefinedVars.Add(v);
            }

        }

        public void Print()
        {
            WriteTree(Console.Out);
            Console.WriteLine("".PadLeft(80, '-'));
            Console.WriteLine();
        }

        public virtual void FlipNot()
        {
            Op = Op == OperatorType.And ? OperatorType.Or : OperatorType.And;

            if (Left != null)
                Left.FlipNot();

            if (Right != null)
                Right.FlipNot();
        }

        #region Visual Builder generation
        public ConditionBuilder Left
        {
            get { return left; }
        }

        public ConditionBuilder Right
        {
            get { return right; }
        }

        public virtual OperatorType Op
        {
            get { return op; }
            set { op = value; }
        }

        public IList<DefineVariableBaseAction> ImplicitlyDefinedVars
        {
            get { return implicitlyDefinedVars; }
            set { implicitlyDefinedVars = value; }
        }

        public static ConditionBuilder operator &(ConditionBuilder expr, ConditionBuilder other)
        {

            ConditionBuilder parent = new ConditionBuilder(OperatorType.And, null, expr, other);
            expr.parent = parent; other.parent = parent;
            return parent;
        }

        public static ConditionBuilder operator |(ConditionBuilder expr, ConditionBuilder other)
        {
            ConditionBuilder parent = new ConditionBuilder(OperatorType.Or, null, expr, other);
            expr.parent = parent; other.parent = parent;
            return parent;
        }

        public static ConditionBuilder operator !(ConditionBuilder expr)
        {
            expr.FlipNot();
            return expr;
        }

        public static bool operator true(ConditionBuilder exp)
        {
            return false;
        }

        public static bool operator false(ConditionBuilder exp)
        {
            return false;
        }

        public override string ToString()
        {
            return Op.ToString() + " (" + left.ToString() + (right != null ? ", " + right.ToString() : "") + ")";
        }

        public virtual string ToShortString()
        {
            return Op.ToString();
        }

        /// <summary>
        /// Generate a procedure which executes an "if" based on the current condition being true.
        /// 
        /// The "Then" script must be created first, followed by the "Else" script.  This insures that any
        /// OR operations that come after do not conflict.
        /// </summary>
        /// <param name="baseName">Base name for resulting scripts.  Program will append each script step in the iteration for a prefix.</param>
        /// <param name="ThenSteps">Body of the "Then" clause</param>
        /// <param name="ElseSteps">Body of the "Else" clause.  Pass in null if there is none.</param>
        /// <returns>The generated scripts: the "Begin" script, the "Then" script and block,
        /// and the "Else" script and block.  If no Else step is generated, the "Else" script will be null.</returns>
        public ConditionalBuilderGenerateResults GenerateScripts(string baseName, IList<AgentProcedureAction> ThenSteps, IList<AgentProcedureAction> ElseSteps)
        {
            IList<ValueBuildIterator> newThens = new List<ValueBuildIterator>();
            IList<ValueBuildIterator> newElse = new List<ValueBuildIterator>();
            Stack<BuildIterator> stack = new Stack<BuildIterator>();
            
            BuildIterator current = Op == OperatorType.Value ? new ValueBuildIterator(baseName, (ConditionTest)this) : new BuildIterator(baseName, this);

            BuildIterator master = current;
            current.MoveNext();

            while (current != null)
            {
                switch (current.Builder.Op)
                {
                    case OperatorType.Value:
                        ValueBuildIterator goTo = current as ValueBuildIterator;

                        //Put the body of the "Then" and "Else" clauses on the newly completed step
                        foreach (ValueBuildIterator v in newThens)
                            v.SetThenScript(goTo.MyAgentProcedure);

                        foreach (ValueBuildIterator v in newElse)
                            v.SetElseScript(goTo.MyAgentProcedure);

                        newThens.Clear();
                        newElse.Clear();

                        //ValueBuildIterator always links to the begin block
                        current.ThenRequests.Add(goTo);
                        current.ElseRequests.Add(goTo);
                        break;

                    case OperatorType.And:
                        switch (current.BuildStep)
                        {
                            //otherwise, build the left side first
                            case BuildIterator.BuildStepType.GoingLeft:
                                stack.Push(current);
                                current = current.GoLeft();
                                break;

                            //build the right side after the left
                            case BuildIterator.BuildStepType.GoingRight:
                                foreach (ValueBuildIterator i in current.ThenRequests)
                                    newThens.Add(i);
                                current.ThenRequests.Clear();

                                stack.Push(current);
                                current = current.GoRight();
                                break;
                        }

                        break;


                    //Mostly the same as And with semantics around "else" instead of "and"
                    case OperatorType.Or:
                        switch (current.BuildStep)
                        {
                            case BuildIterator.BuildStepType.GoingLeft:
                                stack.Push(current);
                                current = current.GoLeft();
                                break;

                            case BuildIterator.BuildStepType.GoingRight:
                                foreach (ValueBuildIterator i in current.ElseRequests)
                                    newElse.Add(i);
                                current.ElseRequests.Clear();

                                stack.Push(current);
                                current = current.GoRight();
                                break;
                        }

                        break;

                    //strip the NOT by setting argument reversal in the previous step.  When iterator hits terminal,
                    //the terminal will adjust accordingly
                    case OperatorType.Not:

                        break;
                }

                current.MoveNext();

                //iterator is on the current step, not on leaving the step.
                //Hence if Done, we need to ascend up the tree
                if (current.BuildStep == BuildIterator.BuildStepType.Done)
                {
                    BuildIterator done = current;
                    //if stack empty means we have hit the top of the build tree
                    if (stack.Count > 0)
                    {
                        current = stack.Pop();
                        foreach (ValueBuildIterator i in done.ThenRequests)
                            current.ThenRequests.Add(i);

                        foreach (ValueBuildIterator i in done.ElseRequests)
                            current.ElseRequests.Add(i);

                        current.MoveNext();
                    }
                    else
                        current = null;
                }
            }

            ConditionalBuilderGenerateResults results = new ConditionalBuilderGenerateResults();
            

            if (ThenSteps != null && ThenSteps.Count > 0)
            {
                if (master.ThenRequests.Count == 1)
                {
                    results.ThenAgentProcedure = master.ThenRequests[0].MyAgentProcedure;
                    results.ThenBlock = master.ThenRequests[0].GetThenBlock();
                }
                else
                {
                    //otherwise, create additional step with the Then actions and link it to all "Then" clauses of all leaf steps.
                    AgentProcedure ThenScript = master.CreateScript(".Then");
                    foreach (ValueBuildIterator v in master.ThenRequests)
                        v.SetThenScript(ThenScript);

                    results.ThenBlock = ThenScript.Actions;
                    results.ThenAgentProcedure = ThenScript;
                }
            }

            if (ElseSteps != null && ElseSteps.Count > 0)
            {
                if (master.ElseRequests.Count == 1)
                {
                    results.ElseAgentProcedure = master.ElseRequests[0].MyAgentProcedure;
                    results.ElseBlock = master.ElseRequests[0].GetElseBlock();
                }
                else
                {
                    //otherwise, create additional step with the "Else" actions and link it to all "Else" clauses of all leaf steps.
                    AgentProcedure ElseScript = master.CreateScript(".Else");
                    foreach (ValueBuildIterator v in master.ElseRequests)
                        v.SetElseScript(ElseScript);

                    results.ElseAgentProcedure = ElseScript;
                    results.ElseBlock = ElseScript.Actions;
                }
            }

            results.BeginAgentProcedure = master.Scripts[0];
            results.Scripts = master.Scripts;
            return results;
        }

        #endregion

        #region Print Tree

        /// <summary>
        /// Prints the tree to an 80 character width text window
        /// </summary>
        /// <param name="w">Text writer to output too</param>
        public void WriteTree(TextWriter w)
        {
            IList<ConditionBuilder[]> nodeRows = new List<ConditionBuilder[]>();
            int level = 0;

            //Initial node with at level 0
            nodeRows.Add(new ConditionBuilder[(int)Math.Pow(2, level)]);
            nodeRows[0][0] = this;

            //Build out the rows.  Binary tree invariants hold that each node will have two children
            //and each row will have 2^level nodes
            while (nodeRows.Count > level)
            {
                int i = 0;

                foreach (ConditionBuilder c in nodeRows[level])
                {
                    //(80 / 2^level)

                    int maxCharWidth = 80 / (int)Math.Pow(2, level);

                    string nodeString = c == null ? "" : c.ToShortString();
                    nodeString = nodeString.PadLeft(maxCharWidth / 2);
                    nodeString = nodeString.PadRight(maxCharWidth);

                    w.Write(nodeString);

                    if (c != null && c.Op != OperatorType.Value)
                    {
                        //create a new row on demand to save memory
                        if (nodeRows.Count - 2 < level)
                            nodeRows.Add(new ConditionBuilder[(int)Math.Pow(2, level + 1)]);

                        nodeRows[level + 1][i * 2] = c.Left;
                        nodeRows[level + 1][i * 2 + 1] = c.Right;

                    }

                    i++;

                }

                level++;
            }

            w.Flush();
        }
        #endregion










        public enum OperatorType { Not, Or, And, Value };





    }



    public class ConditionTest : ConditionBuilder
    {
        private AgentProcedureIfCondition ifTest;

        public override void FlipNot()
        {
            @not = !Not;
            reverseThenElse = @not;
        }

        private bool @not = false;
        private bool reverseThenElse = false;


        public ConditionTest(AgentProcedureIfCondition ifTest)
            : base(OperatorType.Value, null, null, null)
        {
            this.IfTest = ifTest;
        }


        public ConditionTest(AgentProcedureIfCondition ifTest, DefineVariableBaseAction lhsImplicit, DefineVariableBaseAction rhsImplicit)
            : this(ifTest)
        {
            if (lhsImplicit != null)
                ImplicitlyDefinedVars.Add(lhsImplicit);

            if (rhsImplicit != null)
                ImplicitlyDefinedVars.Add(rhsImplicit);
        }


        public override OperatorType Op
        {
            get { return OperatorType.Value; }
            set { }
        }

        public bool Not
        {
            get { return @not; }
        }

        public AgentProcedureIfCondition IfTest
        {
            get { return ifTest; }
            set { ifTest = value; }
        }

        public bool ReverseThenElse
        {
            get { return reverseThenElse; }
        }



        public override string ToShortString()
        {
            return ToString();
        }

        public override string ToString()
        {
            return Not ? "NOT (" + IfTest.ToString() + ")" : IfTest.ToString();
        }

    }    
}
