/*
 * Holds an action type and three raw parameter strings exactly as passed, with no typed properties
 * over them and no ToString override of its own.
 */
using System.Xml.Serialization;

namespace Pridavex.VSA2.ScriptBuilding.Actions
{
  /// <summary>
  /// UndefinedAction
  /// </summary>
  public class UndefinedAction : AgentProcedureAction
  {
    /// <summary>
    /// Parameterless constructor helps simplify deserialization.
    /// </summary>
    public UndefinedAction() : base()
    {
    }

    public UndefinedAction(ActionTypeEnum actionType, string param1, string param2, string param3) : this ()
    {
      ActionType = actionType;
      Param1 = param1;
      Param2 = param2;
      Param3 = param3;
    }
  }
}
