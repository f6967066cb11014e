/*
 * Describes deleting a file or directory on the agent; the path sits in Param1, and a boolean kept
 * outside the parameter slots picks which action type code is reported.
 */
using System.Xml.Serialization;

namespace Pridavex.VSA2.ScriptBuilding.Actions
{
  /// <summary>
  /// DeleteFileAction
  /// </summary>
  public class DeleteFileAction : AgentProcedureAction
  {
    bool _RelativeToDir = false;

    /// <summary>
    /// Parameterless constructor helps simplify deserialization.
    /// </summary>
    public DeleteFileAction()
    {
    }

    public DeleteFileAction(string targetPath)
    {
      TargetPath = targetPath;
    }

    /// <summary>
    /// Computed on every read, so setting TargetPathRelative after construction changes the code:
    /// true gives DeleteFileOrDirWithRelPath, false (the default) DeleteFileOrDir.
    /// </summary>
    public override ActionTypeEnum ActionType
    {
      get { return TargetPathRelative ? ActionTypeEnum.DeleteFileOrDirWithRelPath : ActionTypeEnum.DeleteFileOrDir; }
    }

    [XmlAttribute]
    public virtual bool TargetPathRelative
    {
      get { return _RelativeToDir; }
      set { _RelativeToDir = value; }
    }

    [XmlAttribute]
    public virtual string TargetPath
    {
      get { return Param1; }
      set { Param1 = value; }
    }

    public override string ToString()
    {
      return string.Format("Delete file '{0}' {1}", TargetPath, ContinueOnFailureString);
    }
  }
}
