namespace Pridavex.Monitoring.Service.AgentInstallation
{
    /// <summary>
    /// The agent settings an install package carries (its configuration file's values).
    /// </summary>
    public class CopySettingForAgentGuid
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string AgentPassword { get; set; }
        public string PrimaryKServer { get; set; }
        public int KServerPort { get; set; }
        public string SecondaryKServer { get; set; }
        public int SecondaryKServerPort { get; set; }
        public int KServerRevisit { get; set; }
        public int ServerConnectionTimeout { get; set; }
        public int ServerReadTimeout { get; set; }
        public int KServerFastRevisit { get; set; }
        public int StatisticPeriod { get; set; }
        public int ActivePridavexFirewall { get; set; }
        public string UserWebServer { get; set; }
        public int FirewallLog { get; set; }
        public int NetStatsLog { get; set; }
        public int ConfigLog { get; set; }
        public int ErrorLog { get; set; }
        public string UrlMenuName { get; set; }
        public string EnableMenuItems { get; set; }
        public string NotifyUser { get; set; }
        public string NetProtect { get; set; }
        public string NtApplicationLog { get; set; }
        public string NtSecurityLog { get; set; }
        public string NtSystemLog { get; set; }
        public string NtAppEventAlert { get; set; }
        public string NtSecEventAlert { get; set; }
        public string NtSysEventAlert { get; set; }
        public int ExecTaskTimeout { get; set; }
        public string WebServerName { get; set; }
        public int ForceNet { get; set; }
        public int EventLogCacheTime { get; set; }
        public int TaskKeepAliveTime { get; set; }
        public string EvtLogOverflowTime { get; set; }
        public string EvtLogOverflowCount { get; set; }
        public string XVal { get; set; }
        public string YVal { get; set; }
        public string ZVal { get; set; }
        public string EyVal { get; set; }
    }
}
