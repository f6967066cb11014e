/*
 * Configures the Boo compiler for role scripts. Each script becomes a RolesDsl subclass whose body
 * is Prepare, and the source text is rewritten before parsing so certain words read as method
 * calls. Underscore names then become PascalCase before method bodies are processed.
 */
namespace Pridavex.VSA2.AppServices.Dsl
{
    using Boo.Lang.Compiler;
    using Boo.Lang.Compiler.Ast;
    using Boo.Lang.Compiler.IO;
    using Boo.Lang.Compiler.Steps;
    using Boo.Lang.Parser;

    using Castle.MicroKernel;

    using Pridavex.VSA2.AppServices.Dsl;
    using Pridavex.VSA2.Commons.IoCHelpers;

    using Rhino.DSL;

    using Environment = System.Environment;

    public class RolesDslEngine : DslEngine
    {
        protected override void CustomizeCompiler(BooCompiler compiler, CompilerPipeline pipeline, string[] urls)
        {
            pipeline.Insert(1, new ImplicitBaseClassCompilerStep(typeof(RolesDsl), "Prepare", new[] { "Pridavex.VSA2.AppServices.Dsl" }));
            pipeline.Replace(typeof(BooParsingStep), new SomeMethodsAsOperatorsCompilerStep());
            pipeline.InsertBefore(typeof(ProcessMethodBodiesWithDuckTyping), new AllLowerCaseNamingConventionToPascalCaseCompilerStep());
        }
    }

    public class SomeMethodsAsOperatorsCompilerStep : BooParsingStep
    {
        #region Methods

        protected override void ParseModule(string inputName, System.IO.TextReader reader, ParserErrorHandler errorHandler)
        {
            var source = reader.ReadToEnd();
            // Example: `name contains "x"` becomes `name.contains "x"`, which the naming step
            // later turns into `Contains`. Only occurrences preceded by a space change.
            var prepared = source.Replace(" contains", ".contains").Replace(" starts_with", ".starts_with").Replace(" ends_with", ".ends_with").Replace(" contains", ".contains");

            var preparedReader = new System.IO.StringReader(prepared);
            base.ParseModule(inputName, preparedReader, errorHandler);
        }

        #endregion
    }
}
