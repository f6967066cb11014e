using System;
using System.Xml.Serialization;

using Iesi.Collections;



namespace Pridavex.VSA2.ScriptBuilding.IfConditions
{
	/// <summary>
	///		<p>An 'If User Answers Yes' condition is used by an <see cref="IfThenProcedureAction">Agent Procedure Action</see> to present the logged on user with a prompt and ask for Yes or No input with a specified timeout in minutes.</p>
	///	</summary>
	///	<seealso cref="IfThenProcedureAction"/>
	public class IfUserAnswersYesCondition : AgentProcedureIfCondition
	{
		// 	============================================================
		//			C O N S T R U C T O R S
		// 	============================================================

		/// <summary>
		/// Default constructor
		/// </summary>
		public IfUserAnswersYesCondition():base(){}

		/// <summary>
		/// Constructor that takes the question, timeout, yes label and no label.
		/// </summary>
		/// <param name="question"></param>
		/// <param name="timeout"></param>
		/// <param name="yesMessage"></param>
		/// <param name="noMessage"></param>
		/// <remarks>
		///	The timeout value is the number of minutes this dialog stays open.
		/// </remarks>
		public IfUserAnswersYesCondition(string question, string yesMessage, string noMessage, int timeout):this(){
			Question = question;
			Timeout = timeout;
			YesMessage = yesMessage;
			NoMessage = noMessage;
		}



		// 	============================================================
		//			F I E L D S    A N D    P R O P E R T I E S
		// 	============================================================

		#region Properties


		private string _NoMessage;
		private string _Question;
		private string _YesMessage;

		/// <summary>
		/// The yes message. Returned when the user answers yes.
		/// </summary>
		virtual public string YesMessage{get{return _YesMessage;}set{_YesMessage=value;}}

		/// <summary>
		/// The no message. Returned when the user answers no.
		/// </summary>
		virtual public string NoMessage { get { return _NoMessage; } set { _NoMessage = value; } }
        protected override System.String Param1
        {
            get
            {
                // sample: +++YES:Yes (yep)+++ +++NO:No (no way)+++ Is this a yes no question? 
                return (string.IsNullOrEmpty(YesMessage) ? "" : string.Format("+++YES:{0}+++", YesMessage)) +
                    (string.IsNullOrEmpty(NoMessage) ? "" : string.Format("+++NO:{0}+++", NoMessage)) +
                    Question;
            }
            set
            {
                string p1 = value.Trim();
                if (p1.StartsWith("+++YES:"))
                {
                    // remove +++YES:
                    p1 = p1.Substring(7);
                    // get the yes message by grabbing the message that 
                    // is before the first +++ we find
                    YesMessage = p1.Substring(0, p1.IndexOf("+++"));
                    // remove the yes value
                    p1 = p1.Substring(p1.IndexOf("+++") + 3);
                }

                if (p1.StartsWith("+++NO:"))
                {
                    // remove +++NO:
                    p1 = p1.Substring(6);
                    // get the no message by grabbing the message that 
                    // is before the first +++ we find
                    NoMessage = p1.Substring(0, p1.IndexOf("+++"));
                    // remove the no value
                    p1 = p1.Substring(p1.IndexOf("+++") + 3);
                }

                Question = p1;

            }
        }

		/// <summary>
		/// Override the FunctionNumber
		/// </summary>
		public override System.Int32 FunctionNumber{ get{return 6; }}

		/// <summary>
		/// The text of the user answers yes to prompt.
		/// </summary>
		virtual public string Question{get{return _Question;}set{_Question=value;}}

		/// <summary>
		/// Timeout period for the user prompt in minutes. 
		/// </summary>
		virtual public int Timeout{get{return System.Convert.ToInt32(Param2);}set{Param2=value.ToString();}}


		#endregion

		// 	============================================================
		//			M E T H O D S 
		// 	============================================================

		#region methods

		public override string ToString(){
			return string.Format("User Answers '{0}' Within {1} Minutes When Asked '{2}'", YesMessage, Timeout, Question);
		}


		#endregion
	}
}
