using System;

using Iesi.Collections.Generic;

namespace Pridavex.Model {
	/// <summary>
	/// Object for NHibernate mapped table 'MachGroup'.
	/// </summary>
	public class MachGroup
	{
		#region Constructors

		/// <summary>
		/// Mapped by NHibernate, which needs the public parameterless constructor and virtual
		/// members for proxies.
		/// </summary>
		public MachGroup() { }

		#endregion

		#region Public Properties

		/// <summary>
        ///  identity {component/@index/@identity} to represent this object uniquely
        /// </summary>
        public virtual decimal Id {
			get {return _Id;}
			set {_Id = value;}
		}

		/// <summary>
		/// Field: NVARCHAR
		/// </summary>
		public virtual string GroupName {
			get {return _GroupName;}
			set {_GroupName = value;}
		}

		/// <summary>
		/// Field: GroupId
		/// </summary>
		public virtual string GroupId {
			get {return _GroupId;}
			set {_GroupId = value;}
		}

		/// <summary>
		/// Field: NVARCHAR
		/// </summary>
		public virtual string ReverseName {
			get {return _ReverseName;}
			set {_ReverseName = value;}
		}

        /// <summary>
        /// Field: NUMERIC
        /// </summary>
        public virtual decimal PartitionId
        {
            get { return _PartitionId; }
            set { _PartitionId = value; }
        }

		/// <summary>
		/// Field: NUMERIC
		/// </summary>
		public virtual decimal OrgId {
			get {return _OrgId;}
			set {_OrgId = value;}
		}

		#endregion

		#region Private Instance Fields

		private string _GroupName;
		private string _GroupId;
		private string _ReverseName;
		private decimal _PartitionId;
		private decimal _OrgId;
		private decimal _Id;

		#endregion
	}
}
