using System;
using System.Xml.Serialization;



namespace Pridavex.VSA2.ScriptBuilding.IfConditions
{
	/// <summary>
	///		<p>A True condition is used by an <see cref="IfThenProcedureAction">Agent Procedure Action</see> when no condition needs to be checked, i.e. it always evaluates to true.</p>
	/// </summary>
	public class IfTrueCondition : AgentProcedureIfCondition
	{
		// 	============================================================
		//			C O N S T R U C T O R S
		// 	============================================================

		/// <summary>
		/// Constructor. Set the comparator to Comparator.None at object instantiation.
		/// </summary>
		public IfTrueCondition():base(){ Comparator = ComparatorType.None; }

		// 	============================================================
		//			F I E L D S    A N D    P R O P E R T I E S
		// 	============================================================

		#region Properties


		public override System.Int32 FunctionNumber
		{
			get
			{
				return 1; // ===>>> return here.
			}
		}

		#endregion

		// 	============================================================
		//			M E T H O D S
		// 	============================================================

		#region methods

		public override System.String ToString(){

			return "True (Always)";
		}


		#endregion
	}
}
