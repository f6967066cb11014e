// Stand-in for Boo.Lang.Parser (Boo 0.9): the parsing step; this stand-in holds no Boo parser.
using System;
using System.IO;
using Boo.Lang.Compiler;

namespace Boo.Lang.Parser
{
    public class BooParsingStep : ICompilerStep
    {
        protected virtual void ParseModule(string inputName, TextReader reader, ParserErrorHandler errorHandler)
        {
            throw new NotSupportedException("The Boo compiler is not part of this build; " + inputName + " cannot be parsed.");
        }
    }
}
