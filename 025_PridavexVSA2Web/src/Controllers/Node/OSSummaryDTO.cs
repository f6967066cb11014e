/*
 * Shapes one node's summary for JSON clients, using an explicit camelCase key for each property.
 * Host details are plain strings, and interface, filesystem, memory, processor, service and role
 * details are arrays of nested DTOs.
 */
using System;
using Newtonsoft.Json;
using Pridavex.VSA2.Model;
using Pridavex.VSA2.Web.Modules;

namespace Pridavex.VSA2.Web.Controllers.Node
{
    public class OSSummaryDTO 
    {
		[JsonProperty("id")]
		public long Id { get; set; }

		[JsonProperty("isCollector")]
		public bool IsCollector { get; set; }

		[JsonProperty("name")]
        public string Name { get; set; }

		[JsonProperty("currentUser")]
        public string CurrentUser { get; set; }

		[JsonProperty("os")]
        public string OS { get; set; }

		[JsonProperty("cpu")]
        public string CPU { get; set; }

		[JsonProperty("disk")]
        public string Disk { get; set; }

		[JsonProperty("ram")]
        public string RAM { get; set; }

		[JsonProperty("network")]
        public string Network { get; set; }

		/// <summary>
		/// None of the array properties is initialised here, so each serializes as null rather than
		/// an empty array until a caller assigns it.
		/// </summary>
		[JsonProperty("interfaces")]
        public InterfaceDTO[] Interfaces { get; set; }

		[JsonProperty("filesystems")]
        public FileSystemDTO[] FileSystems { get; set; }

		[JsonProperty("memory")]
        public MemoryDTO[] Memory { get; set; }

		[JsonProperty("processors")]
        public ProcessorDTO[] Processors { get; set; }

		[JsonProperty("ipservices")]
        public IpServiceDTO[] IpServices { get; set; }

		[JsonProperty("services")]
        public ServiceDTO[] Services { get; set; }

		[JsonProperty("locationAddress")]
        public String LocationAddress { get; set; }

		[JsonProperty("targetType")]
        public String TargetType { get; set; }

		[JsonProperty("filteredRange")]
        public String FilteredRange { get; set; }

		[JsonProperty("snmp")]
        public bool Snmp { get; set; }

		[JsonProperty("ip")]
        public string Ip { get; set; }

        /// <summary>
        /// LocalDateTimeConverter decides how this timestamp is written, and the nullable type lets
        /// a summary be sent without a detection time.
        /// </summary>
        [JsonConverter(typeof(LocalDateTimeConverter))]
		[JsonProperty("lastDetected")]
        public DateTime? LastDetected { get; set; }

		[JsonProperty("roles")]
        public DeviceRoleDTO[] Roles { get; set; }

    }
}
