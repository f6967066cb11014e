// Stand-in for Rhino.DSL: the step that makes a script a subclass of a base type, its body the named method.
using System;
using Boo.Lang.Compiler;

namespace Rhino.DSL
{
    public class ImplicitBaseClassCompilerStep : ICompilerStep
    {
        private readonly Type baseClass;
        private readonly string methodName;
        private readonly string[] namespaces;

        public ImplicitBaseClassCompilerStep(Type baseClass, string methodName, params string[] namespaces)
        {
            this.baseClass = baseClass;
            this.methodName = methodName;
            this.namespaces = namespaces;
        }
    }
}
