// Stand-in for Boo.Lang.Parser (Boo 0.9): told of each error found while parsing.
using System;

namespace Boo.Lang.Parser
{
    public delegate void ParserErrorHandler(Exception error);
}
