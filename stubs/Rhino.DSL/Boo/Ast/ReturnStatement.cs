// Stand-in for Boo.Lang.Compiler.Ast (Boo 0.9): returns the value of an expression.
namespace Boo.Lang.Compiler.Ast
{
    public class ReturnStatement : Statement
    {
        public ReturnStatement(Expression expression)
        {
            Expression = expression;
        }

        public Expression Expression { get; private set; }
    }
}
