using System;

using Iesi.Collections.Generic;

namespace Pridavex.Model.Reports {
	/// <summary>
	/// Object for NHibernate mapped table 'SchedulesReports'.
	/// </summary>
	[Serializable]
    [CLSCompliant(false)]
    public class ScheduledReport 
	{
		#region Public Properties

		public virtual string AdminName 
		{
			get {return _AdminName;}
			set {_AdminName = value;}
		}

		/// <summary>
		/// Field: NVARCHAR
		/// </summary>
		public virtual string ReportName 
        {
			get {return _ReportName;}
			set {_ReportName = value;}
		}

		/// <summary>
		/// Field: INT
		/// </summary>
		public virtual int SchedId 
        {
			get {return _SchedId;}
			set {_SchedId = value;}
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
		/// Gets or sets the session filter settings.
		/// </summary>
		/// <value>The session filter settings.</value>
		public virtual Session.SessionFilterSettings ViewSpecification
		{
			get { return this._ViewSpecification; }
			set { this._ViewSpecification = value; }
		}

		#endregion

		#region Private Instance Fields

		private string _AdminName;
		private string _ReportName;
		private int _SchedId;
		private string _MachineFilter;
		private string _GroupFilter;
		private Session.SessionFilterSettings _ViewSpecification;

		#endregion
	}
}
