/*
 * Sample grid row with column hints: Age gets a 200-wide column with its own header and tooltip,
 * Id is hidden, and the other properties carry no hints.
 */
using System;
using Pridavex.VSA2.Commons.ExtJSHelpers;

namespace Pridavex.VSA2.Web.Controllers.Sample
{
    public class AgeHealthDTO
    {
        public String Name { get; set; }

        [Column(Width=200, Header="@{Person's Age}", Tooltip="That guy or gal's age")]
        public Int32 Age { get; set; }

        public Int32 HealthLevel { get; set; }
        public String Allergies { get; set; }

        [Column(Hidden=true)]
        public Int64 Id { get; set; }
    }
}
