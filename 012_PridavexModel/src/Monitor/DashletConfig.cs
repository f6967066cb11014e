using System;

using Iesi.Collections.Generic;

namespace Pridavex.Model.Monitor {
	/// <summary>
	/// Object for NHibernate mapped table 'Dashlets'.
	/// DashletConfig è un oggetto di tipo tabella.
    /// E' associata alla Tabella del DB denominata Dashlets.
    /// </summary>
    [CLSCompliant(false)]
    public class DashletConfig 
	{
		#region Constructors

		/// <summary>
		/// Mapped by NHibernate to the Dashlets table; MachineFilter length is bounded by the
		/// NVARCHAR(512) column, not by this class.
		/// </summary>
		public DashletConfig() { }

		#endregion

		#region Public Properties

		/// <summary>
		/// identity {component/@index/@identity} to represent this object uniquely
		/// </summary>
		public virtual int Id 
        {
			get {return _Id;}
			set {_Id = value;}
		}

		/// <summary>
		/// Field: NVARCHAR(512)
		/// </summary>
		public virtual string MachineFilter 
        {
			get {return _MachineFilter;}
			set {_MachineFilter = value;}
		}

		#endregion

		#region Private Instance Fields

		private int _Id;
		private string _MachineFilter;

		#endregion
	}
}
