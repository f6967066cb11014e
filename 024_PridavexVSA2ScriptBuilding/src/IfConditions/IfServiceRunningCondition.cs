using System;
using System.Xml.Serialization;



namespace Pridavex.VSA2.ScriptBuilding.IfConditions
{
	/// <summary>
	/// Condition that checks whether a service is running.
	/// </summary>
	public class IfServiceRunningCondition : AgentProcedureIfCondition
	{
		public IfServiceRunningCondition():base(){}

		// 	============================================================
		//			F I E L D S    A N D    P R O P E R T I E S
		// 	============================================================

		#region Properties

		public override System.Int32 FunctionNumber{ get{return 10; }}


		
		/// <summary>
		/// The name of the service.
		/// </summary>
		virtual public string ServiceName{get{return Param1;}set{Param1=value;}}


		#endregion

		// 	============================================================
		//			M E T H O D S
		// 	============================================================

		#region methods

		public override string ToString(){
			return string.Format("Service '{0}' is Running", ServiceName);
		}


		#endregion
	}
}
