namespace Pridavex.VSA2.Model.Targets
{
    public class DeviceIpService
    {
        public virtual long Id { get; set; }
        public virtual NetworkedDevice Device { get; set; }
        public virtual int Port { get; set; }
        public virtual string Name { get; set; }
        public virtual string Detail { get; set; }
        public virtual string Method { get; set; }
        public virtual string Status { get; set; }
        public virtual int Accuracy { get; set; }
        public virtual string Version { get; set; }
    }
}
