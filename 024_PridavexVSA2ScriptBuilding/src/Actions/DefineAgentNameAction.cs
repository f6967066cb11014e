/*
 * Describes a variable the agent sets to its full name, shown in ToString as machine and group;
 * only the variable name is stored, in Param3.
 */
namespace Pridavex.VSA2.ScriptBuilding.Actions
{
  /// <summary>
  /// DefineAgentNameAction
  /// </summary>
  public class DefineAgentNameAction : DefineVariableBaseAction
  {
    public DefineAgentNameAction()
    {
    }

    public DefineAgentNameAction(string variableName)
    {
      VariableName = variableName;
    }

    public override VariableTypeEnum VariableType
    {
      get { return VariableTypeEnum.AgentFullName; }
    }

    public override string ToString()
    {
      return string.Format("Var {0} = [Agent Machine.Group]", VariableName);
    }
  }
}
