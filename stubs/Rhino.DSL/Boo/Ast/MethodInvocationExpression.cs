// Stand-in for Boo.Lang.Compiler.Ast (Boo 0.9): a call of a target with arguments.
using System.Collections.Generic;

namespace Boo.Lang.Compiler.Ast
{
    public class MethodInvocationExpression : Expression
    {
        public MethodInvocationExpression(Expression target, params Expression[] arguments)
        {
            Target = target;
            Arguments = new System.Collections.Generic.List<Expression>(arguments);
        }

        public Expression Target { get; private set; }

        public IList<Expression> Arguments { get; private set; }
    }
}
