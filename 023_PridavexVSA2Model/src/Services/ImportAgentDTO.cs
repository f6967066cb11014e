namespace Pridavex.VSA2.Model.Services
{
    /// <summary>
    /// An agent of the VSA as the synch queries read it, with the device it already matches (if any).
    /// </summary>
    public class ImportAgentDTO
    {
        public decimal Id { get; set; }
        public decimal PartitionId { get; set; }
        public long MatchingDeviceId { get; set; }
        public decimal MatchingDevicePartition { get; set; }
        public string Name { get; set; }
        public string IpAddress { get; set; }
        public string SubnetMask { get; set; }
        public string MacAddress { get; set; }
        public string OsType { get; set; }
    }
}
