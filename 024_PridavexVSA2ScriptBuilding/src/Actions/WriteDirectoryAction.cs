/*
 * Describes copying a directory to a client directory, with the source in Param1 and the target in
 * Param2, the reverse of WriteFileAction's slot order.
 */
using System.Xml.Serialization;

namespace Pridavex.VSA2.ScriptBuilding.Actions
{
  /// <summary>
  /// WriteDirectoryAction
  /// </summary>
  public class WriteDirectoryAction : AgentProcedureAction
  {
    public WriteDirectoryAction()
    {
    }

    public WriteDirectoryAction(string sourcePath, string targetPath)
    {
      SourcePath = sourcePath;
      TargetPath = targetPath;
    }

    public override ActionTypeEnum ActionType
    {
      get { return ActionTypeEnum.WriteDirectory; }
    }

    [XmlAttribute]
    public virtual string SourcePath
    {
      get { return Param1; }
      set { Param1 = value; }
    }

    [XmlAttribute]
    public virtual string TargetPath
    {
      get { return Param2; }
      set { Param2 = value; }
    }

    public override string ToString()
    {
      return string.Format("Write kserver directory '{0}' to client directory {1}{2}", SourcePath, TargetPath, ContinueOnFailureString);
    }

    public override AgentProcedureAction UpdateParametersFrom(AgentProcedureAction otherAction)
    {
      // otherAction must be a WriteDirectoryAction; otherwise other is null and the next line
      // throws. Returns this so the call can be chained.
      WriteDirectoryAction other = otherAction as WriteDirectoryAction;
      SourcePath = other.SourcePath;
      TargetPath = other.TargetPath;
      return this;
    }
  }
}
