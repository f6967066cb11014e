using System;
using System.Xml;
using System.Xml.Serialization;



namespace Pridavex.VSA2.ScriptBuilding.IfConditions
{
	/// <summary>
	/// Condition that checks whether an application is running.
	/// </summary>
	public class IfApplicationRunningCondition : AgentProcedureIfCondition
	{
		public IfApplicationRunningCondition(  ) :base(){ Comparator = ComparatorType.Exists; }

		// 	============================================================
		//			F I E L D S    A N D    P R O P E R T I E S
		// 	============================================================

		#region Properties

		public override System.Int32 FunctionNumber{ get{return 7; }}

		[XmlAttribute]
		public virtual string ApplicationName{ get{ return Param1; }set { Param1 = value;}}

		#endregion

		// 	============================================================
		//			M E T H O D S
		// 	============================================================

		#region methods

		public override string ToString(){
				return string.Format("Application '{0}' is running", ApplicationName);

		}


		#endregion


	}
}
