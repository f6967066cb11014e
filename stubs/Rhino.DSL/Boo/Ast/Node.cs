// Stand-in for Boo.Lang.Compiler.Ast (Boo 0.9): the root of the syntax tree types.
namespace Boo.Lang.Compiler.Ast
{
    public abstract class Node
    {
    }
}
