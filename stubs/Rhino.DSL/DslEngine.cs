// Stand-in for Rhino.DSL: the engine a DSL base type is registered with; subclasses shape the Boo pipeline.
using Boo.Lang.Compiler;

namespace Rhino.DSL
{
    public abstract class DslEngine
    {
        protected virtual void CustomizeCompiler(BooCompiler compiler, CompilerPipeline pipeline, string[] urls)
        {
        }
    }
}
