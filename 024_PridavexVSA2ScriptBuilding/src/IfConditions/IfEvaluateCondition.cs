using System;
using System.Xml.Serialization;


namespace Pridavex.VSA2.ScriptBuilding.IfConditions
{
	/// <summary>
	///		<p>An Evaluate condition is used by an agent procedure action to evaluate an expression.</p>
	/// </summary>
	public class IfEvaluateCondition : AgentProcedureIfCondition
	{
		 // 	============================================================
		//			C O N S T R U C T O R S
		// 	============================================================


		/// <summary>
		///		Initializes a new instance of the IfEvaluateCondition class
		/// </summary>
		public IfEvaluateCondition():base(){ Comparator = ComparatorType.None; }

		// 	============================================================
		//			F I E L D S    A N D    P R O P E R T I E S
		// 	============================================================
		#region Properties

		public override System.Int32 FunctionNumber{ get{return 11; }}


		#endregion

		// 	============================================================
		//			M E T H O D S
		// 	============================================================

		#region methods

		public override string ToString(){
			return "Evaluate";
		}


		#endregion
	}
}
