/*
 * Rewrites Boo reference names during compilation: for each name the base step passes on, except
 * `when`, the name is split on underscores and every piece gets an upper-case first letter. A
 * script's snake_case identifiers then resolve to PascalCase .NET members, and the lower-case
 * `when` meta method keeps its name.
 */
namespace Pridavex.VSA2.AppServices.Dsl
{
    using System;
    using System.Linq;
    using System.Text;

    using Boo.Lang.Compiler;
    using Boo.Lang.Compiler.Ast;
    using Boo.Lang.Compiler.Steps;

    using Pridavex.VSA2.ScriptBuilding;

    using Rhino.DSL;

    public class AllLowerCaseNamingConventionToPascalCaseCompilerStep : UnderscoreNamingConventionsToPascalCaseCompilerStep
    {
        #region Methods

        protected override bool ShouldTransformNodeName(ReferenceExpression node)
        {
            return node.Name != "when";
        }

        protected override void TransformNodeName(ReferenceExpression node)
        {
            var split = node.Name.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
            var builder = new StringBuilder();
            foreach (var part in split)
            {
                // Example: `has_open_port` splits into has/open/port and becomes `HasOpenPort`.
                // Empty pieces from doubled or edge underscores are dropped, so part[0] always
                // exists.
                builder.Append(char.ToUpperInvariant(part[0])).Append(part.Substring(1));
            }

            node.Name = builder.ToString();
        }

        #endregion
    }
}
