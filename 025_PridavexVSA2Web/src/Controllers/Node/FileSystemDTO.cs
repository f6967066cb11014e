using Newtonsoft.Json;

namespace Pridavex.VSA2.Web.Controllers.Node
{
    public class FileSystemDTO
    {
		[JsonProperty("id")]
		public long Id { get; set; }

		[JsonProperty("name")]
        public string Name { get; set; }
    }
}
