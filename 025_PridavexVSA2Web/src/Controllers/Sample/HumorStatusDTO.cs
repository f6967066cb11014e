/*
 * Sample grid row whose Name column sets its own header, tooltip and a width of 100; HumorLevel
 * and IsLaughing carry no column hints.
 */
using Pridavex.VSA2.Commons.ExtJSHelpers;
using System;

namespace Pridavex.VSA2.Web.Controllers.Sample
{
    public class HumorStatusDTO
    {
        [Column(
            Header = "NamoBlamo",
            Tooltip = "This is the name, buddy",
            Width=100)]
        public String Name { get; set; }
        public Int32 HumorLevel { get; set; }
        public Boolean IsLaughing { get; set; }
    }
}
