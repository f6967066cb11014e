// Stand-in for Boo.Lang.Compiler (Boo 0.9): the compiler a DSL engine is handed; it compiles nothing here.
namespace Boo.Lang.Compiler
{
    public class BooCompiler
    {
    }
}
