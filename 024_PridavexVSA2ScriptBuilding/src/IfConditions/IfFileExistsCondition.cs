using System;
using System.Xml.Serialization;


namespace Pridavex.VSA2.ScriptBuilding.IfConditions
{
	/// <summary>
	///		<p>An If File Exists condition is used by an <see cref="IfThenProcedureAction">Agent Procedure Action</see> to determine if a specified file exists on an agent machine.</p>
	/// </summary>
	/// <seealso cref="IfThenProcedureAction"/>
	public class IfFileExistsCondition : AgentProcedureIfCondition
	{
		private bool _RelativeToDir	= false;

		// 	============================================================
		//			C O N S T R U C T O R S
		// 	============================================================

		/// <summary>
		/// Constructor. Set the Comparator to Comparator.Exists when the object is instantiated.
		/// </summary>
		public IfFileExistsCondition():base(){Comparator = ComparatorType.Exists;}
		/// <summary>
		/// Constructor. Set the path at instantiation as well.
		/// </summary>
		/// <param name="filePath"></param>
		public IfFileExistsCondition(string filePath):this(){FilePath = filePath;}
			

		// 	============================================================
		//			F I E L D S    A N D    P R O P E R T I E S
		// 	============================================================

		#region  Properties
		public override System.Int32 FunctionNumber
		{
			get
			{
				if(PathRelative){
					return 4;
				}
				return 3;   // ===>>> return here.
			}
		}

		/// <summary>
		///		The Path to check for.
		/// </summary>
		virtual public string FilePath
		{
			get{ return Param1; }
			set{ Param1 = value; }
		}

		/// <summary>
		///		If TRUE, the specified file path is relative to the Agent's local data directory.
		/// </summary>
		virtual public bool PathRelative
		{
			get{ return _RelativeToDir; }
			set{ _RelativeToDir = value; }
		}

		#endregion

		// 	============================================================
		//			M E T H O D S
		// 	============================================================

		#region methods

		public override string ToString(){
			return string.Format("File '{0}' Exists", FilePath);
		}


		#endregion
	}
}
