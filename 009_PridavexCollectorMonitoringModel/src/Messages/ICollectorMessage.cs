/*
 * Declares the agent-id contract for collector messages and an enumeration of scan and poll
 * sources.
 */
namespace Pridavex.Collector.Monitoring.Model.Messages
{
    public interface ICollectorMessage
    {
        decimal AgentId { get; set; }
    }
    public enum InfoSource
    {
        NMapPing,
        NMapDeepScan,
        MRTGScan,
        MRTGPoll,
    }
}
