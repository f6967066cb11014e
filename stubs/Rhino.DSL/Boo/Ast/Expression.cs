// Stand-in for Boo.Lang.Compiler.Ast (Boo 0.9): an expression node.
namespace Boo.Lang.Compiler.Ast
{
    public abstract class Expression : Node
    {
    }
}
