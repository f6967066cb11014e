/*
 * Error raised by the filter expression parser when the text breaks its grammar.
 */
using System;

namespace Pridavex.KID {
    public class ParseException : Exception {
        public ParseException(string text) : base(text) {
        }
    }
}
