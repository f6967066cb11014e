/*
 * Monitor kinds numbered from 1. No member is zero, so default(MonitorType) matches no name.
 */
namespace Pridavex.Model.Monitor
{
    public enum MonitorType
    {
        Counter = 1,
        Service = 2,
        Process = 3,
        Snmp = 4,
        Alerts = 5,
        TELSAVIA = 6,
    }
}
