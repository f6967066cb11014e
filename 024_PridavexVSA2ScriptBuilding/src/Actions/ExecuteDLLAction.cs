/*
 * Describes an agent procedure step that runs a function inside an agent DLL. The DLL file name
 * and the argument text live in the base class's first two parameters. The two run flags are
 * packed into the third parameter as one small number and unpacked from it. The two-argument
 * constructor runs the step as System and waits for it to complete.
 */
using System;

namespace Pridavex.VSA2.ScriptBuilding.Actions
{
  public class ExecuteDLLAction : AgentProcedureAction
  {
    private bool _ExecuteAsUser = false;
    private bool _WaitForCompletion = true;

    /// <summary>
    /// Parameterless constructor helps simplify deserialization.
    /// </summary>
    public ExecuteDLLAction()
    {
    }

    public ExecuteDLLAction(string fileName, string arguments, bool executeAsUser, bool waitForCompletion)
    {
      DLLFile = fileName;
      Arguments = arguments;
      ExecuteAsUser = executeAsUser;
      WaitForCompletion = waitForCompletion;
    }

    public ExecuteDLLAction(string filename, string arguments) : this( filename, arguments, false, true)
    {
    }

    public override ActionTypeEnum ActionType
    {
      get{ return ActionTypeEnum.ExecuteAgentDLLFunction; }
    }

    public virtual string DLLFile
    {
      get{ return Param1; }
      set { Param1 = value; }
    }

    public virtual string Arguments
    {
      get { return Param2; }
      set { Param2 = value; }
    }

    public virtual bool ExecuteAsUser
    {
      get{ return _ExecuteAsUser; }
      set{ _ExecuteAsUser = value; }
    }

    public virtual bool WaitForCompletion
    {
      get{ return _WaitForCompletion; }
      set{ _WaitForCompletion = value; }
    }

    protected override string Param3
    {
      // The first bit is set when running as System and the second bit is set when waiting. For
      // example, run as System and wait gives 1*2+1 = "3", and run as User without waiting gives
      // "0".
      get{ return Convert.ToString(Convert.ToByte(!ExecuteAsUser)*2 + Convert.ToByte(WaitForCompletion)); }
      set
      { 
        // A null value leaves both flags as they were.
        if (value == null) return;
        // Text that is not a number from 0 to 255 makes Convert.ToByte throw.
        byte runIndicator = Convert.ToByte(value);
        ExecuteAsUser = ((runIndicator & 2) == 0);
        WaitForCompletion = ((runIndicator & 1) == 1);
      }
    }

    public override string ToString()
    {
      return string.Format("Execute function in agent DLL '{0}' with arguments '{1}' as {2} and {3}{4}", 
        DLLFile, Arguments, ExecuteAsUser ? "User":"System", WaitForCompletion ? "wait for completion" : "continue immediately", ContinueOnFailureString);
    }
  }
}
