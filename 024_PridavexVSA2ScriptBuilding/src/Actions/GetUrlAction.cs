/*
 * Describes fetching a URL to a file on the agent, with the URL in Param1, the target path in
 * Param2 and a mode string in Param3.
 */
using System.Xml.Serialization;

namespace Pridavex.VSA2.ScriptBuilding.Actions
{
  /// <summary>
  /// GetUrlAction
  /// </summary>
  public class GetUrlAction : AgentProcedureAction
  {
    /// <summary>
    /// Parameterless constructor helps simplify deserialization.
    /// </summary>
    public GetUrlAction()
    {
    }

    public GetUrlAction(string sourceUrl, string targetPath)
    {
      Param1 = sourceUrl;
      Param2 = targetPath;
      Param3 = "3";
    }

    public GetUrlAction(string sourceUrl, string targetPath, bool asynchronous)
    {
      Param1 = sourceUrl;
      Param2 = targetPath;
      // Asynchronous gives "2", otherwise "3", the same value the two-argument constructor sets;
      // the parameterless constructor does not assign Param3.
      Param3 = asynchronous ? "2" : "3";
    }

    public override ActionTypeEnum ActionType
    {
      get { return ActionTypeEnum.GetURL; }
    }

    [XmlAttribute]
    public virtual string Url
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
      return string.Format("Http Get Page '{0}' and write to client file {1}", Url, TargetPath);
    }
  }
}
