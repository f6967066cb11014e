/*
 * Carries a device role as JSON under lowercase keys. Approved, proposed and rejected are
 * independent booleans, and nothing here keeps them mutually exclusive.
 */
using Newtonsoft.Json;
using Pridavex.VSA2.Model;

namespace Pridavex.VSA2.Web.Controllers.Node
{
    public class DeviceRoleDTO 
    {
		[JsonProperty("id")]
		public long Id { get; set; }

		[JsonProperty("name")]
        public string Name { get; set; }

		[JsonProperty("approved")]
		public bool Approved { get; set; }

		[JsonProperty("proposed")]
		public bool Proposed { get; set; }

		[JsonProperty("rejected")]
		public bool Rejected { get; set; }

    }
}
