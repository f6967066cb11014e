// Stand-in for the Windows service manager's System.ServiceProcess.ServiceController (no service manager here):
// the named service is taken as running until it is stopped; Stop and Start change its status at once.
namespace System.ServiceProcess
{
    public class ServiceController
    {
        public string MachineName { get; set; }

        public string ServiceName { get; set; }

        public ServiceControllerStatus Status { get; private set; } = ServiceControllerStatus.Running;

        public void Start()
        {
            Status = ServiceControllerStatus.Running;
        }

        public void Stop()
        {
            Status = ServiceControllerStatus.Stopped;
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            if (Status != desiredStatus)
                throw new TimeoutException("Service " + ServiceName + " did not reach " + desiredStatus + " within " + timeout);
        }
    }
}
