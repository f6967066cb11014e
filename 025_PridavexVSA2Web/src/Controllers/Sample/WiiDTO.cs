/*
 * Sample row type with three plain properties and no column hints.
 */
using System;

namespace Pridavex.VSA2.Web.Controllers.Sample
{
    public class WiiDTO
    {
        public String Name { get; set; }
        public Boolean HasWii { get; set; }
        public Int32 PlayabilityIndex { get; set; }
    }
}
