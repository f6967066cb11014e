// Stand-in for Boo.Lang.Compiler (Boo 0.9): a named source text handed to the compiler.
using System.IO;

namespace Boo.Lang.Compiler
{
    public interface ICompilerInput
    {
        string Name { get; }

        TextReader Open();
    }
}
