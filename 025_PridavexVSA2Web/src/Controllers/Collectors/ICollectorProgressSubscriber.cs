/*
 * Declares a hook that subscribes to collector progress for one agent, given as a decimal
 * agentguid.
 */
namespace Pridavex.VSA2.Web.Controllers.Collectors
{
    public interface ICollectorProgressSubscriber
    {
        void Subscribe(decimal agentguid);
    }
}
