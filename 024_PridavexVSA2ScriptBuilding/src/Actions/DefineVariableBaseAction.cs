using System.Xml.Serialization;

namespace Pridavex.VSA2.ScriptBuilding.Actions
{
  /// <summary>
  /// Base class for defining variables at agent runtime.
  /// </summary>
	[XmlInclude(typeof(DefineAgentNameAction))]
  [XmlInclude(typeof(DefineRegistryValueAction))]
  [XmlInclude(typeof(DefineAgentTempDirectoryPathAction))]
  [XmlInclude(typeof(DefineConstantAction))]
  public abstract class DefineVariableBaseAction : AgentProcedureAction
  {
    /// <summary>
    /// Variable types defined by agent. 
    /// </summary>
    public enum VariableTypeEnum
    {
      RegistryValue, FileContent, Constant, 
      AgentInstallDir, AgentInstallDrive, UserTempDir, 
      AgentFullName, FileVersionNumber, FileSize, FileLastModifiedDate, AgentTempDir
    }

    public virtual VariableTypeEnum VariableType
    {
      get { return VariableTypeEnum.Constant; }
      set {}
    }

    public override ActionTypeEnum ActionType
    {
      get { return ActionTypeEnum.GetVariable; }
    }

    [XmlAttribute]
    public virtual string VariableName
    {
      get { return Param3; }
      set { Param3 = value; }
    }

    /// <summary>
    /// Constructor protected for use only as base class.
    /// </summary>
    protected DefineVariableBaseAction()
    {
    }


  }
}
