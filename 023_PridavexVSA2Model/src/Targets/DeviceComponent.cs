namespace Pridavex.VSA2.Model.Targets
{
    /// <summary>
    /// A monitored part of a device (interface, cpu, disk, memory) and the target its graphs are read from.
    /// </summary>
    public class DeviceComponent
    {
        public virtual long Id { get; set; }
        public virtual NetworkedDevice Device { get; set; }
        public virtual string Type { get; set; }
        public virtual string Target { get; set; }
    }
}
