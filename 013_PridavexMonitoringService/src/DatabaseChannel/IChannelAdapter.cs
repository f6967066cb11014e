/*
 * Contract with one operation that republishes pending messages, with no input and no result.
 */
namespace Pridavex.Monitoring.Service.DatabaseChannel
{
    public interface IChannelAdapter
    {
        void RepublishAllPendingMessages();
    }
}
