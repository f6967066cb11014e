// Stand-in for Boo.Lang.Compiler (Boo 0.9): one step of a compiler pipeline.
namespace Boo.Lang.Compiler
{
    public interface ICompilerStep
    {
    }
}
