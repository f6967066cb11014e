// Stand-in for the Windows service manager's System.ServiceProcess.TimeoutException (no service manager here):
// what WaitForStatus throws when the service does not reach the status in time.
namespace System.ServiceProcess
{
    public class TimeoutException : SystemException
    {
        public TimeoutException(string message) : base(message)
        {
        }
    }
}
