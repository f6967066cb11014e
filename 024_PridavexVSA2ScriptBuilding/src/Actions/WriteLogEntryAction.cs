using System.Xml.Serialization;

namespace Pridavex.VSA2.ScriptBuilding.Actions
{
  /// <summary>
  /// Manages the data defining a sclript log entry action.
  /// </summary>
  public class WriteLogEntryAction : AgentProcedureAction
  {
    /// <summary>
    /// Parameterless constructor helps simplify deserialization.
    /// </summary>
    public WriteLogEntryAction()
    {
    }

    public WriteLogEntryAction(string entry)
    {
      Param1 = entry;
    }

    public override ActionTypeEnum ActionType
    {
      get { return ActionTypeEnum.WriteScriptLogEntry; }
    }

    public virtual string Message
    {
      get{ return Param1; }
      set{ Param1 = value; }
    }

    public override string ToString()
    {
      return string.Format("Write log entry '{0}'", Message);
    }
  }
}
