/*
 * Describes a variable the agent reads from a registry value; the registry path goes in Param2 and
 * the variable name in Param3 through the base class.
 */
namespace Pridavex.VSA2.ScriptBuilding.Actions
{
  /// <summary>
  /// DefineRegistryValueAction
  /// </summary>
  public class DefineRegistryValueAction : DefineVariableBaseAction
  {
    public DefineRegistryValueAction()
    {

    }

    public DefineRegistryValueAction(string variableName, string regKey)
    {
      VariableName = variableName;
      RegKey = regKey;
    }

    public override VariableTypeEnum VariableType
    {
      get { return VariableTypeEnum.RegistryValue; }
    }

    /// <summary>
    /// Shares Param2 with DefineConstantAction.Value, so here the slot holds a registry path.
    /// </summary>
    public virtual string RegKey
    {
      get { return Param2; }
      set { Param2 = value; }
    }

    public override string ToString()
    {
      return string.Format("Var {0} = '[registry value at '{1}']", VariableName, RegKey);
    }
  }
}
