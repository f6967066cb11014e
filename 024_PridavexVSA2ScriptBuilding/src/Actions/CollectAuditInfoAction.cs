namespace Pridavex.VSA2.ScriptBuilding.Actions
{
  /// <summary>
  /// CollectAuditInfoAction
  /// </summary>
  public class CollectAuditInfoAction : AgentProcedureAction
  {
    public override ActionTypeEnum ActionType
    {
      get { return ActionTypeEnum.CollectAuditInfo; } 
    }

    /// <summary>
    /// Parameterless constructor helps simplify deserialization.
    /// </summary>
    public  CollectAuditInfoAction()
    {
    }
  }
}
