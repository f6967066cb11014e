namespace Pridavex.Monitoring.Service.AgentInstallation
{
    /// <summary>
    /// What an agent install package is built from: the agent whose settings it copies ("0" for the defaults),
    /// its partition, the installer's switches and the network access values.
    /// </summary>
    public class PackageParams
    {
        public string DefaultGuid { get; set; }
        public decimal PartitionId { get; set; }
        public string InstallSwitches { get; set; }
        public string XVal { get; set; }
        public string YVal { get; set; }
        public string ZVal { get; set; }
        public string EyVal { get; set; }
    }
}
