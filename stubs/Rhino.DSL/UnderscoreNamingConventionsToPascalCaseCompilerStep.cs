// Stand-in for Rhino.DSL: the step that renames script names written with underscores to PascalCase.
using System;
using System.Text;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;

namespace Rhino.DSL
{
    public class UnderscoreNamingConventionsToPascalCaseCompilerStep : ICompilerStep
    {
        protected virtual bool ShouldTransformNodeName(ReferenceExpression node)
        {
            return node.Name.Contains("_");
        }

        protected virtual void TransformNodeName(ReferenceExpression node)
        {
            var builder = new StringBuilder();
            foreach (var part in node.Name.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries))
                builder.Append(char.ToUpperInvariant(part[0])).Append(part.Substring(1));
            node.Name = builder.ToString();
        }
    }
}
