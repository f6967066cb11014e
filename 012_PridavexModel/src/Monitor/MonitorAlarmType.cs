/*
 * Monitor alarm modes: a plain alarm (0) or trending (1).
 */
namespace Pridavex.Model.Monitor
{
    public enum MonitorAlarmType
    {
        Alarm = 0,
        Trending = 1,
    }
}
