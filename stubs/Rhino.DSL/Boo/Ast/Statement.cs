// Stand-in for Boo.Lang.Compiler.Ast (Boo 0.9): a statement node.
namespace Boo.Lang.Compiler.Ast
{
    public abstract class Statement : Node
    {
    }
}
