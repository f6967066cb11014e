/*
 * Describes a variable holding a literal string: the name lives in Param3 through the base class
 * and the literal in Param2.
 */
namespace Pridavex.VSA2.ScriptBuilding.Actions
{
  /// <summary>
  /// DefineConstantAction
  /// </summary>
  public class DefineConstantAction : DefineVariableBaseAction
  {
    public DefineConstantAction()
    {

    }

    public DefineConstantAction(string variableName, string value)
    {
      VariableName = variableName;
      Value = value;
    }

    public override VariableTypeEnum VariableType
    {
      get { return VariableTypeEnum.Constant; }
    }

    /// <summary>
    /// ExecuteSqlCommandAction derives from this class and keeps its marked SQL text in this same
    /// slot.
    /// </summary>
    public virtual string Value
    {
      get{ return Param2; }
      set { Param2 = value; }
    }

    public override string ToString()
    {
      return string.Format("Var {0} = '{1}'", VariableName, Value);
    }
  }
}
