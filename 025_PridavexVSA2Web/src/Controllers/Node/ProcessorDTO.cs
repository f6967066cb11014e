/*
 * Describes one processor for JSON clients, with its graphs as nested GraphDTO entries; Graphs
 * stays null unless assigned.
 */
using Newtonsoft.Json;

namespace Pridavex.VSA2.Web.Controllers.Node
{
    public class ProcessorDTO  
    {
		[JsonProperty("id")]
		public long Id { get; set; }

		[JsonProperty("name")]
        public string Name { get; set; }

		[JsonProperty("cpu")]
        public string CPU { get; set; }

		[JsonProperty("graphs")]
        public GraphDTO[] Graphs { get; set; }

		[JsonProperty("target")]
        public string Target { get; set; }

    }
}
