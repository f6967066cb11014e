// Stand-in for Boo.Lang.Compiler.IO (Boo 0.9): a compiler input held in a string.
using System.IO;

namespace Boo.Lang.Compiler.IO
{
    public class StringInput : ICompilerInput
    {
        private readonly string contents;

        public StringInput(string name, string contents)
        {
            Name = name;
            this.contents = contents;
        }

        public string Name { get; private set; }

        public TextReader Open()
        {
            return new StringReader(contents);
        }
    }
}
