// Stand-in for Boo.Lang.Compiler.Ast (Boo 0.9): a block used as a value (a closure).
namespace Boo.Lang.Compiler.Ast
{
    public class BlockExpression : Expression
    {
        private readonly Block body = new Block();

        public Block Body
        {
            get { return body; }
        }
    }
}
