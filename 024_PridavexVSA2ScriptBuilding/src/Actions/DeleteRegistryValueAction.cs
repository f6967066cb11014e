/*
 * Describes removing one registry value on the agent, with the registry path held in Param1 and no
 * other parameters set by this class.
 */
using System.Xml.Serialization;

namespace Pridavex.VSA2.ScriptBuilding.Actions
{
  /// <summary>
  /// DeleteRegistryValueAction
  /// </summary>
  public class DeleteRegistryValueAction : AgentProcedureAction
  {
    /// <summary>
    /// Parameterless constructor helps simplify deserialization.
    /// </summary>
    public DeleteRegistryValueAction()
    {
    }

    public DeleteRegistryValueAction(string regKey) : this()
    {
      RegKey = regKey;
    }

    public override ActionTypeEnum ActionType
    {
      get { return ActionTypeEnum.DeleteRegistryValue; }
    }

    public virtual string RegKey
    {
      get { return Param1; }
      set { Param1 = value; }
    }

    /// <summary>
    /// Unlike several sibling actions, no continue-on-failure text is appended here.
    /// </summary>
    public override string ToString()
    {
      return string.Format("Delete Registry value '{0}'", RegKey);
    }
  }
}
