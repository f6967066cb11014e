/*
 * Models one step of a script: an action kind from ActionTypeEnum, three string parameter slots
 * and a continue-on-failure flag. Subclasses map their own properties onto the protected
 * Param1–Param3 slots, and some override a slot to encode flags. ToString and UpdateParametersFrom
 * go through the virtual Param properties, so they see each subclass's encoding. A step finds its
 * place only through its owning Script: IsElseAction and StepNumber look the step up in that
 * script's ElseActions or Actions list each time they are read.
 */
using System;
using System.Xml.Serialization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Pridavex.Model.Scripting
{
	public class ScriptAction
	{
		#region members		

		private int _Id;
		private String _Param1 = "";
		private String _Param2 = "";
		private string _Param3 = "";		
		
		private bool _ContinueOnFailure = false;
		private int _OSTypeNum = 0; 
		private string _ScriptName;
		private bool _IsElseAction = false;
		private int _StepNumber;
		Script _Script;
		ActionTypeEnum _ActionType;
		#endregion

		#region Enums
		public enum ActionTypeEnum
		{			
			ExecuteScript=1,
			GetDirectoryPathFromRegistry=2,
			DeleteFile=3,
			DeleteFileInDirectoryPath=4,
			WriteFile=5,
			WriteFileInDirectoryPath=6,
			ExecuteFile=7,
			ExecuteFileInDirectoryPath=8,
			DeleteRegistryValue=9,
			DeleteRegistryKey=10,
			SetRegistryValue=11,
			SendMessage=12,
			SendURL=13,
			RenameLockedFile=14,
			RenameLockedFileInDirectoryPath=15,
			Reboot=18,
			CollectAuditInfo=19,
			ExecuteShellCommand=20,
			CloseApplication=21,
			GetFile=22,
			GetFileInDirectoryPath=23,
			PauseScript=24,
			WriteScriptLogEntry=25,
			GetVariable=26,
			ExecuteAgentDLLFunction=27,
			ExcuteApplicationAndRedirectOutput=28,
			ScheduleScript=29,
			SendEmail=30,
			ImpersonateUser=31,
			UserCredential=32,			
			WriteDirectory=33,
			GetURL=34,
			GetWindowsServices=35,
			GetWindowsAddRemovePrograms=36,
			AppendTextFileFromTarget = 37,
			GetCIDproperty = 38,

		}

		#endregion



		#region Public Properties

		public virtual Script Script
		{
			get { return _Script; }
			set { _Script = value; }
		}
		public virtual ActionTypeEnum ActionType
		{
			get
			{
				return _ActionType;
			}
			set
			{
				_ActionType = value;
			}
		}
		public virtual bool IsElseAction
		{
			get
			{	
				// The getter works out else-membership from the owning script's ElseActions list
				// on every read; a step with no script counts as a main action.
				if (Script== null)
					return false;
				else
					return Script.ElseActions.Contains(this);	
			}
			set { _IsElseAction=value; }
		}
		[XmlAttribute()]
		public virtual Boolean ContinueOnFailure
		{
			get { return _ContinueOnFailure; }
			set { _ContinueOnFailure = value; }
		}

		
		protected int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}

		virtual protected string Param1
		{
			get { return _Param1; }
			set { _Param1 = value; }
		}

		virtual protected string Param2
		{
			get { return _Param2; }
			set { _Param2 = value; }
		}

		virtual protected string Param3
		{
			get { return _Param3; }
			set { _Param3 = value; }
		}

		[XmlAttribute(AttributeName ="scriptName")]
		public virtual string StepName
		{
			get { return _ScriptName; }
			set { _ScriptName = value; }
		}

		

		public virtual int StepNumber
		{
			get 
			{
				// Returns -1 when there is no script, otherwise the 1-based position in the list
				// that IsElseAction selects; a step missing from that list gives IndexOf -1 + 1 =
				// 0.
				if (Script == null)
					return -1;
				else
					if (IsElseAction)
						return Script.ElseActions.IndexOf(this) + 1;
				    else 
						return Script.Actions.IndexOf(this) + 1;
			}
		
		}


		protected string ContinueOnFailureString
		{
			get
			{
				if (ContinueOnFailure)
					return " {Continue on failure}";
				else
					return "";
			
			}
		}


		public virtual int OSTypeNum
		{
			get { return _OSTypeNum; }
			set { _OSTypeNum = value; }
		}


		#endregion

		#region ToString
		public override string ToString()
		{
			// Example: ActionType SendURL, Param1 "a", empty Param2 and Param3, and
			// ContinueOnFailure true give "SendURL ( a, , ) {Continue on failure}".
			return string.Format( "{0} ( {1}, {2}, {3}){4}", ActionType, Param1, Param2, Param3, ContinueOnFailureString);
		}
		#endregion

		#region UpdateParametersFrom
		/// <summary>
		/// Takes the parameters of an action of the same kind, so a stored step follows a rebuilt one.
		/// </summary>
		public virtual ScriptAction UpdateParametersFrom(ScriptAction otherAction)
		{
			// Only the three slots are copied, through the virtual properties, so any flags a
			// subclass encodes in a slot come along; ContinueOnFailure and fields kept outside the
			// slots stay unchanged, and a null argument throws.
			Param1 = otherAction.Param1;
			Param2 = otherAction.Param2;
			Param3 = otherAction.Param3;
			return this;
		}
		#endregion
	}
}
