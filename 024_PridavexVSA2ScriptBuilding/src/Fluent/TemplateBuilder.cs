/*
 * Repeats a template once per collection item. ForEachItemIn captures the block and the
 * collection. Apply calls the delegate with that same block and each item in enumeration order,
 * then returns the block.
 */
using System.Collections.Generic;
using Pridavex.VSA2.ScriptBuilding.Actions;


namespace Pridavex.VSA2.ScriptBuilding.Fluent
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
        public delegate void ForEachTemplateDelegate(CodeBlockBuilder code, T iteratedTarget);

        private CodeBlockBuilder sb;
        private ICollection<T> collection;

        public ForEachBuilder(CodeBlockBuilder sb, ICollection<T> collection)
        {
            this.sb = sb;
            this.collection = collection;
        }

        public CodeBlockBuilder Apply(ForEachTemplateDelegate method)
        {
            // An empty collection never calls the delegate, and the block comes back untouched.
            foreach (T target in collection)
            {
                method(sb, target);
            }
            return sb;
        }
    }

}
