namespace Pridavex.Monitoring.Service.AgentInstallation
{
    public class ServerInfo
    {
        public string ServerIp { get; set; }
        public int ListenPort { get; set; }
    }
}
