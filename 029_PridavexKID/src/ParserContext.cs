/*
 * Forward-only cursor over filter text for the expression parser; each method reads the character
 * at the current index or advances it, and none moves backward.
 */
using System;

namespace Pridavex.KID {
    internal delegate bool ParserTest(char c);

    internal class ParserContext {
        private int index;
        private string text;

        public ParserContext(string text) {
            this.index = 0;
            this.text = text;
        }

        public bool IsEOF {
            get {
                return index == text.Length;
            }
        }

        public void CheckEOF() {
            if (index == text.Length) {
                throw new ParseException("Premature end of string encounter");
            }
        }
        public void SkipWhitespace() {
            while (index < text.Length) {
                if (Char.IsWhiteSpace(text[index])) {
                    index++;
                } else {
                    break;
                }
            }
        }
        public bool IsChar(char c) {
            return index < text.Length && text[index] == c;
        }
        public bool IsChar(ParserTest test) {
            return index < text.Length && test(text[index]);
        }
        /// <summary>
        /// The first character is consumed without running the test, so callers check it
        /// beforehand; e.g. ParseToken(Char.IsLetterOrDigit) on Customer = x returns Customer and
        /// stops at the space. At the end of the text it returns an empty string.
        /// </summary>
        public string ParseToken(ParserTest test) {
            int start = index;
            do {
                if (index >= text.Length) {
                    break;
                }
            } while (++index < text.Length && test(text[index]));
            return text.Substring(start, index - start);
        }
        /// <summary>
        /// Returns whether a character remains after advancing; at the end it stays put and returns
        /// false.
        /// </summary>
        public bool NextChar() {
            if (index == text.Length) {
                return false;
            }
            return ++index < text.Length;
        }
    }
}
