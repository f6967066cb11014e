/*
 * Pseudo-localizes text: Translate prefixes "##" and swaps selected Latin letters for accented
 * look-alikes from a map that the constructor builds once and later calls only read.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Pridavex.Commons.Utility.Globalization
{
    ///<summary>
    /// ArtificialLanguage
    ///</summary>
    public class ArtificialLanguage
    {
        /// <summary>
        /// Keyed by one-character strings; letters with no key, such as b, F or m, pass through
        /// unchanged.
        /// </summary>
        private readonly Dictionary<string, string> charMap;

        /// <summary>
        /// Prepended to every result, even for null or empty input.
        /// </summary>
        private static readonly string ARTIFICIAL_LANG_PREFIX = "##";

        ///<summary>
        /// constructor
        ///</summary>
        public ArtificialLanguage()
        {
            charMap = new Dictionary<string, string>();

            charMap.Add("A", "Ą");
            charMap.Add("a", "ą");
            charMap.Add("B", "ß");
            charMap.Add("C", "Ĉ");
            charMap.Add("c", "ĉ");
            charMap.Add("D", "Đ");
            charMap.Add("d", "đ");
            charMap.Add("E", "Ę");
            charMap.Add("e", "ę");
            charMap.Add("G", "Ġ");
            charMap.Add("g", "ġ");
            charMap.Add("H", "Ħ");
            charMap.Add("h", "ħ");
            charMap.Add("I", "Ĩ");
            charMap.Add("i", "ĩ");
            charMap.Add("K", "Ķ");
            charMap.Add("k", "ķ");
            charMap.Add("L", "Ł");
            charMap.Add("l", "ł");
            charMap.Add("N", "Ŋ");
            // Maps to itself, so lowercase n comes out unchanged.
            charMap.Add("n", "n");
            charMap.Add("O", "Ő");
            charMap.Add("o", "ő");
            charMap.Add("R", "Ř");
            charMap.Add("r", "ř");
            charMap.Add("S", "Ş");
            charMap.Add("s", "ş");
            charMap.Add("T", "Ŧ");
            charMap.Add("t", "ŧ");
            charMap.Add("U", "Ů");
            charMap.Add("u", "ů");
            charMap.Add("W", "Ŵ");
            charMap.Add("w", "ŵ");
            charMap.Add("Y", "Ŷ");
            charMap.Add("y", "ŷ");
            charMap.Add("Z", "Ž");
            charMap.Add("z", "ž");
        }

        ///<summary>
        /// Translate
        ///</summary>
        ///<param name="value"></param>
        ///<returns></returns>
        public string Translate(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                // Null or empty input yields just "##".
                return ARTIFICIAL_LANG_PREFIX;
            }

            // Every map value is one char, so the output has as many characters as the input.
            var result = new StringBuilder(value.Length);

            foreach (var c in value)
            {
                // Example: "Cab" becomes "Ĉąb", since C and a are mapped and b is not; the method
                // returns "##Ĉąb".
                if (charMap.ContainsKey(Convert.ToString(c)))
                {
                    result.Append(charMap[Convert.ToString(c)]);
                } else
                {
                    result.Append(c);
                }
            }

            return ARTIFICIAL_LANG_PREFIX + result;
        }

        
    }
}
