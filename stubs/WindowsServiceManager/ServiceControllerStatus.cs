// Stand-in for the Windows service manager's System.ServiceProcess.ServiceControllerStatus (no service manager here).
namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4
    }
}
