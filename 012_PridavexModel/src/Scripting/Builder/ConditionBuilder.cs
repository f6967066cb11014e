/*
 * Builds a binary tree of And, Or and Value nodes from C# &, |, &&, || and ! expressions over
 * ConditionTest leaves, then turns the tree into chained scripts. Each binary operator creates a
 * new parent node, which collects the implicitly defined variables of both children.
 * GenerateScripts walks the tree depth-first with an explicit stack and wires each leaf's then or
 * else branch to the script of the next leaf to test. It returns the entry script and where the
 * overall then and else steps belong. WriteTree and Print render the tree level by level as text.
 */
using System;
using System.Collections.Generic;

namespace Pridavex.Model.Scripting.Builder
{
    public class ConditionBuilder
    {
        public enum OperatorType
        {
            Not,
            Or,
            And,
            Value
        };
        private OperatorType op;

        private ConditionBuilder parent;
        private ConditionBuilder left;
        private ConditionBuilder right;

        private IList<DefineVariableBase> implicitlyDefinedVars = new List<DefineVariableBase>();

        /// <summary>
        /// When the other child is compound, a Value child is put on the left. For example, (p
        /// &amp; q) &amp; t stores t on the left and (p &amp; q) on the right, so GenerateScripts,
        /// which descends left first, meets the leaf first. Non-null implicit variables of both
        /// operands are copied into this node's list, original left operand first.
        /// </summary>
        public ConditionBuilder(OperatorType op, ConditionBuilder parent, ConditionBuilder left, ConditionBuilder right)
        {
            this.op = op;
            this.parent = parent;

            //putting this transformation here ensures it gets applied with AND & OR
            if (left != null && right != null && right.Op == OperatorType.Value && left.Op != OperatorType.Value)
            {
                this.left = right;
                this.right = left;
            }
            else
            {
                this.left = left;
                this.right = right;
            }

			if (left != null)
			{
				foreach (DefineVariableBase dv in left.ImplicitlyDefinedVars)
					if (dv != null) ImplicitlyDefinedVars.Add(dv);
			}
			if (right != null)
			{
				foreach (DefineVariableBase dv in right.ImplicitlyDefinedVars)
					if (dv != null) ImplicitlyDefinedVars.Add(dv);
			}
        }

        public void Print()
        {
            WriteTree(Console.Out);
            Console.WriteLine("".PadLeft(80, '-'));
            Console.WriteLine();
        }

        /// <summary>
        /// Applies De Morgan's laws by flipping And and Or on this node and every descendant;
        /// ConditionTest leaves override this to toggle their own negation. Any op other than And,
        /// including Not, becomes And.
        /// </summary>
        public virtual void FlipNot()
        {
            Op = (Op == OperatorType.And ? OperatorType.Or : OperatorType.And);

            if (Left != null)
                Left.FlipNot();

            if (Right != null)
                Right.FlipNot();
        }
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
        public IList<DefineVariableBase> ImplicitlyDefinedVars
        {
            get { return implicitlyDefinedVars; }
            set { implicitlyDefinedVars = value; }
        }
        public static ConditionBuilder operator &(ConditionBuilder expr, ConditionBuilder other)
        {
            ConditionBuilder retVal;

			retVal = new ConditionBuilder(OperatorType.And, null, expr, other);
            expr.parent = retVal;
            other.parent = retVal;

            return retVal;
        }
        public static ConditionBuilder operator |(ConditionBuilder expr, ConditionBuilder other)
        {
            ConditionBuilder retVal;

			retVal = new ConditionBuilder(OperatorType.Or, null, expr, other);
            expr.parent = retVal;
            other.parent = retVal;

            return retVal;
        }
        /// <summary>
        /// Negates in place and returns the same node, so the operand itself changes and no Not
        /// node is created.
        /// </summary>
        public static ConditionBuilder operator !(ConditionBuilder expr)
        {
            expr.FlipNot();
            return expr;
        }
        /// <summary>
        /// Both true and false return false. So x &amp;&amp; y always evaluates to x &amp; y and x
        /// || y to x | y, building a full node instead of short-circuiting.
        /// </summary>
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
        /// Converts the tree into linked scripts, one per leaf through ValueBuildIterator. Leaf
        /// iterators register themselves as open then and else exits, and these exits climb the
        /// tree as subtrees finish. And and Or nodes redirect some of the exits into their right
        /// subtree. The exits still open at the root are where the whole condition is true or
        /// false.
        /// </summary>
        public ConditionalBuilderGenerateResults GenerateScripts(string baseName, IList<ScriptAction> ThenSteps, IList<ScriptAction> ElseSteps)
        {
            // Exits waiting for the next leaf visited, whose script becomes their then or else
            // target.
            IList<ValueBuildIterator> ThenRequests = new List<ValueBuildIterator>();
            IList<ValueBuildIterator> ElseRequests = new List<ValueBuildIterator>();
            Stack<BuildIterator> eventStack = new Stack<BuildIterator>();

            BuildIterator builder = (this.Op == OperatorType.Value ? new ValueBuildIterator(baseName, (ConditionTest) this) : new BuildIterator(baseName, this));
            BuildIterator firstBuilder = builder;
            builder.MoveNext();
            while (builder != null)
            {
                switch (builder.Builder.Op)
                {
                    // Resolves the pending exits to this leaf, then opens this leaf's own then and
                    // else exits on its iterator.
                    case OperatorType.Value:
                        ValueBuildIterator valueBuilder = builder as ValueBuildIterator;

                        foreach (ValueBuildIterator request in ThenRequests)
                            request.SetThenScript(valueBuilder.MyScript);
                        foreach (ValueBuildIterator request in ElseRequests)
                            request.SetElseScript(valueBuilder.MyScript);

                        ThenRequests.Clear();
                        ElseRequests.Clear();

                        builder.ThenRequests.Add(valueBuilder);
                        builder.ElseRequests.Add(valueBuilder);
                        break;
                    case OperatorType.And:
                        switch (builder.BuildStep)
                        {
                            case BuildIterator.BuildStepType.GoingLeft:
                                //move left
                                eventStack.Push(builder);
                                builder = builder.GoLeft();
								break;
                            // The left subtree is finished, and its true exits must test the right
                            // subtree next, so they become pending. Its false exits stay on this
                            // node, since a false left side makes the And false.
                            case BuildIterator.BuildStepType.GoingRight:
								foreach (ValueBuildIterator request in builder.ThenRequests)
									ThenRequests.Add(request);
								builder.ThenRequests.Clear();

                                //move right
                                eventStack.Push(builder);
                                builder = builder.GoRight();
								break;
							case BuildIterator.BuildStepType.Done:
								break;
                                    
						}
						break;
                    case OperatorType.Or:
                        switch (builder.BuildStep)
                        {
                            case BuildIterator.BuildStepType.GoingLeft:
                                //move left
                                eventStack.Push(builder);
                                builder = builder.GoLeft();
								break;
                            // Mirrors And: false exits of the left side go on to the right
                            // subtree, and true exits stay, since a true left side makes the Or
                            // true.
                            case BuildIterator.BuildStepType.GoingRight:
								foreach (ValueBuildIterator request in builder.ElseRequests)
                                    ElseRequests.Add(request);
								builder.ElseRequests.Clear();

                                //move right
                                eventStack.Push(builder);
                                builder = builder.GoRight();
								break;
                            case BuildIterator.BuildStepType.Done:
								break;
                                    
                        }
                        break;
                    case OperatorType.Not:
                        //do nothing
                        break;
                }

                // A finished iterator hands its open exits to the parent popped from the stack,
                // which then advances to its next step. When the stack is empty, the root is
                // finished and the loop ends.
                builder.MoveNext();
                if (builder.BuildStep == BuildIterator.BuildStepType.Done)
                {
                    BuildIterator doneBuilder = builder;

                    if (eventStack.Count > 0)
                    {
                        //move one level up the tree
                        builder = eventStack.Pop();

                        //protect the done requests when going back up the tree
                        foreach (ValueBuildIterator request in doneBuilder.ThenRequests)
                            builder.ThenRequests.Add(request);
						foreach (ValueBuildIterator request in doneBuilder.ElseRequests)
							builder.ElseRequests.Add(request);

						builder.MoveNext();
                    }
                    else
                    {
                        builder = null;
                    }
                }
            }

            // set the value builders
            ConditionalBuilderGenerateResults retVal = new ConditionalBuilderGenerateResults();
            // Example for x & y: x's then exit was routed to y, so the root keeps y as its only
            // then exit and reuses y's script and then block. Both x and y remain else exits, so a
            // shared ".Else" script is created and both point to it. This step is skipped when the
            // matching step list is null or empty.
            if (ThenSteps != null && ThenSteps.Count > 0)
            {
                if (firstBuilder.ThenRequests.Count == 1)
                {
                    retVal.ThenScript = firstBuilder.ThenRequests[0].MyScript;
					retVal.ThenBlock = firstBuilder.ThenRequests[0].GetThenBlock();
                }
                else
                {
                    Script thenScript = firstBuilder.CreateScript(".Then");
                    foreach (ValueBuildIterator reqs in firstBuilder.ThenRequests)
                        reqs.SetThenScript(thenScript);
					retVal.ThenBlock = thenScript.Actions;
                    retVal.ThenScript = thenScript;
				}
            }
            if (ElseSteps != null && ElseSteps.Count > 0)
            {
                if (firstBuilder.ElseRequests.Count == 1)
                {
                    retVal.ElseScript = firstBuilder.ElseRequests[0].MyScript;
                    retVal.ElseBlock = firstBuilder.ElseRequests[0].GetElseBlock();
                }
                else
                {
                    Script elseScript = firstBuilder.CreateScript(".Else");
                    foreach (ValueBuildIterator reqs in firstBuilder.ElseRequests)
                        reqs.SetElseScript(elseScript);
                    retVal.ElseScript = elseScript;
					retVal.ElseBlock = elseScript.Actions;
                }
            }

            // The first script collected on the root iterator serves as the entry script.
            retVal.BeginScript = firstBuilder.Scripts[0];
            retVal.Scripts = firstBuilder.Scripts;
			return retVal;
		}

        /// <summary>
        /// Lays the tree out breadth-first: row i is an array of 2^i slots, the children of slot c
        /// go to slots 2c and 2c+1, and each slot gets 80 / 2^i columns with its label padded to
        /// half that width. Value nodes and empty slots add no children, and each row is added only
        /// once. From row 7 on, the integer width is 0, so labels print unpadded.
        /// </summary>
        public void WriteTree(System.IO.TextWriter w)
        {
            IList<ConditionBuilder[]> rows = new List<ConditionBuilder[]>();
            int c;

            rows.Add(new ConditionBuilder[1]);
            rows[0][0] = this;
            for (int i = 0; rows.Count > i; i++)
            {
                c = 0;
                foreach (ConditionBuilder cb in rows[i])
                {
                    int width = 80 / (int)Math.Pow(2, i);
                    string txt = cb == null ? "" : cb.ToShortString();
                    txt = txt.PadLeft(width / 2);
                    txt = txt.PadRight(width);
                    w.Write(txt);

                    if (cb != null && cb.Op != OperatorType.Value)
                    {
                        if (rows.Count - 2 < i)
                            rows.Add(new ConditionBuilder[(int)Math.Pow(2, i + 1)]);

                        rows[i + 1][c * 2] = cb.Left;
                        rows[i + 1][(c * 2) + 1] = cb.Right;
                    }

                    c++;
                }
            }
            w.Flush();
        }
    }
}
