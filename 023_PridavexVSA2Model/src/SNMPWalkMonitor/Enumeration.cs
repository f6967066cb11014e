namespace SNMPWalkMonitor
{
    public static class Enumeration
    {
        /// <summary>
        /// Operational status values as SNMP reports them (ifOperStatus: 1 up, 2 down).
        /// </summary>
        public static class OperationalStatus
        {
            public const int DeviceInactive = 2;
        }
    }
}
