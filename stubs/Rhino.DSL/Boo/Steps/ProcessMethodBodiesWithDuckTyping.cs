// Stand-in for Boo.Lang.Compiler.Steps (Boo 0.9): the method-body step that other steps are placed before.
namespace Boo.Lang.Compiler.Steps
{
    public class ProcessMethodBodiesWithDuckTyping : ICompilerStep
    {
    }
}
