namespace Pridavex.VSA2.Model.Profiles
{
    public class NMapScanProfile : Profile
    {
        public virtual bool EnableAggressive { get; set; }
        public virtual bool EnableSNMPWalk { get; set; }
        public virtual bool EnablePortScan { get; set; }
        public virtual bool EnableFastPortScan { get; set; }
        public virtual bool EnableOSScan { get; set; }
        public virtual bool EnableIPv6 { get; set; }
        public virtual string SNMPCommunity { get; set; }
    }
}
