using System;
using System.Xml;
using System.Xml.Serialization;

using Pridavex.VSA2.ScriptBuilding;

namespace Pridavex.VSA2.ScriptBuilding.IfConditions
{
	/// <summary>
	///		<p>A Registry Value condition is used by an <see cref="IfThenProcedureAction">Agent Procedure Action</see> to determine if a specified registry value on an agent machine meets some comparison criterian. The opposite condition can be obtained via <see cref="OppositeIfCondition"/>.</p>
	/// </summary>
	public class IfRegistryValueCondition : AgentProcedureIfCondition
	{
		// 	============================================================
		//			C O N S T R U C T O R S
		// 	============================================================
		///<summary>
		/// Default Constructor.
		///</summary>
		public IfRegistryValueCondition():base(){}

		// 	============================================================
		//			F I E L D S    A N D    P R O P E R T I E S
		// 	============================================================

		#region Properties



		public override System.Int32 FunctionNumber{ get{return 2; }}


		new virtual public ComparatorType Comparator{get{return base.Comparator;}set{base.Comparator=value;}}

		/// <summary>
		///		The Registry Key this object will be checking.
		/// </summary>
		[XmlAttribute]
		virtual public string RegistryKey{get{return Param1;}set{Param1 = value;}}

		/// <summary>
		///		The Registry Value to check for.
		/// </summary>
		[XmlAttribute]
		new virtual public string CompareToValue
		{
			get{return base.CompareToValue;}
			set{base.CompareToValue = value;}
		}


		#endregion

		// 	============================================================
		//			M E T H O D S
		// 	============================================================

		#region methods

		public override AgentProcedureIfCondition OppositeIfCondition
		{
			get
			{
				IfRegistryValueCondition opposite = new IfRegistryValueCondition();
				opposite.RegistryKey = this.RegistryKey;
				AgentProcedureIfCondition current = this.AgentProcedure == null ? null : this.AgentProcedure.IfCondition;
				opposite.AgentProcedure = this.AgentProcedure;
				if (current != null) this.AgentProcedure.IfCondition = current;
				opposite.CompareToValue = this.CompareToValue ;
				opposite.Comparator = OppositeComparator(this.Comparator);
				return opposite;
			}
		}


		public override string ToString()
		{	
			// formatting if it doesn't exist
			if ((Comparator == ComparatorType.Exists) || (Comparator == ComparatorType.Absent))
			{
				return string.Format("Registry Value '{0}' {1}", RegistryKey, IfConditions.AgentProcedureIfCondition.ComparatorString(Comparator));
			}
			return string.Format("Registry Value '{0}' {1} '{2}'", RegistryKey, IfConditions.AgentProcedureIfCondition.ComparatorString(Comparator), CompareToValue);
	}


		#endregion
	}
}
