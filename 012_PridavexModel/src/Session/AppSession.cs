using System;

using Iesi.Collections.Generic;

namespace Pridavex.Model.Session {
	/// <summary>
	/// AppSession è un oggetto di tipo tabella.
	/// E' associata alla Tabella del DB denominata AspNetSessions.
	/// </summary>
    [CLSCompliant(false)]
    public class AppSession 
	{
		#region Constructors

		/// <summary>
		/// Mapped by NHibernate to the AspNetSessions table; all members are virtual so proxies can
		/// override them.
		/// </summary>
		public AppSession() { }

		#endregion

		#region Public Properties

		/// <summary>
		/// Field: INT
		/// </summary>
		public virtual int AppSessionId 
        {
			get {return _AppSessionId;}
			set {_AppSessionId = value;}
		}

		/// <summary>
		/// Field: INT
		/// </summary>
		public virtual int AdminId 
        {
			get {return _AdminId;}
			set {_AdminId = value;}
		}

		/// <summary>
		/// Field: NVARCHAR
		/// </summary>
		public virtual string PartitionStr 
        {
			get {return _PartitionStr;}
			set {_PartitionStr = value;}
		}


		/// <summary>
		/// Field: NVARCHAR
		/// </summary>
		public virtual decimal PartitionId 
        {
			get {return _PartitionId;}
			set {_PartitionId = value;}
		}

		/// <summary>
		/// Field: NVARCHAR
		/// </summary>
		public virtual string MachineFilter 
        {
			get {return _MachineFilter;}
			set {_MachineFilter = value;}
		}

		/// <summary>
		/// Field: NVARCHAR
		/// </summary>
		public virtual string GroupFilter 
        {
			get {return _GroupFilter;}
			set {_GroupFilter = value;}
		}

		/// <summary>
		/// Field: INT
		/// </summary>
		public virtual int ViewId 
        {
			get {return _ViewId;}
			set {_ViewId = value;}
		}

		/// <summary>
		/// Field: INT
		/// </summary>
		public virtual string AdminScopeStr 
        {
			get {return _AdminScopeStr;}
			set {_AdminScopeStr = value;}
		}

		/// <summary>
		/// Field: INT
		/// </summary>
		public virtual int AdminGroupId 
        {
			get {return _AdminGroupId;}
			set {_AdminGroupId = value;}
		}

		/// <summary>
		/// Field: INT
		/// </summary>
		public virtual int RowPerPage 
        {
			get {return _RowPerPage;}
			set {_RowPerPage = value;}
		}

		/// <summary>
		/// Only AdminGroupId 2 counts as master admin; any other value, including the default 0,
		/// does not.
		/// </summary>
		public virtual bool IsMasterAdmin 
        {
			get {return this.AdminGroupId == 2;}
		}

		#endregion

		#region Private Instance Fields

		private int _AppSessionId;
		private int _AdminId;
		private string _PartitionStr;
		private decimal _PartitionId;
		private string _MachineFilter;
		private string _GroupFilter;
		private int _ViewId;
		private string _AdminScopeStr;
		private int _AdminGroupId;
		private int _RowPerPage;

		#endregion
	}
}
