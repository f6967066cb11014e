// Stand-in for Castle MonoRail 2.x: on a controller or action, puts a TransformFilter over the response output.
using System;

namespace Castle.MonoRail.Framework
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
    public class TransformFilterAttribute : Attribute
    {
        public TransformFilterAttribute(Type transformFilterType)
        {
            if (!typeof(TransformFilter).IsAssignableFrom(transformFilterType))
                throw new ArgumentException(transformFilterType + " is not a TransformFilter", "transformFilterType");
            TransformFilterType = transformFilterType;
        }

        public Type TransformFilterType { get; private set; }
    }
}
