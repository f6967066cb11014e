using System.Xml.Serialization;

namespace Pridavex.VSA2.ScriptBuilding.Actions
{
  /// <summary>
  /// Defines and interrupts an agent procedure, pausing for a configurable number of seconds
  /// </summary>
  public class PauseAction : AgentProcedureAction
  {
    private float _SecondsDuration;

    /// <summary>
    /// Parameterless constructor helps simplify deserialization.
    /// </summary>
    public PauseAction()
    { 
    }

    public PauseAction(int duration) 
    {
      _SecondsDuration = duration; 
    }

    public PauseAction(float duration)
    {
      _SecondsDuration = duration; 
    }

    public override ActionTypeEnum ActionType
    {
      get { return ActionTypeEnum.PauseScript; }
    }

    public virtual float SecondsDuration
    {
      get { return _SecondsDuration; }
      set { _SecondsDuration = value; }
    }

    public override string ToString()
    {
      return string.Format("PauseAction for {0} seconds", SecondsDuration );
    }
  }
}
