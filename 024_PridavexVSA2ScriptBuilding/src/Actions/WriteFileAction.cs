/*
 * Describes writing a file to the agent: the target is Param1 and the source Param2, and a boolean
 * outside the slots chooses between WriteFile and WriteFileWithRelPath.
 */
using System.Xml.Serialization;

namespace Pridavex.VSA2.ScriptBuilding.Actions
{
  /// <summary>
  /// WriteFileAction
  /// </summary>
  public class WriteFileAction : AgentProcedureAction
  {
    bool _RelativeToDir = false;

    /// <summary>
    /// Parameterless constructor helps simplify deserialization.
    /// </summary>
    public WriteFileAction()
    {
    }

    public WriteFileAction(string sourcePath, string targetPath)
    {
      SourcePath = sourcePath;
      TargetPath = targetPath;
    }

    public override ActionTypeEnum ActionType
    {
      // Evaluated on each read, so TargetPathRelative, false by default, decides the code when it
      // is asked for.
      get{ return TargetPathRelative ? ActionTypeEnum.WriteFileWithRelPath : ActionTypeEnum.WriteFile; }
    }

    [XmlAttribute]
    public virtual bool TargetPathRelative
    {
      get{ return _RelativeToDir; }
      set { _RelativeToDir = value; }
    }

    [XmlAttribute]
    public virtual string TargetPath
    {
      // Target comes first here while WriteDirectoryAction puts the source first; keep each slot
      // as it is.
      get { return Param1; }
      set { Param1 = value; }
    }

    [XmlAttribute]
    public virtual string SourcePath
    {
      get { return Param2; }
      set { Param2 = value; }
    }

    public override string ToString()
    {
      return string.Format("Write kserver file '{0}' to client file {1}{2}", SourcePath, TargetPath, ContinueOnFailureString);
    }
  }
}
