/*
 * Defines the serializable model of script steps: actions derived from ScriptAction and the tests
 * derived from ScriptIfCondition that gate them. Each action reports a fixed or derived
 * ActionTypeEnum and maps its typed properties onto the inherited string slots Param1 to Param3.
 * Some actions override a slot so that several flags, or a delay, are packed into one string and
 * parsed back. Conditions keep their subject in Param1, carry a comparator and compare-to value,
 * report a FunctionNumber, and can build their opposite by swapping the comparator through a
 * paired enum. The XmlInclude attributes list the subclasses XmlSerializer may meet where a base
 * type is declared.
 */
using System;
using System.Xml.Serialization;

namespace Pridavex.Model.Scripting
{  
	/// <summary>
	/// An action with no parameters; its fixed action type is the only thing that sets it apart.
	/// </summary>
	public class CollectAuditInfo : ScriptAction
	{
        #region constructors

        public CollectAuditInfo()
        {
        }

        #endregion

		#region Public Properties

		#region ActionType
		/// <summary>
		/// Read-only override; every instance reports CollectAuditInfo.
		/// </summary>
		public override ActionTypeEnum ActionType
		{
			get
			{
				return	ActionTypeEnum.CollectAuditInfo;
			}
		}
		#endregion

		#endregion
	}

	#region Variables
	/// <summary>
	/// Lists the variable-definition subclasses that XmlSerializer may meet where
	/// DefineVariableBase is the declared type.
	/// </summary>
	[XmlInclude(typeof(DefineAgentTempDirectoryPath))]
	[XmlInclude(typeof(DefineConstant))]
	[XmlInclude(typeof(DefineAgentName))]
	[XmlInclude(typeof(DefineRegistryValue))]
	public abstract class DefineVariableBase  : ScriptAction
	{
		#region enums
		/// <summary>
		/// The members have no explicit values, so each is numbered by its position from 0;
		/// inserting or reordering a member changes the number of every member after it.
		/// </summary>
		public enum VariableTypeEnum
		{
			RegistryValue,
			FileContent,
			Constant,
			AgentInstallDir,
            AgentInstallDrive,
			UserTempDir,
            AgentFullName,
            FileVersionNumber,
			FileSize,
			FileLastModifiedDate,
			AgentTempDir,
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// The setter throws away what it is given and the getter returns Constant; subclasses
		/// override only the getter, so assigning VariableType never changes what any type shown
		/// here reports.
		/// </summary>
		public virtual VariableTypeEnum VariableType
        {
            set 
            { 
                //do nothing
            }
            get { return VariableTypeEnum.Constant;  }
        }

		/// <summary>
		/// Every variable definition reports GetVariable, whatever its subtype; the setter accepts
		/// and drops a value, so assignments are harmless.
		/// </summary>
		public override ActionTypeEnum ActionType
		{
			set
			{
                //enforce action type
                //do nothing
			}
			get { return ActionTypeEnum.GetVariable;  }
		}

		/// <summary>
		/// The variable name lives in Param3, while subclasses keep their own value in Param2, so
		/// the name and the value never overwrite each other.
		/// </summary>
		[XmlAttribute()]
		public virtual string VariableName
        {
            get { return Param3; }
            set { Param3=value; }
        }
		#endregion		
	}

	public class DefineConstant : DefineVariableBase
	{
		#region constructors
		public DefineConstant()
		{
		}
		/// <summary>
		/// The two assignments write different slots (Param3 and Param2), so their order does not
		/// matter.
		/// </summary>
		public DefineConstant(string variableName, string value)
		{
            this.VariableName = variableName;
            this.Value = value;
		}

		#endregion
		
		#region Public Properties	
		public override VariableTypeEnum VariableType
		{
			get { return VariableTypeEnum.Constant; }
		}
	
		#endregion

		#region Public Properties
		/// <summary>
		/// The literal value is stored in Param2.
		/// </summary>
		public virtual string Value
        {
            get { return Param2; }
            set { Param2 = value; }
        }
	
		#endregion

		#region ToString
		public override string ToString()
		{
			// DefineConstant("x", "5") gives "Var x = '5'".
			return string.Format("Var {0} = '{1}'", this.VariableName, this.Value);
		}
		#endregion

    }


	/// <summary>
	/// Stores only a variable name; the AgentTempDir type tag is the only other data this
	/// definition carries.
	/// </summary>
	public class DefineAgentTempDirectoryPath : DefineVariableBase
	{
		#region constructors
		public DefineAgentTempDirectoryPath()
		{
		}

		public DefineAgentTempDirectoryPath(string variableName)
		{
			this.VariableName=variableName;
		}
		#endregion
		
		#region Public Properties	
		public override VariableTypeEnum VariableType
		{
			get { return VariableTypeEnum.AgentTempDir; }
		}
		#endregion		

		#region ToString
		public override string ToString()
		{
			return string.Format("Var {0} = [Agent Temp Directory]", this.VariableName);
		}
		#endregion
	}

	/// <summary>
	/// Stores only a variable name and reports AgentInstallDir as its variable type.
	/// </summary>
	public class DefineAgentInstallDirectoryPath : DefineVariableBase
	{
		#region constructors
		public DefineAgentInstallDirectoryPath()
		{
		}
		public DefineAgentInstallDirectoryPath(string variableName)
		{
			this.VariableName=variableName;
		}
		#endregion
		
		#region Public Properties	
		public override VariableTypeEnum VariableType
		{
			get { return VariableTypeEnum.AgentInstallDir; }
		}
		#endregion		

		#region ToString
		public override string ToString()
		{
			return string.Format("Var {0} = [Agent Install Directory]", this.VariableName);
		}
		#endregion

	}

	/// <summary>
	/// Stores only a variable name and reports AgentFullName; its text form shows the value as the
	/// agent's machine and group.
	/// </summary>
	public class DefineAgentName : DefineVariableBase
	{
		#region constructors
		public DefineAgentName()
		{
		}
		public DefineAgentName(string variableName)
		{
			this.VariableName=variableName;
		}
		#endregion
		
		#region Public Properties	
		public override VariableTypeEnum VariableType
		{
			get { return VariableTypeEnum.AgentFullName; }
		}
		#endregion		

		#region ToString
		public override string ToString()
		{
			return string.Format("Var {0} = [Agent Machine.Group]", this.VariableName);
		}
		#endregion
	}

	/// <summary>
	/// Names a variable whose value is read from a registry location kept in RegKey.
	/// </summary>
	public class DefineRegistryValue : DefineVariableBase
	{
		#region constructors
		public DefineRegistryValue()
		{
		}
		public DefineRegistryValue(string variableName, string regKey)
		{
            this.VariableName = variableName;
            this.RegKey = regKey;
		}

		#endregion
		
		#region Public Properties	
		public override VariableTypeEnum VariableType
		{
			get { return VariableTypeEnum.RegistryValue; }
		}
		#endregion
		
		#region Public Properties
		/// <summary>
		/// The registry location shares Param2 with DefineConstant.Value, the slot every
		/// DefineVariableBase subclass uses for its value.
		/// </summary>
		public virtual string RegKey
        {
            get { return Param2; }
            set { Param2=value; }
        }
		#endregion

		#region ToString
		public override string ToString()
		{
			// DefineRegistryValue("v", "HKLM\\Soft") gives "Var v = '[registry value at
			// 'HKLM\\Soft']".
			return string.Format("Var {0} = '[registry value at '{1}']", this.VariableName , this.RegKey);
		}
		#endregion
	}




	#endregion

	#region DeleteFile
	/// <summary>
	/// Deletes one file: the path is kept in Param1, and a flag picks which of two action types the
	/// step reports.
	/// </summary>
	public class DeleteFile: ScriptAction
	{
		/// <summary>
		/// False by default, so a new instance reports DeleteFile until TargetPathRelative is set.
		/// </summary>
		bool _RelativeToDir =false;
		#region constructors
		public DeleteFile()
		{
		}
		public DeleteFile(string targetPath)
		{
			TargetPath = targetPath;
		}
		#endregion
		#region Public Properties	

		#region ActionType
		public override ActionTypeEnum ActionType
		{
			get
			{
				// The action type is worked out on each read: with TargetPathRelative true it is
				// DeleteFileInDirectoryPath, otherwise DeleteFile, so turning the flag on or off
				// changes the type at once.
				if (TargetPathRelative)
					return ActionTypeEnum.DeleteFileInDirectoryPath;
				else
					return ActionTypeEnum.DeleteFile;
			}
		}
		#endregion

		#region TargetPathRelative
		[XmlAttribute()]
		public virtual Boolean TargetPathRelative
		{
			get { return _RelativeToDir; }
			set { _RelativeToDir=value; }
		}
		#endregion

		#region TargetPath
		[XmlAttribute()]
		public virtual string TargetPath
		{
			get { return Param1; }
			set { Param1 = value;  }
		}
		#endregion

		#endregion
		#region ToString
		public override string ToString()
		{
			// ContinueOnFailureString comes from ScriptAction and is added to the end of the
			// description.
			return string.Format("Delete file '{0}' {1}", this.TargetPath, ContinueOnFailureString);
		}
		#endregion
	}

	#endregion

	#region ExecuteDLL
	/// <summary>
	/// Calls a function in an agent DLL: the file goes in Param1, the arguments in Param2, and the
	/// two run flags are packed into Param3.
	/// </summary>
	public class ExecuteDLL : ScriptAction
	{
		bool _ExecuteAsUser;
		/// <summary>
		/// Defaults are the system account (ExecuteAsUser false) and waiting for completion (true).
		/// </summary>
		bool _WaitForCompletion = true;
		#region constructors
		public ExecuteDLL()
		{
		}
		public ExecuteDLL(string fileName, string arguments, bool executeAsUser, bool waitForCompletion)
		{
			DLLFile = fileName;
			Arguments = arguments;
			ExecuteAsUser = executeAsUser;
			WaitForCompletion = waitForCompletion;
		}
		/// <summary>
		/// The two-argument form runs as System and waits for completion.
		/// </summary>
		public ExecuteDLL(string filename, string arguments)
			: this(filename, arguments, false, true)
		{
		}
		#endregion

		#region Public Properties	
		public override ActionTypeEnum ActionType
		{
			get { return ActionTypeEnum.ExecuteAgentDLLFunction; }
		}

		#region DLLFile
		public virtual string DLLFile
		{
			get { return Param1; }
			set { Param1 = value; }
		}
		#endregion

		#region Arguments
		public virtual string Arguments
		{
			get { return Param2; }
			set { Param2 = value; }
		}
		#endregion

		#region ExecuteAsUser
		public virtual Boolean ExecuteAsUser
		{
			get { return _ExecuteAsUser; }
			set { _ExecuteAsUser = value; }
		}
		#endregion

		#region WaitForCompletion
		public virtual Boolean WaitForCompletion
		{
			get { return _WaitForCompletion; }
			set { _WaitForCompletion = value; }
		}
		#endregion

		#region Param3
		override protected string Param3
		{
			// Param3 = (!ExecuteAsUser)*2 + WaitForCompletion, giving "0" to "3". Running as
			// System and waiting gives 1*2+1 = "3"; running as user without waiting gives "0".
			get { return Convert.ToString(Convert.ToByte(!ExecuteAsUser) * 2 + Convert.ToByte(WaitForCompletion)); }
			set
			{
				// A null value keeps the current flags; text that is not a byte number throws.
				if (value == null) return;
				byte flags = Convert.ToByte(value);
				// The 2 bit means System, so a clear bit means user: "3" gives 3&2 = 2, so
				// ExecuteAsUser is false, and 3&1 = 1, so WaitForCompletion is true.
				ExecuteAsUser = (flags & 2) == 0;
				WaitForCompletion = (flags & 1) == 1;
			}
		}
		#endregion
		#endregion

		#region ToString
		public override string ToString()
		{
			// Both flags are spelled out in words, and ContinueOnFailureString comes last.
			return string.Format("Execute function in agent DLL '{0}' with arguments '{1}' as {2} and {3}{4}",
				this.DLLFile,
				this.Arguments,
				ExecuteAsUser ? "User" : "System",
				WaitForCompletion ? "wait for completion" : "continue immediately",
				ContinueOnFailureString);
		}
		#endregion
	}
	#endregion

	#region ExecuteFile
	/// <summary>
	/// Runs an executable, using the same slot layout as ExecuteDLL: the file goes in Param1, the
	/// arguments in Param2, and the flags are packed into Param3.
	/// </summary>
	public class ExecuteFile : ScriptAction
	{
		bool _ExecuteAsUser;
		bool _WaitForCompletion = true;
		#region constructors
		public ExecuteFile()
		{
		}
		/// <summary>
		/// Any RunAs other than User means System, and any Continue other than WhenFinished means
		/// not waiting.
		/// </summary>
		public ExecuteFile(string fileName, string arguments, RunAs runAs, Continue cont)
		{
			ExecutableFile = fileName;
			Arguments = arguments;
			ExecuteAsUser = runAs == RunAs.User;
			WaitForCompletion = cont == Continue.WhenFinished;
		}
		/// <summary>
		/// The two-argument form runs as System and waits until the program finishes.
		/// </summary>
		public ExecuteFile(string fileName, string arguments)
			: this(fileName, arguments, RunAs.System, Continue.WhenFinished)
		{
		}
		#endregion

		#region Public Properties	
		public override ActionTypeEnum ActionType
		{
			get { return ActionTypeEnum.ExecuteFile; }
		}

		#region ExecutableFile
		public virtual string ExecutableFile
		{
			get { return Param1; }
			set { Param1 = value; }
		}
		#endregion

		#region Arguments
		public virtual string Arguments
		{
			get { return Param2; }
			set { Param2 = value; }
		}
		#endregion

		#region ExecuteAsUser
		public virtual Boolean ExecuteAsUser
		{
			get { return _ExecuteAsUser; }
			set { _ExecuteAsUser = value; }
		}
		#endregion

		#region WaitForCompletion
		public virtual Boolean WaitForCompletion
		{
			get { return _WaitForCompletion; }
			set { _WaitForCompletion = value; }
		}
		#endregion

		#region Param3
		override protected string Param3
		{
			// Uses the same packing as ExecuteDLL: 2 for System plus 1 for wait. A non-null value
			// that is not a whole number from 0 to 255 makes Convert.ToByte throw.
			get { return Convert.ToString(Convert.ToByte(!ExecuteAsUser) * 2 + Convert.ToByte(WaitForCompletion)); }
			set
			{
				if (value != null)
				{
					byte flags = Convert.ToByte(value);
					ExecuteAsUser = (flags & 2) == 0;
					WaitForCompletion = (flags & 1) == 1;
				}
			}
		}
		#endregion
		#endregion

		#region ToString
		public override string ToString()
		{
			return string.Format("Execute '{0} {1}' as {2} and {3}",
				this.ExecutableFile,
				this.Arguments,
				ExecuteAsUser ? "User" : "System",
				WaitForCompletion ? "wait for completion" : "continue immediately");
		}
		#endregion
	}
	#endregion

    #region ExecuteScript
	/// <summary>
	/// Starts another script, either at once or after a delay; the target is held as an object
	/// reference, and the delay or a delay variable is packed into Param2.
	/// </summary>
	public class ExecuteScript: ScriptAction
	{
		string _DelayVariable;
		Script _TargetScript;
		DelayUnitEnum _DelayUnit;
		/// <summary>
		/// Starts at 0, so a script made with the default constructor has no delay.
		/// </summary>
		float _Delay = 0;
		#region constructors
		public ExecuteScript()
		{
		}
		/// <summary>
		/// Runs the target at once, with a zero delay.
		/// </summary>
		public ExecuteScript(Script targetScript)
			: this(targetScript,  0, DelayUnitEnum.Immediate)
		{
		}
		/// <summary>
		/// Setting Delay also clears DelayVariable, so this form always uses the numeric delay.
		/// </summary>
		public ExecuteScript(Script targetScript, float delay, DelayUnitEnum delayUnit)
			:this()
		{
            this.TargetScript =targetScript;
			this.Delay = delay;
			this.DelayUnit = delayUnit;
		}
		/// <summary>
		/// Only the variable and the unit are set; _Delay keeps its default of 0, and Param2 writes
		/// the variable because it is not empty.
		/// </summary>
		public ExecuteScript(Script targetScript, string delayVariable, DelayUnitEnum delayUnit)
            : this()
		{
            this.TargetScript = targetScript;
            this.DelayVariable = delayVariable;
            this.DelayUnit = delayUnit;
        }
        #endregion

		#region Public Properties	
		#region ActionType
		public override ActionTypeEnum ActionType
		{
			get { return ActionTypeEnum.ExecuteScript; }
		}		
		#endregion

		#region TargetScript
		public virtual Script TargetScript
		{
			get { return _TargetScript; }
			set { _TargetScript=value; }
		}

		#endregion

		#region Param2
		override protected  string Param2
		{
			// A non-empty DelayVariable wins: "wait" becomes "#wait#"; otherwise the number is
			// written, so Delay 2.5 becomes "2.5".
			get { return string.IsNullOrEmpty(DelayVariable)? Delay.ToString():"#" + DelayVariable + "#"; }
			set 
			{
				// The leading and trailing characters are both dropped, so a '#'-prefixed value
				// must be at least two characters long. Numeric text is parsed as a float, so a
				// fractional delay written by the getter, such as "1.5", reads back.
				if (value != null && value.StartsWith("#"))
					DelayVariable = value.Substring(1, value.Length-2);
				else
					Delay = Convert.ToSingle(value);
			}
		}
		#endregion
		#region Delay
		/// <summary>
		/// The setter empties _DelayVariable, so a numeric delay replaces any variable; setting
		/// DelayVariable later switches back, so the last of the two assignments decides.
		/// </summary>
		public virtual float Delay
		{
			get
			{
				return _Delay;
			}
			set
			{
				_Delay = value;
				_DelayVariable = "";
			}
		}


		#endregion
		#region DelayUnit
		public virtual DelayUnitEnum DelayUnit
		{
			get { return _DelayUnit; }
			set { _DelayUnit = value; }
		}
		#endregion

		#region RunOnScheduleVariable
		/// <summary>
		/// Setting the variable leaves Delay as it is; Delay is only ignored while the variable is
		/// not empty.
		/// </summary>
		public virtual  string DelayVariable
		{
				get { return _DelayVariable; }
				set { _DelayVariable = value; }
			}

		#endregion
		#endregion
		#region ToString
		public override string ToString()
        {
            // Delay 5 in Minutes gives "Execute script 'Name' after 5 Minutes(s)"; for Immediate
            // the delay is left out, and a missing target is shown as "null".
            return string.Format("Execute script '{0}' {1}",
                TargetScript == null ? "null" : TargetScript.Name,
                DelayUnit == DelayUnitEnum.Immediate ? "immediately" : string.Format("after {0} {1}(s)", string.IsNullOrEmpty(DelayVariable) ? this.Delay.ToString() : DelayVariable, this.DelayUnit));
			
		}
		#endregion

		#region Enums
		/// <summary>
		/// The values are set explicitly, so each unit keeps its number when stored or passed on as
		/// an integer.
		/// </summary>
		public enum DelayUnitEnum { Immediate=0, Minutes = 1, Hours = 2, Days = 3 }	
		#endregion
	}
	#endregion

	#region ExecuteShellCommand
	/// <summary>
	/// Runs a shell command: the text goes in Param1, and the run-as flag is stored in Param2 as
	/// "0" or "1".
	/// </summary>
	public class ExecuteShellCommand : ScriptAction
	{
		bool _ExecuteAsUser;
		#region constructors
		public ExecuteShellCommand()
		{
		}
		/// <summary>
		/// Any RunAs other than User runs the command as System.
		/// </summary>
		public ExecuteShellCommand(string cmd, RunAs runas)
			:this()
		{
			Command = cmd;
			ExecuteAsUser = runas == RunAs.User;
		}
		public ExecuteShellCommand(string cmd)
			: this(cmd,RunAs.System)			
		{
		}
		#endregion

		#region Public Properties	
		public override ActionTypeEnum ActionType
		{
			get { return ActionTypeEnum.ExecuteShellCommand; }
		}

		#region ItemName
		public virtual string Command
		{
			get { return Param1 ; }
			set { Param1 = value;}
		}
		#endregion

		#region ExecuteAsUser
		public virtual Boolean ExecuteAsUser
		{
			get { return _ExecuteAsUser; }
			set { _ExecuteAsUser = value; }
		}
		#endregion

		#region Param2
		override protected  string Param2
		{
			// Writes "1" for System and "0" for user; when reading, 0 means user, any other
			// integer means System, and text that is not a number throws.
			get { return Convert.ToInt32(!ExecuteAsUser).ToString(); }
			set { if (value != null) ExecuteAsUser = Convert.ToInt32(value) == 0; }
		}
		#endregion
		#endregion

		#region ToString
		public override string ToString()
		{
			return string.Format("Execute Shell Command '{0}' as {1} {2}", this.Command, ExecuteAsUser?"User":"System", ContinueOnFailureString);
		}
		#endregion

	}
	#endregion

    #region ExecuteSqlCommand

    /// <summary>
    /// Reuses DefineConstant's slots: the SQL text, with a marker prefix, is kept in Value
    /// (Param2), and the variable name that receives the result is kept in Param3.
    /// </summary>
    public class ExecuteSqlCommand: DefineConstant 
    {
        public ExecuteSqlCommand()
        {
        }
        public ExecuteSqlCommand(string variableName, string sqlCommand)
        {
            this.VariableName = variableName;
            this.SqlCommand = sqlCommand;
        }

        /// <summary>
        /// Uses the placeholder as the variable name, which marks a command whose result is not
        /// kept (ReturnsValue is false).
        /// </summary>
        public ExecuteSqlCommand(string sqlCommand)
            :this(PLACEHOLDER,sqlCommand )
        {
        }

        /// <summary>
        /// The prefix in front of Value marks it as SQL text rather than a plain constant.
        /// </summary>
        static string SQLCMD = "+++SQLCMD:";
        static string PLACEHOLDER = "SqlCommandPlaceholder";
        public virtual string SqlCommand
        {
            get { 
                // If Value lacks the prefix, it is replaced by the bare prefix, so the read
                // returns "" and Value is changed; reading this property can therefore change the
                // object.
                if (!Value.StartsWith(SQLCMD))
                    Value= SQLCMD;
                return System.Web.HttpUtility.HtmlDecode(Value.Substring(SQLCMD.Length));
            }
            // HTML-encodes the text after the prefix: "a<b" is stored as "+++SQLCMD:a&lt;b", and
            // the getter decodes it back to "a<b".
            set { Value = SQLCMD + System.Web.HttpUtility.HtmlEncode(value); }

        }

        public virtual Boolean ReturnsValue
        {
            // True for any name other than the placeholder, including names given through the
            // two-argument constructor.
            get { return VariableName != PLACEHOLDER; }
        }
        #region ToString
        public override string ToString()
        {
            if (!ReturnsValue)
                return string.Format("Execute SQL: {0} ", this.SqlCommand);
            else
                return string.Format("Var '{0}' = SQL RESULT: {1}", this.VariableName , this.SqlCommand);
        }
        #endregion

    }

    #endregion

    #region GetUrl

    /// <summary>
    /// Downloads a URL to a file on the client: the URL is kept in Param1 and the target path in
    /// Param2.
    /// </summary>
    public class GetUrl : ScriptAction
    {
        #region constructors

        public GetUrl()
        {
        }
        public GetUrl(string sourceUrl, string targetPath)
        {
            // Writes the slots directly; the result is the same as setting Url and TargetPath.
            this.Param1=sourceUrl;
            this.Param2=targetPath;
        }
        #endregion


        #region ActionType
        public override ActionTypeEnum ActionType
        {
            get { return ActionTypeEnum.GetURL; }
        }

        #endregion
        [XmlAttribute()]
        public virtual string Url
        {
            get { return Param1; }
            set { Param1 = value; }
        }
        [XmlAttribute()]
        public virtual string TargetPath
        {
            get { return Param2; }
            set { Param2=value; }
        }

        #region ToString
        public override string ToString()
        {
            return string.Format("Http Get Page '{0}' and write to client file {1}", Url,TargetPath);
        }
        #endregion
    }
    #endregion

    #region Pause
    /// <summary>
    /// Pauses the script; the length is kept in its own integer field, not in a param slot.
    /// </summary>
    public class Pause: ScriptAction
	{
		int _SecondsDuration;
		#region constructors
		public Pause()
		{
		}
		public Pause(int duration)
		{
			// The duration is stored as given, with no range check, and is read as seconds.
			this._SecondsDuration = duration;		
		}
		#endregion

        #region Public Properties	
        public override ActionTypeEnum ActionType
		{
			get { return ActionTypeEnum.PauseScript; }
		}

		#region SecondsDuration
		public virtual int SecondsDuration
		{
			get { return _SecondsDuration; }
			set { _SecondsDuration = value; }
		}
		#endregion
		#endregion

		#region ToString
		public override string ToString()
		{
			return string.Format("Pause for {0} seconds", SecondsDuration );
		}
		#endregion
	}
	#endregion

	#region ScriptIfCondition
    /// <summary>
    /// Lists the condition subclasses XmlSerializer may meet where ScriptIfCondition is the
    /// declared type; IfRegistryKeyExists is added through IfRegistryValue's own attribute.
    /// </summary>
    [XmlInclude(typeof(IfVariable)),
    XmlInclude(typeof(IfServiceRunning)),
    XmlInclude(typeof(IfUserAnswersYes)), 
	XmlInclude(typeof(IfUserLoggedIn)),
	XmlInclude(typeof(IfTrue)),
    XmlInclude(typeof(IfApplicationRunning)),
    XmlInclude(typeof(IfRegistryValue)),
    XmlInclude(typeof(IfFileExists))
    ]
	public abstract class ScriptIfCondition
	{

		#region Enums
        /// <summary>
        /// After Absent=2 the values count up: Equals 3, NotEquals 4, GreaterThan 5,
        /// GreaterThanOrEqualTo 6, LessThan 7, LessThanOrEqualTo 8, Contains 9, NotContains 10. The
        /// aliases share the value of their target, so they act the same everywhere.
        /// </summary>
        public enum ComparatorType { None = 0, Exists=1, Absent=2, Equals, NotEquals, GreaterThan, GreaterThanOrEqualTo, LessThan, LessThanOrEqualTo, Contains, NotContains, DoesNotEqualString = NotEquals, Equal = Equals, EqualToString = Equals }
		/// <summary>
		/// Each member's value is the ComparatorType number of its opposite: GreaterThan = 8
		/// matches LessThanOrEqualTo, and None stays 0. The pairs are symmetric, which
		/// OppositeComparator relies on.
		/// </summary>
		protected enum OppositeComparatorType { None = 0, Exists = 2, Absent = 1, Equals = 4, NotEquals = 3, GreaterThan = 8, LessThanOrEqualTo = 5, LessThan = 6, GreaterThanOrEqualTo = 7, Contains = 10, NotContains = 9 }
		#endregion

		#region Members	

		private int _ScriptId;
		/// <summary>
		/// The string slots start as "" rather than null.
		/// </summary>
		private string _Param1 = "";
		private String _Param2 = "";
		private string _Param3 = "";
		private ComparatorType _Comparator = ComparatorType.None;
		private string _CompareToValue = "";
		Pridavex.Model.Script _Script;

		#endregion
		
		#region Public Methods
		#region FunctionNumber
		/// <summary>
		/// A numeric id for the kind of test; most subclasses return a constant, while IfFileExists
		/// returns one of two numbers.
		/// </summary>
		[XmlIgnore()]
		public abstract int  FunctionNumber{ get;}
		#endregion
		#region ToString
		public abstract override string ToString();
		#endregion
		#region OppositeComparator
		/// <summary>
		/// Looks up the OppositeComparatorType member whose value equals t, then parses that name
		/// as a ComparatorType. With GreaterThan (5), the member with value 5 is LessThanOrEqualTo,
		/// so LessThanOrEqualTo is returned. A value outside 0 to 10 has no name, so Enum.Parse
		/// throws.
		/// </summary>
		public static ComparatorType OppositeComparator(ComparatorType t)
		{
			string oppositeName = Enum.GetName(typeof(OppositeComparatorType), t);
			return (ComparatorType )Enum.Parse(typeof(ComparatorType), oppositeName);
		}
		#endregion
		#region static  ComparatorString()
		public static string ComparatorString(ComparatorType comparator)
		{
			// Because the aliases share values, Equal and EqualToString reach the Equals case.
			switch (comparator)
			{
				case ComparatorType.None:
					return "N/A";
				case ComparatorType.Equals:
					return "==";
				case ComparatorType.Exists:
					return "Exists";
				case ComparatorType.Absent:
					return "Doesn't Exist";
				case ComparatorType.NotEquals:
					return "<>";
				case ComparatorType.GreaterThan:
					return ">";
				case ComparatorType.GreaterThanOrEqualTo:
					return ">=";
				case ComparatorType.LessThan:
					return "<";
				case ComparatorType.LessThanOrEqualTo:
					return "<=";
				case ComparatorType.Contains:
					return "Contains";
				case ComparatorType.NotContains:
					return "Doesn't Contain";
				default:
					return "N/A";
			}
		}
		#endregion

		#region GetSchema()
		public virtual System.Xml.Schema.XmlSchema GetSchema()
		{
			// Returns null; no schema is described.
			return null;
		}
		#endregion

		#endregion

		#region Public Properties
		#region Script
		[XmlIgnore()]
		public virtual Pridavex.Model.Script  Script
		{
			get { return _Script; }
			set { 
				// The back-reference is set first, and the script's IfCondition is pointed at this
				// condition only when it does not point here already, so repeated assignments stop
				// there.
				_Script = value;
				if ((_Script != null) && (_Script.IfCondition != this))
					_Script.IfCondition =this; 
				}
		}
		#endregion

		#region OppositeIfCondition
		public virtual ScriptIfCondition OppositeIfCondition
		{
			// The base class has no opposite; only IfRegistryValue and IfVariable build one.
			get { return null;}
		}
		#endregion
		/// <summary>
		/// A copy of this condition, so that each test keeps its own comparator and value.
		/// </summary>
		public virtual ScriptIfCondition Clone()
		{
			// This is a shallow copy: it shares the same Script reference, but the Script setter
			// is not run, so the script's IfCondition still points at the original.
			return (ScriptIfCondition)MemberwiseClone();
		}
		#region Descripiton
		public virtual string Description
		{
			// Returns the same text as ToString, which each subclass supplies.
			get { return this.ToString(); }
		}


		
		#endregion
		#region Param1
		/// <summary>
		/// The raw slots are hidden from XML; subclasses show them under their own property names,
		/// such as RegistryKey or VariableName.
		/// </summary>
		[XmlIgnore()]
		virtual protected string Param1
		{
			get { return _Param1; }
			set { _Param1 = value; }
		}

		#endregion

		#region Param2
		[XmlIgnore()]
        virtual protected string Param2
		{
			get { return _Param2; }
			set { _Param2 = value; }
		}

		#endregion

		#region Param3
		[XmlIgnore()]
		virtual protected string Param3
		{
			get { return _Param3; }
			set { _Param3 = value; }
		}

		#endregion

		#region Comparator
		/// <summary>
		/// Hidden from XML here; IfRegistryValue and IfVariable declare it again so their
		/// comparator can be included.
		/// </summary>
		[XmlIgnore()]
		public virtual ScriptIfCondition.ComparatorType Comparator
		{
			get
			{
				return _Comparator;
			}
			set { _Comparator = value; }
		}
		#endregion

		#region CompareToValue
		[XmlIgnore()]
		public virtual string CompareToValue
		{
			get
			{
				return _CompareToValue;
			}
			set
			{
				_CompareToValue = value;
			}
		}

		#endregion
		#region ScriptId
		protected virtual int ScriptId
		{
			get { return _ScriptId; }
			set { _ScriptId = value; }
		}
		#endregion

		#endregion
	}

	#endregion

	#region IfTrue
	/// <summary>
	/// Always holds; function number 1, and no comparator is used.
	/// </summary>
	public class IfTrue: ScriptIfCondition 
	{		

		#region FunctionNumber 
		public override int FunctionNumber
		{
			get{return 1;}
		}
		#endregion

		#region constructors
		public IfTrue()
		{
			this.Comparator = ComparatorType.None;
		}
		#endregion
				

		#region ToString
		public override string ToString()
		{
			return "True (Always)";
		}
		#endregion

	}
	#endregion

	#region IfApplicationRunning
	/// <summary>
	/// Function number 7; the comparator is set to Exists, and the text form does not show it.
	/// </summary>
	public class IfApplicationRunning: ScriptIfCondition 
	{
		#region FunctionNumber 
		public override int FunctionNumber
		{
			get{return 7;}
		}
		#endregion
		#region constructors
		public IfApplicationRunning()
		{
			this.Comparator = ComparatorType.Exists;
		}
		#endregion
		#region Public Properties	


		#region ApplicationName
		[XmlAttribute()]
		public virtual string ApplicationName
		{
			// The application name is stored in Param1.
			get { return Param1 ; }
			set { Param1 = value;}
		}
		#endregion

		#endregion
		#region ToString
		public override string ToString()
		{
			return string.Format("Application '{0}' is running", this.ApplicationName);
		}
		#endregion
	}
	#endregion

	#region IfRegistryValue  
	/// <summary>
	/// Registers IfRegistryKeyExists with XmlSerializer wherever this type is declared.
	/// </summary>
	[XmlInclude(typeof(IfRegistryKeyExists))]
    public class IfRegistryValue : ScriptIfCondition
	{
		#region members		
		#endregion

		#region FunctionNumber 
		/// <summary>
		/// Function number 2, a registry value compared with CompareToValue.
		/// </summary>
		public override int FunctionNumber
		{
			get{return 2;}
		}
		#endregion
		#region Public Properties	
		#region Comparator
		/// <summary>
		/// Declares the base property again without XmlIgnore; the value is still stored in the
		/// base field, so both views always agree.
		/// </summary>
		public new virtual ScriptIfCondition.ComparatorType Comparator
		{
			get
			{
				return base.Comparator;
			}
			set
			{
				base.Comparator =value;
			}
		}
		#endregion

		#region RegistryKey
		[XmlAttribute()]
		public virtual string RegistryKey
		{
			get { return Param1 ; }
			set { Param1 = value; }
		}
		#endregion

		#region CompareToValue
		/// <summary>
		/// Exposed as an XML attribute while the value is still stored in the base field.
		/// </summary>
		[XmlAttribute()]
		public new virtual string CompareToValue
		{
			get
			{
				return base.CompareToValue;
			}
			set
			{
				base.CompareToValue=value;
			}
		}
		#endregion

		#region OppositeIfCondition
		#endregion
		#endregion

		#region constructors
		public IfRegistryValue()
		{
		}
		#endregion
		#region ToString
		public override string ToString()
		{
			// Exists and Absent take no value, so the compare-to value is left out. Otherwise, key
			// "K" with Equals and "1" gives "Registry Value 'K' == '1'".
			if (Comparator == ComparatorType.Exists || Comparator == ComparatorType.Absent )
				return string.Format("Registry Value '{0}' {1}", this.RegistryKey, ScriptIfCondition.ComparatorString(this.Comparator));
			else
				return string.Format("Registry Value '{0}' {1} '{2}'", this.RegistryKey ,ScriptIfCondition.ComparatorString(this.Comparator), this.CompareToValue );
		}
		#endregion
		/// <summary>
		/// Builds a fresh condition each time it is read, with the same key, script and value and
		/// the opposite comparator.
		/// </summary>
		public override  ScriptIfCondition  OppositeIfCondition
		{
			get
			{
                IfRegistryValue o= new IfRegistryValue();
				o.RegistryKey = this.RegistryKey;
				// Setting Script makes the copy the script's IfCondition, so the script's current
				// condition is put back afterwards.
				ScriptIfCondition current = this.Script == null ? null : this.Script.IfCondition;
				o.Script = this.Script;
				if (current != null) this.Script.IfCondition = current;
				o.CompareToValue = this.CompareToValue;
				// GreaterThan becomes LessThanOrEqualTo, and Exists becomes Absent.
				o.Comparator = OppositeComparator(this.Comparator);
				return o;

			}
		}

	}
	#endregion

    #region IfVariable
    /// <summary>
    /// Function number 8, a named script variable compared with CompareToValue.
    /// </summary>
    public class IfVariable : ScriptIfCondition
    {
        #region constructors
        public IfVariable()
        {
            ;
        }
        /// <summary>
        /// Sets the name, comparator and value in one call.
        /// </summary>
        public IfVariable(string variableName, ScriptIfCondition.ComparatorType comparator, string compareToValue)
            : this()
        {
            this.VariableName = variableName;
            this.Comparator = comparator;
            this.CompareToValue = compareToValue;
        }
        #endregion

        #region FunctionNumber
        public override int FunctionNumber
        {
            get { return 8; }
        }
        #endregion

        #region Public Properties	
        #region Reverse
		#region Comparator
		/// <summary>
		/// Declared again without XmlIgnore, as in IfRegistryValue; the value is still stored in
		/// the base field.
		/// </summary>
		public new virtual ScriptIfCondition.ComparatorType Comparator
		{
			get
			{
				return base.Comparator;
			}
			set
			{
				base.Comparator =value;
			}
		}
		#endregion

        #endregion

        #region VariableName
        public virtual string VariableName
        {
            get { return Param1 ; }
            set { Param1 = value; }
        }
        #endregion
        #region ToString
        public override string ToString()
		{
			// Exists and Absent take no value, so the compare-to value is left out; any other
			// comparator shows it in quotes.
			if (Comparator == ComparatorType.Exists|| Comparator == ComparatorType.Absent )
				return string.Format("Variable '{0}' {1}", this.VariableName, ScriptIfCondition.ComparatorString(this.Comparator));
			else
				return string.Format("Variable '{0}' {1} '{2}'", this.VariableName ,ScriptIfCondition.ComparatorString(this.Comparator), this.CompareToValue );
		}
        #endregion

        #region CompareToValue
		/// <summary>
		/// Exposes the base compare-to value for this type.
		/// </summary>
		public new virtual string CompareToValue
		{
			get
			{
				return base.CompareToValue;
			}
			set
			{
				base.CompareToValue=value;
			}
		}
		#endregion
        #region OppositeIfCondition
        /// <summary>
        /// Builds a new IfVariable with the same name and value and the opposite comparator, so
        /// Equals becomes NotEquals.
        /// </summary>
        public override  ScriptIfCondition  OppositeIfCondition
        {
            get{
                IfVariable o= new IfVariable();
                o.VariableName = this.VariableName;
                // As with IfRegistryValue, attaching the copy to the script makes it the script's
                // IfCondition until the script's current condition is put back.
                ScriptIfCondition current = this.Script == null ? null : this.Script.IfCondition;
                o.Script = this.Script;
                if (current != null) this.Script.IfCondition = current;
                o.CompareToValue = this.CompareToValue;
                o.Comparator = OppositeComparator(this.Comparator);
                return o;

                 }
        }
        #endregion

        #endregion
    }
    #endregion

    #region TaskType 
	/// <summary>
	/// Function number 10; the service name is stored in Param1. With no constructor, the
	/// comparator stays None.
	/// </summary>
	public class IfServiceRunning: ScriptIfCondition 
	{
		#region FunctionNumber 
		public override int FunctionNumber
		{
			get{return 10;}
		}
		#endregion

        #region Public Properties	
		#region ServiceName
		public virtual string ServiceName
		{
			get { return Param1 ; }
			set { Param1 = value; }
		}
		#endregion
		#endregion
		#region ToString
		public override string ToString()
		{
			return string.Format("Service '{0}' is Running", this.ServiceName );
		}
		#endregion
	}
	#endregion

	#region IfFileExists 
	public class IfFileExists : ScriptIfCondition
	{
		#region FunctionNumber 
        public override int FunctionNumber
        {
			get
			{
				// The flag chooses the function number: with PathRelative true it is 4, otherwise
				// 3.
				if (PathRelative)
					return 4;
				else
					return 3;
			}
		}
		#endregion
		#region constructors
		public IfFileExists()
		{
			// The comparator is set to Exists when the condition is made.
			this.Comparator = ComparatorType.Exists;
		}
		public IfFileExists(string filePath)
			: this()
		{
			FilePath = filePath;
		}
		/// <summary>
		/// False by default, so a new IfFileExists reports function number 3.
		/// </summary>
		bool _RelativeToDir = false;
		#endregion

		#region Public Properties	
		#region FilePath
		public virtual string FilePath
		{
			get { return Param1; }
			set { Param1 = value; }
		}
		#endregion

		#region PathRelative
		public virtual Boolean PathRelative
		{
			get { return _RelativeToDir; }
			set { _RelativeToDir=value; }
		}
		#endregion
		#endregion
		#region ToString
		public override string ToString()
		{
			// The text form shows neither the relative flag nor the comparator.
			return string.Format("File '{0}' Exists", this.FilePath);
		}
		#endregion
	}
	#endregion

	#region IfRegistryKeyExists 
	/// <summary>
	/// Function number 5, which tests whether a registry key exists; the comparator is set to
	/// Exists.
	/// </summary>
	public class IfRegistryKeyExists: ScriptIfCondition
	{

		#region FunctionNumber 
        public override int FunctionNumber
		{
			get{return 5;}
		}
		#endregion
		#region constructors
		public IfRegistryKeyExists()
		{
			this.Comparator = ComparatorType.Exists;
		}
		public IfRegistryKeyExists(string regKey)
			: this()
		{
			RegistryKey = regKey;
		}
		#endregion

		#region Public Properties	
		#region RegistryKey
		public virtual string RegistryKey
		{
			get { return Param1 ; }
			set { Param1 = value; }
		}
		#endregion
		#endregion
		#region ToString
		public override string ToString()
		{
			return string.Format("Reg Key '{0}' Exists", this.RegistryKey);
		}
		#endregion
	}
	#endregion

	#region IfUserLoggedIn 
	/// <summary>
	/// Function number 9; the user name is stored in Param1, and the comparator stays at the base
	/// default, None.
	/// </summary>
	public class IfUserLoggedIn: ScriptIfCondition 
	{

        #region FunctionNumber 
        public override int FunctionNumber
        {
			get{return 9;}
		}
		#endregion

		#region Public Properties	
		#region Username
		public virtual string Username
		{
			get { return Param1 ; }
			set { Param1 = value;}
		}
		#endregion
		#endregion

		#region ToString
		public override string ToString()
		{
			return string.Format("If User '{0}' is Logged In", this.Username );
		}
		#endregion
	}
	#endregion
}
