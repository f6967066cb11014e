namespace Pridavex.VSA2.ScriptBuilding.Actions
{
  /// <summary>
  /// UseCredentialsAction
  /// </summary>
  public class UseCredentialsAction : AgentProcedureAction
  {
    public override ActionTypeEnum ActionType
    {
      get { return ActionTypeEnum.UserCredential; }
    }

    /// <summary>
    /// Parameterless constructor helps simplify deserialization.
    /// </summary>
    public UseCredentialsAction()
    {
    }
  }
}
