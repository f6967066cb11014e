// Stand-in for Boo.Lang.Compiler.Ast (Boo 0.9): a list of statements.
using System.Collections.Generic;

namespace Boo.Lang.Compiler.Ast
{
    public class Block : Statement
    {
        private readonly System.Collections.Generic.List<Statement> statements = new System.Collections.Generic.List<Statement>();

        public IList<Statement> Statements
        {
            get { return statements; }
        }

        public void Add(Statement statement)
        {
            statements.Add(statement);
        }
    }
}
