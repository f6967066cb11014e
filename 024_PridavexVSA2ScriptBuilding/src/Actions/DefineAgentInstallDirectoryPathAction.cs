/*
 * Describes a variable the agent sets to its install directory; the action type comes from the
 * base class and only the variable name is kept.
 */
namespace Pridavex.VSA2.ScriptBuilding.Actions
{
  /// <summary>
  /// DefineAgentInstallDirectoryPathAction
  /// </summary>
  public class DefineAgentInstallDirectoryPathAction : DefineVariableBaseAction
  {
    public DefineAgentInstallDirectoryPathAction()
    {
    }
    
    public DefineAgentInstallDirectoryPathAction(string variableName)
    {
      VariableName = variableName;
    }

    /// <summary>
    /// Fixed for this class; writes reach the base's empty setter and change nothing.
    /// </summary>
    public override VariableTypeEnum VariableType
    {
      get { return VariableTypeEnum.AgentInstallDir; }
    }

    public override string ToString()
    {
      return string.Format("Var {0} = [Agent Install Directory]", VariableName);
    }
  }
}
