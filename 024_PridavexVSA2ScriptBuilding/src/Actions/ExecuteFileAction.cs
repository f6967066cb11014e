/*
 * Describes running an executable on the agent, with its path and arguments in Param1 and Param2
 * and the user and wait flags packed into a computed Param3. Constructors take RunAs and Continue
 * values and turn them into the two flags.
 */
using System;

namespace Pridavex.VSA2.ScriptBuilding.Actions
{
  public class ExecuteFileAction : AgentProcedureAction
  {
    private bool _ExecuteAsUser = false;
    private bool _WaitForCompletion = true;

    /// <summary>
    /// Parameterless constructor helps simplify deserialization.
    /// </summary>
    public ExecuteFileAction()
    {
    }

    public ExecuteFileAction(string fileName, string arguments, RunAs runAs, Continue cont)
    {
      ExecutableFile = fileName;
      Arguments = arguments;
      ExecuteAsUser = runAs == RunAs.User;
      WaitForCompletion = cont == Continue.WhenFinished;
    }

    /// <summary>
    /// Defaults to running as System and continuing only when the program finishes.
    /// </summary>
    public ExecuteFileAction(string fileName, string arguments) : this (fileName, arguments, RunAs.System, Continue.WhenFinished)
    {
    }

    public override ActionTypeEnum ActionType
    {
      get{ return ActionTypeEnum.ExecuteFile; }
    }

    public virtual string ExecutableFile
    {
      get{ return Param1; }
      set{ Param1 = value; }
    }

    public virtual string Arguments
    {
      get{ return Param2; }
      set{ Param2 = value; }
    }

    public virtual bool ExecuteAsUser
    {
      get{ return _ExecuteAsUser; }
      set { _ExecuteAsUser = value; }
    }

    public virtual bool WaitForCompletion
    {
      get{ return _WaitForCompletion; }
      set{ _WaitForCompletion = value; }
    }

    protected override string Param3
    {
      // Twice 1 for System plus 1 for waiting: System and wait yields "3", User and continue
      // immediately yields "0".
      get{ return Convert.ToString(Convert.ToByte(!ExecuteAsUser)*2 + Convert.ToByte(WaitForCompletion)); }
      set
      { 
        // A null value leaves both flags as they are, so the defaults System and wait survive a
        // missing parameter.
        if (value != null)
        {
          byte runIndicator = Convert.ToByte(value);
          ExecuteAsUser = ((runIndicator & 2) == 0);
          WaitForCompletion = ((runIndicator & 1) == 1);
        }
      }
    }

    public override string ToString()
    {
      return string.Format("Execute '{0} {1}' as {2} and {3}", ExecutableFile, Arguments, ExecuteAsUser ? "User" : "System", WaitForCompletion ? "wait for completion" : "continue immediately");
    }
  }
}
