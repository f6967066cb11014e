/*
 * Sample row type with three plain properties and no column hints.
 */
using System;

namespace Pridavex.VSA2.Web.Controllers.Sample
{
    public class MyView1DTO
    {
        public String Name { get; set; }
        public Int32 FooNumber { get; set; }
        public Boolean IsBar { get; set; }
    }
}
