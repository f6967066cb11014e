/*
 * Describes writing a registry value on the agent: path in Param1, value text in Param2, and the
 * value type stored by enum name in Param3.
 */
namespace Pridavex.VSA2.ScriptBuilding.Actions
{
  public class SetRegistryValueAction : AgentProcedureAction
  {
    public enum ValueTypeEnum { REG_SZ, REG_DWORD };

    /// <summary>
    /// Parameterless constructor helps simplify deserialization.
    /// </summary>
    public SetRegistryValueAction()
    {
    }

    public SetRegistryValueAction(string regKey, string value, ValueTypeEnum valueType) : this ()
    {
      RegKey = regKey;
      Value = value;
      ValueType = valueType;
    }

    /// <summary>
    /// Numbers are stored as their decimal text with REG_DWORD, e.g. 42 becomes "42".
    /// </summary>
    public SetRegistryValueAction(string regKey, int value) :this( regKey, value.ToString(), ValueTypeEnum.REG_DWORD )
    {
    }

    public SetRegistryValueAction(string regKey, string value) : this (regKey, value, ValueTypeEnum.REG_SZ)
    {
    }

    public override ActionTypeEnum ActionType
    {
      get { return ActionTypeEnum.SetRegistryValue; }
    }

    public virtual string RegKey
    {
      get { return Param1; }
      set { Param1 = value; }
    }

    public virtual string Value
    {
      get { return Param2; }
      set { Param2 = value; }
    }

    public virtual ValueTypeEnum ValueType
    {
      get
      { 
        // Reads the name back from Param3; null or any unrecognised text falls back to REG_SZ.
        switch(Param3)
        {
          case "REG_SZ":
            return ValueTypeEnum.REG_SZ;
          case "REG_DWORD":
            return ValueTypeEnum.REG_DWORD;
          default:
            return ValueTypeEnum.REG_SZ;
        }
      }
      // Enum ToString gives "REG_SZ" or "REG_DWORD", the exact cases the getter recognises.
      set { Param3 = value.ToString(); }
    }

    public override string ToString()
    {
      return string.Format("Set Registry value '{0}' = '{1}' of type '{2}'", RegKey, Value, ValueType);
    }
  }
}
