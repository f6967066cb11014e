/*
 * Applies a callback to each item of a collection against one shared CodeBlockBuilder.
 * ForEachItemIn pairs the builder with the collection, and Apply runs the delegate once per item
 * in the collection's enumeration order.
 */
using System.Collections.Generic;

namespace Pridavex.Model.Scripting.Builder
{
    public class TemplateBuilder
    {
        private CodeBlockBuilder sb;

        public TemplateBuilder(CodeBlockBuilder sb)
        {
            this.sb = sb;
        }
        public ForEachBuilder<T> ForEachItemIn<T>(ICollection<T> collection)
        {
            return new ForEachBuilder<T>(sb, collection);
        }
    }

    public class ForEachBuilder<T>
    {
        private CodeBlockBuilder sb;
        private ICollection<T> collection;

        public ForEachBuilder(CodeBlockBuilder sb, ICollection<T> collection)
        {
            this.sb = sb;
            this.collection = collection;
        }

        /// <summary>
        /// Returns the same builder so calls can be chained; an empty collection leaves it
        /// untouched.
        /// </summary>
        public CodeBlockBuilder Apply (ForEachTemplateDelegate method)
        {
            foreach (T iteratedTarget in collection)
            {
                method(sb,iteratedTarget);
            }
            return sb;
        }

        public delegate void ForEachTemplateDelegate(CodeBlockBuilder code,T iteratedTarget);

    }
}
