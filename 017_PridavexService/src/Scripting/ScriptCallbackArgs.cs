using Pridavex.Model;

namespace Pridavex.Service.Scripting
{
	/// <summary>
	/// The outcome of one script run on an agent, as handed to the script's callback handler.
	/// </summary>
	public class ScriptCallbackArgs
	{
		/// <summary>
		/// Where in the script the agent stopped when it reported back.
		/// </summary>
		public enum ScriptExitPointType
		{
			Unknown,
			ExecuteFileCompletionCode
		}

		private readonly Script script;
		private readonly Agent agent;
		private readonly bool error;
		private readonly string errorMessage;
		private int scriptStep;
		private ScriptExitPointType scriptExitPoint = ScriptExitPointType.Unknown;

		public ScriptCallbackArgs(Script script, Agent agent, bool error, string summary)
		{
			this.script = script;
			this.agent = agent;
			this.error = error;
			this.errorMessage = summary;
		}

		public Script Script { get { return script; } }

		public Agent Agent { get { return agent; } }

		public bool Error { get { return error; } }

		/// <summary>
		/// The summary the agent sent back.
		/// </summary>
		public string ErrorMessage { get { return errorMessage; } }

		public int ScriptStep
		{
			get { return scriptStep; }
			set { scriptStep = value; }
		}

		public ScriptExitPointType ScriptExitPoint
		{
			get { return scriptExitPoint; }
			set { scriptExitPoint = value; }
		}
	}
}
