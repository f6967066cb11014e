
/*
 * Holds an agent GUID, kept as a decimal, paired with a MAC address string.
 */
namespace Pridavex.Monitoring.Service.Synch
{
    public class AgentGuidMacAddressPair
    {
        public decimal AgentGuid { get; set; }
        public string MacAddress { get; set; }
    }
}
