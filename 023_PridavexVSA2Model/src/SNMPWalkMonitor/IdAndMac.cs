namespace SNMPWalkMonitor
{
    public class IdAndMac
    {
        public long Id { get; set; }
        public string Mac { get; set; }
    }
}
