// Stand-in for Castle MonoRail 2.x: on an action parameter, reads the request value named EntryPath (the
// parameter's name when not given) as JSON into the parameter's type.
using System;

namespace Castle.MonoRail.Framework
{
    [AttributeUsage(AttributeTargets.Parameter)]
    public class JSONBinderAttribute : Attribute
    {
        public JSONBinderAttribute()
        {
        }

        public JSONBinderAttribute(string entryPath)
        {
            EntryPath = entryPath;
        }

        public string EntryPath { get; private set; }
    }
}
