using System;

using System.Xml;
using System.Xml.Serialization;

using Iesi.Collections;


namespace Pridavex.VSA2.ScriptBuilding.IfConditions
{
	/// <summary>
	///		<p>An agent procedure If Condition object represents a condition that decides whether a block of agent procedure actions is executed.</p>
	///		<p>This class is abstract, so it can only be constructed via one of its subclasses.</p>
	///	</summary>
	/// <seealso cref="IfThenProcedureAction"/>
    [XmlInclude(typeof(IfApplicationRunningCondition))]
    [XmlInclude(typeof(IfRegistryValueCondition))]
    [XmlInclude(typeof(IfTrueCondition))]
    [XmlInclude(typeof(IfServiceRunningCondition))]
    [XmlInclude(typeof(IfVariableCondition))]
    [XmlInclude(typeof(IfUserAnswersYesCondition))]
    [XmlInclude(typeof(IfUserLoggedInCondition))]
	public abstract class AgentProcedureIfCondition
	{
		// 	============================================================
		//			C L A S S   V A R I A B L E S
		// 	============================================================

		#region Class Variables

		/// <summary>
		///		Represents the various comparators that an if condition might have.
		/// </summary>
		/// <seealso cref="OppositeComparatorType"/>
		public enum ComparatorType
		{
			None				=	0,
			Exists				=	1,
			Absent				=	2,
			Equals				=	3,
			NotEquals			=	4,
			GreaterThan			=	5,
			GreaterThanOrEqualTo=	6,
			LessThan			=	7,
			LessThanOrEqualTo	=	8,	
			Contains			=	9,
			NotContains			=	10
		}

		#endregion

		// 	============================================================
		//			I N S T A N C E    V A R I A B L E S
		// 	============================================================

		#region Instance Variables

		private int agentProcedureId;
		private AgentProcedure agentProcedure = null;

		#endregion

		// 	============================================================
		//				F I E L D S    A N D    P R O P E R T I E S
		// 	============================================================

		#region Properties

		[XmlIgnore]
		public abstract System.Int32 FunctionNumber
		{
			get;
		}

		public virtual AgentProcedure AgentProcedure
		{
			get{ return agentProcedure; }
			set
			{
				agentProcedure = value;
                if (agentProcedure != null)
                {
                    if (agentProcedure.IfCondition != this)
                    {
                        agentProcedure.IfCondition = this;
                    }
                }
			}
		}

        public virtual string Description 
        {
            get { return ToString();}
        }

        private ComparatorType _Comparator = ComparatorType.None;
        private string _CompareToValue = "";
        private string _Param1 = "";
        private string _Param2 = "";
        private string _Param3 = "";

		[XmlIgnore]
		protected virtual string Param1 { get { return _Param1; } set { _Param1 = value; } }
        [XmlIgnore]
		protected virtual string Param2	{ get { return _Param2; }set { _Param2 = value; }	}
        [XmlIgnore]
		protected virtual string Param3	{get { return _Param3; }set {_Param3 = value; }}
        [XmlIgnore]
		public virtual ComparatorType Comparator {get { return _Comparator; }set {_Comparator = value;	}}
        [XmlIgnore]
		public virtual string CompareToValue {get { return _CompareToValue; } set {	_CompareToValue = value;	}}
      	protected virtual System.Int32 AgentProcedureId{get { return agentProcedureId; }set { agentProcedureId = value; }}
	
		public virtual AgentProcedureIfCondition OppositeIfCondition
		{
			get
			{
				return null;
			}
		}

		#endregion

		// 	============================================================
		//			S T A T I C     M E T H O D S
		// 	============================================================

		#region Static methods

		protected enum OppositeComparatorType
		{
			None				=	ComparatorType.None,
			Exists				=	ComparatorType.Absent,
			Absent				=	ComparatorType.Exists,
			Equals				=	ComparatorType.NotEquals,
			NotEquals			=	ComparatorType.Equals,
			GreaterThan			=	ComparatorType.LessThanOrEqualTo,
			LessThanOrEqualTo	=	ComparatorType.GreaterThan,
			LessThan			=	ComparatorType.GreaterThanOrEqualTo,
			GreaterThanOrEqualTo=	ComparatorType.LessThan,
			Contains			=	ComparatorType.NotContains,
			NotContains			=	ComparatorType.Contains,
		}

		public static ComparatorType OppositeComparator(ComparatorType t)
		{
			string val = Enum.GetName(typeof(OppositeComparatorType), t);
			return (ComparatorType) Enum.Parse(typeof(ComparatorType), val);
		}
		#endregion

		// 	============================================================
		//			M E T H O D S
		// 	============================================================

		#region methods

		/// <summary>
		///		A copy of this condition, so that each test keeps its own comparator and value.
		/// </summary>
		public virtual AgentProcedureIfCondition Clone()
		{
			return (AgentProcedureIfCondition) MemberwiseClone();
		}

		public static string ComparatorString(ComparatorType comparator)
		{
			switch (comparator)
			{
				case ComparatorType.None: return "N/A";
				case ComparatorType.Equals: return "==";
				case ComparatorType.Exists: return "Exists";
				case ComparatorType.Absent: return "Doesn't Exist";
				case ComparatorType.NotEquals: return "<>";
				case ComparatorType.GreaterThan: return ">";
				case ComparatorType.GreaterThanOrEqualTo: return ">=";
				case ComparatorType.LessThan: return "<";
				case ComparatorType.LessThanOrEqualTo: return "<=";
				case ComparatorType.Contains: return "Contains";
				case ComparatorType.NotContains: return "Doesn't Contain";
				default: return "N/A";
			}
		}

		public abstract override string ToString();

        /// <summary>
        ///Informs the C# Xml Serializer that the class is not generating descriptive XSD elements.
        /// </summary>
        public virtual System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }



		#endregion
	}
}
