/*
 * Describes scheduling another agent procedure on a given agent after a delay in minutes. Target,
 * procedure and delay live in fields of their own rather than in the Param slots, and
 * UpdateParametersFrom copies all three from another action of this type.
 */
namespace Pridavex.VSA2.ScriptBuilding.Actions
{
  /// <summary>
  /// ScheduleScriptAction
  /// </summary>
  public class ScheduleScriptAction : AgentProcedureAction
  {
    private float delay;
    private decimal targetAgentId;
    private AgentProcedure targetAgentProcedure;

    /// <summary>
    /// Parameterless constructor helps simplify deserialization.
    /// </summary>
    public ScheduleScriptAction() : base()
    {
    }

    public ScheduleScriptAction(decimal agentId, AgentProcedure agentProcedure, int minutesDelay) : this ()
    {
      targetAgentId = agentId;
      targetAgentProcedure = agentProcedure;
      // The whole-minute argument widens to float; the two-argument constructor passes 0.
      delay = minutesDelay;
    }

    public ScheduleScriptAction(decimal agentId, AgentProcedure agentProcedure) : this (agentId, agentProcedure, 0)
    {
    }

    public override ActionTypeEnum ActionType
    {
      get { return ActionTypeEnum.ScheduleScript; }
    }

    public virtual AgentProcedure TargetAgentProcedure
    {
      get { return targetAgentProcedure; }
      set { targetAgentProcedure = value; }
    }

    public virtual decimal TargetAgentId
    {
      get { return targetAgentId; }
      set { targetAgentId = value; }
    }

    public virtual float Delay
    {
      get { return delay; }
      set { delay = value; }
    }

    public override string ToString()
    {
      // A delay of 0 prints "immediately", any other reads "after N minute(s)";
      // TargetAgentProcedure must be set or reading Name throws.
      return string.Format("Schedule script '{0}' {1} on agent '{2}'", TargetAgentProcedure.Name, (Delay == 0 ? "immediately" : string.Format("after {0} minute(s)", Delay)), TargetAgentId);
    }

    public override AgentProcedureAction UpdateParametersFrom(AgentProcedureAction otherAction)
    {
      // otherAction must be a ScheduleScriptAction, or each cast gives null and the first read
      // throws.
      TargetAgentId = (otherAction as ScheduleScriptAction).TargetAgentId;
      TargetAgentProcedure = (otherAction as ScheduleScriptAction).TargetAgentProcedure;
      Delay = (otherAction as ScheduleScriptAction).Delay;
      return this;
    }
  }
}
