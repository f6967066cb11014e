/*
 * Orders Parameter objects by Name, ignoring case, for use with Sort.
 */
using System.Collections.Generic;

namespace Pridavex.AlertMgmt
{
    public class ParameterNameComparer : IComparer<Parameter>
    {
        public int Compare(Parameter x, Parameter y)
        {
            return string.Compare(x.Name, y.Name, true);
        }
    }
}
