using Pridavex.Model;

namespace Pridavex.Web.Controls
{
	/// <summary>
	/// Used by standard usercontrols that want to reflect agent-specific
	/// or agent-system-specific info that generally is scoped by the current
	/// nav context.
	/// </summary>
	public interface IAgentFeature
	{
		Agent Agent { get; }
		string AgentId { get; }
	}
}
