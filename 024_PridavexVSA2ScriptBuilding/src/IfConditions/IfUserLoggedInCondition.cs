using System;
using System.Xml.Serialization;



namespace Pridavex.VSA2.ScriptBuilding.IfConditions
{
	/// <summary>
	///		<p>An If User Logged In condition is used by an <see cref="IfThenProcedureAction">Agent Procedure Action</see> to determine if a user is logged in on a machine.</p>
	/// </summary>
	public class IfUserLoggedInCondition : AgentProcedureIfCondition
	{
		public IfUserLoggedInCondition():base(){}

		// 	============================================================
		//			F I E L D S    A N D    P R O P E R T I E S
		// 	============================================================

		#region Properties

		public override System.Int32 FunctionNumber{ get{return 9; }}

		virtual public string Username{get{ return Param1; }set{ Param1 = value;}}

		#endregion

		// 	============================================================
		//			M E T H O D S
		// 	============================================================

		#region methods

		public override string ToString(){
			return string.Format("If User '{0}' is Logged In", Username);
		}


		#endregion


	}
}
