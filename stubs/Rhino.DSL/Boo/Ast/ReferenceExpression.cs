// Stand-in for Boo.Lang.Compiler.Ast (Boo 0.9): a name in the script.
namespace Boo.Lang.Compiler.Ast
{
    public class ReferenceExpression : Expression
    {
        public ReferenceExpression(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }
}
