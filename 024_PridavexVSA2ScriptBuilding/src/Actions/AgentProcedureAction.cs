/*
 * Models one step of an agent procedure. A step carries an action type code, up to three string
 * parameters, a step name, flags and a link to the AgentProcedure that owns it. Where the step
 * sits is worked out from the owner rather than stored: IsElseAction checks the owner's
 * ElseActions list, and StepNumber is the step's 1-based position in that list or in Actions.
 * Subclasses override ActionType and map typed properties onto Param1 to Param3.
 */
using System.Xml;
using System.Xml.Serialization;
using System;

namespace Pridavex.VSA2.ScriptBuilding.Actions
{
	public class AgentProcedureAction
	{
		/// <summary>
		/// Reserved
		/// </summary>
		protected int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		int _Id;

		/// <summary>
		/// Codes have explicit values with gaps at 16, 17 and 37 to 39, so a new member needs its
		/// own explicit number that clashes with none here.
		/// </summary>
		public enum ActionTypeEnum
		{
			UndefinedScriptCode = 0,

			ExecuteScript		= 1,

			GetDirectoryPathFromRegistry	= 2,

			DeleteFile			= 3,
			DeleteFileInDirectoryPath = 4,

			WriteFile			= 5,
			WriteFileInDirectoryPath = 6,

			ExecuteFile			= 7,
			ExecuteFileInDirectoryPath = 8,

			DeleteRegistryValue		= 9,
			DeleteRegistryKey			= 10,

			SetRegistryValue		= 11,

			SendMessage			= 12,
			SendURL				= 13,

			RenameLockedFile	= 14,
			RenameLockedFileInDirectoryPath = 15,

			Reboot				= 18,
			CollectAuditInfo	= 19,
			ExecuteShellCommand = 20,

			CloseApplication	= 21,

			GetFile				= 22,
			GetFileInDirectoryPath = 23,

			PauseScript			= 24,
			WriteScriptLogEntry = 25,

			GetVariable = 26,

			ExecuteAgentDLLFunction		= 27,
			ExcuteApplicationAndRedirectOutput = 28,

			ScheduleScript		= 29,
			SendEmail			= 30,
			ImpersonateUser		= 31,
			UserCredential = 32,

			WriteDirectory = 33,
			GetURL = 34,

			GetWindowsServices    = 35,
			GetWindowsAddRemovePrograms  = 36,

			RunDLLCommand		= 40,
			StopDLLCommand      = 41,
			WriteDLLFile		= 42,
			RemoveDLLFile		= 43,

			DeleteFileOrDir = 44,
			DeleteFileOrDirWithRelPath = 45,
			WriteFileWithRelPath = 46
		}

		private AgentProcedure agentProcedure;
		private ActionTypeEnum _ActionType;

		virtual
		public AgentProcedure AgentProcedure { get { return agentProcedure; } set { agentProcedure = value; } }
		virtual
		public ActionTypeEnum ActionType { get { return _ActionType; } set { _ActionType = value; } }
		/// <summary>
		/// The getter works the answer out from membership in the owner's ElseActions, and gives
		/// false when there is no owner.
		/// </summary>
		virtual
		public bool IsElseAction { get { if( AgentProcedure == null) { return false; } else return AgentProcedure.ElseActions.Contains( this ); }  set {_IsElseAction = value;} }

		[XmlAttribute]
		virtual
		public bool ContinueOnFailure { get { return _ContinueOnFailure; } set { _ContinueOnFailure = value; } }

		private int _OSTypeNum=0;
		private bool _ContinueOnFailure = false;

		// Param1, Param2, and Param3 are strings since they are set from fields in the script editor
		// they are given protected visibility to discourage other code from directly setting or
		// getting them (we want to use the Param1Value-like property to do this), but we also need
		// them to be visible when we reflect over the classes we have at runtime.
		protected virtual
		string Param1 { get { return _Param1; } set { _Param1 = value; } }
		protected virtual
		string Param2 { get { return _Param2; } set { _Param2 = value; } }
		protected virtual
		string Param3 { get { return _Param3; } set { _Param3 = value; } }

		private bool _IsElseAction = false;
		private string _Param1 = "";
		private string _Param2 = "";
		private string _Param3 = "";



		/// <summary>
		/// Serialized as the XML attribute "scriptName", not under the property name.
		/// </summary>
		[XmlAttribute( AttributeName = "scriptName")]
		virtual public string StepName { get { return _ScriptName; } set { _ScriptName = value; } } string _ScriptName;

		/// <summary>
		/// Example: with no owner the result is -1; as the third entry of Actions, IndexOf gives 2
		/// and the result is 3; in neither list, IndexOf gives -1 and the result is 0. Assignments
		/// have no effect.
		/// </summary>
		virtual public int StepNumber
		{
			get
			{
				if( this.AgentProcedure == null ) return -1;
				if (IsElseAction)
				{
					return AgentProcedure.ElseActions.IndexOf( this ) + 1;
				}
				return AgentProcedure.Actions.IndexOf( this ) + 1;
			}
			set { ;}
		}

		protected string ContinueOnFailureString
		{
			get
			{
				return ContinueOnFailure ? " {Continue on failure}" : "";
			}
		}

		virtual public int OSTypeNum { get { return _OSTypeNum; } set { _OSTypeNum = value; } }



		/// <summary>
		/// Example: type DeleteFile, Param1 "x", other params empty, continue on failure set gives
		/// "DeleteFile ( x, , ) {Continue on failure}".
		/// </summary>
		public override string ToString()
		{
			return string.Format( "{0} ( {1}, {2}, {3}){4}",
				ActionType.ToString(), Param1, Param2, Param3, ContinueOnFailureString);
		}

		/// <summary>
		/// Copies only the three raw parameters; type, name, flags and owner stay as they were.
		/// Returns this so calls can be chained, and a null argument throws NullReferenceException.
		/// </summary>
		virtual
		public AgentProcedureAction UpdateParametersFrom( AgentProcedureAction otherAction )
		{
			Param1 = otherAction.Param1;
			Param2 = otherAction.Param2;
			Param3 = otherAction.Param3;
			return this;
		}

	}
}
