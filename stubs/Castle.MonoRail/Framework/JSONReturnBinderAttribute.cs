// Stand-in for Castle MonoRail 2.x: on an action's return value, writes it to the response as JSON
// (Newtonsoft.Json) instead of rendering a view.
using System;

namespace Castle.MonoRail.Framework
{
    [AttributeUsage(AttributeTargets.ReturnValue)]
    public class JSONReturnBinderAttribute : Attribute
    {
    }
}
