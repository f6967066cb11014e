/*
 * Converts a string collection to one semicolon-joined string and back into a new collection of a
 * requested type. ToCollection splits on ';' or ',', so ToDelimitedString output can be fed back
 * in, and it drops empty entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using Iesi.Collections.Generic;

namespace Pridavex.Utilities.Conversion
{
    public static class Konvert
    {
        /// <summary>
        /// Adds ';' after each item, then cuts the last one, so ["a","b"] gives "a;b" and an empty
        /// collection gives "".
        /// </summary>
        public static string ToDelimitedString(ICollection<string> list)
        {
            StringBuilder result = new StringBuilder();

            foreach (var item in list)
            {
                result.Append(item);
                result.Append(";");
            }

            if (result.Length > 0)
            {
                result.Remove(result.Length - 1, 1);
            }

            return result.ToString();
        }

        public static ICollection<string> ToCollection(string delimited, Type target)
        {
            if (!typeof(ICollection<string>).IsAssignableFrom(target))
            {
                throw new Exception(
                    string.Format("Can only convert collection properties of type ICollection<string> and target type {0} is not of type ICollection<string>", target));
            }

            // Only the whole string is trimmed, so "a, b" yields "a" and " b".
            char[] delimiters = { ';', ',' };
            ICollection<string> result = delimited.Trim().Split(delimiters);
            ICollection<string> concrete = null;

            if (target.IsInterface)
            {
                // A set is the only interface handled, as a sorted set; classes need a
                // parameterless constructor.
                if (typeof(Iesi.Collections.Generic.ISet<string>).IsAssignableFrom(target))
                {
                    concrete = new Iesi.Collections.Generic.SortedSet<string>();
                }
                else
                {
                    throw new Exception(
                        string.Format("Don't know how to create concrete instance of collection interface {0}", target.Name));
                }
            }
            else
            {
                concrete = Activator.CreateInstance(target) as ICollection<string>;
            }

            foreach (var item in result)
            {
                concrete.Add(item);
            }

            // Loops because a list can keep several empty pieces ("a;;;b" leaves two) and Remove
            // drops one per call.
            while (concrete.Contains(""))
            {
                concrete.Remove("");
            }

            return concrete;
        }
    }
}
