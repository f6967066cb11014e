/*
 * Describes running a shell command on the agent; the command is Param1, and Param2 is computed
 * from the run-as flag, with "1" for System and "0" for User.
 */
using System;
using System.Xml.Serialization;

namespace Pridavex.VSA2.ScriptBuilding.Actions
{
  /// <summary>
  /// ExecuteShellCommandAction
  /// </summary>
  public class ExecuteShellCommandAction : AgentProcedureAction
  {
    private bool _ExecuteAsUser = false;

    /// <summary>
    /// Parameterless constructor helps simplify deserialization.
    /// </summary>
    public ExecuteShellCommandAction()
    {
    }

    public ExecuteShellCommandAction(string cmd, RunAs runas) : this()
    {
      Command = cmd;
      ExecuteAsUser = runas == RunAs.User;
    }

    public ExecuteShellCommandAction(string cmd) : this( cmd, RunAs.System)
    {
    }

    public override ActionTypeEnum ActionType
    {
      get{ return ActionTypeEnum.ExecuteShellCommand; }
    }

    public virtual string Command
    {
      get{ return Param1; }
      set{ Param1 = value; }
    }

    public virtual bool ExecuteAsUser
    {
      get{ return _ExecuteAsUser; }
      set{ _ExecuteAsUser = value;}
    }

    protected override string Param2
    {
      get{ return Convert.ToInt32(!ExecuteAsUser).ToString(); }
      set
      { 
        if (value != null)
        {
          // Any number other than zero, such as "1" or "2", selects System; null leaves the flag
          // unchanged.
          ExecuteAsUser = (Convert.ToInt32(value) == 0);
        }
      }
    }

    public override string ToString()
    {
      return string.Format("Execute Shell Command '{0}' as {1} {2}", Command, ExecuteAsUser ? "User" : "System", ContinueOnFailureString);
    }

    public override AgentProcedureAction UpdateParametersFrom(AgentProcedureAction otherAction)
    {
      // otherAction must be an ExecuteShellCommandAction, otherwise the cast yields null and
      // reading its properties throws.
      ExecuteShellCommandAction other = otherAction as ExecuteShellCommandAction;
      Command = other.Command;
      // Copying the encoded string carries the run-as flag across through the Param2 setter.
      Param2 = other.Param2;
      return this;
    }
  }
}
