using System;
using System.Xml.Serialization;

using Pridavex.VSA2.ScriptBuilding;



namespace Pridavex.VSA2.ScriptBuilding.IfConditions
{
	/// <summary>
	///		<p>A Registry Key Exists condition is used by an <see cref="IfThenProcedureAction">Agent Procedure Action</see> to determine if a specified registry key exists on an agent machine.</p>
	/// </summary>
	/// <seealso cref="IfThenProcedureAction"/>
	public class IfRegistryKeyExistsCondition : AgentProcedureIfCondition
	{
		// 	============================================================
		//			C O N S T R U C T O R S
		// 	============================================================

		/// <summary>
		///  Constructor. Set the comparator to Comparator.Exists at instantiation.
		/// </summary>
		public IfRegistryKeyExistsCondition():base(){Comparator = ComparatorType.Exists;} 
		/// <summary>
		/// Constructor. Set the Comparator to Comparator.Exists and set the key at instantiation as well.
		/// </summary>
		/// <param name="regKey"></param>
		public IfRegistryKeyExistsCondition(string regKey):this(){RegistryKey = regKey;}

		// 	============================================================
		//			F I E L D S    A N D    P R O P E R T I E S
		// 	============================================================

		#region Properties


		public override System.Int32 FunctionNumber
		{
			get
			{
				return 5; // ===>>> return here.
			}
		}

		/// <summary>
		/// The registry key to check for.
		/// </summary>
		virtual public string RegistryKey
		{
			get{ return Param1; }
			set{ Param1 = value; }
		}


		#endregion

		// 	============================================================
		//			M E T H O D S
		// 	============================================================

		#region methods

		public override string ToString(){
			return string.Format("Reg Key '{0}' Exists", RegistryKey);
		}


		#endregion


	}
}
