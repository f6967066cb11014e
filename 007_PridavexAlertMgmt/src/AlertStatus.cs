/*
 * Names four alert states, the last combining global disable and agent suspension.
 */
namespace Pridavex.AlertMgmt
{
    public enum AlertStatus
    {
    	Enabled,
    	GloballyDisabled,
    	AgentSuspended,
    	DisabledAndSuspended
    } ;
}
