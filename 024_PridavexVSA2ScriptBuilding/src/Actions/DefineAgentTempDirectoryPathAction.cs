/*
 * Describes a variable the agent sets to its temp directory path; only the variable name is
 * stored, and the ToString label stands in for the value the agent supplies.
 */
namespace Pridavex.VSA2.ScriptBuilding.Actions
{
  /// <summary>
  /// DefineAgentTempDirectoryPathAction
  /// </summary>
  public class DefineAgentTempDirectoryPathAction : DefineVariableBaseAction
  {
    public DefineAgentTempDirectoryPathAction()
    {
    }

    public DefineAgentTempDirectoryPathAction(string variableName)
    {
      VariableName = variableName;
    }

    public override VariableTypeEnum VariableType
    {
      get { return VariableTypeEnum.AgentTempDir; }
    }

    public override string ToString()
    {
      return string.Format("Var {0} = [Agent Temp Directory]", VariableName);
    }
  }
}
