namespace Pridavex.Monitoring.Service.AgentInstallation
{
    public class NetworkAccess
    {
        public string XVal { get; set; }
        public string YVal { get; set; }
        public string ZVal { get; set; }
        public string EyVal { get; set; }
    }
}
