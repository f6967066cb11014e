using System;

using Iesi.Collections.Generic;

namespace Pridavex.Model.Monitor {
	/// <summary>
	/// Suspend è un oggetto di tipo tabella.
    /// E' associata alla Tabella del DB denominata Suspend.
    /// </summary>
    [CLSCompliant(false)]
    public class MonitorSuspend 
	{
		#region Constructors

		public MonitorSuspend() { }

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
		/// Field: NUMERIC
		/// </summary>
		public virtual Agent Agent 
        {
			get {return _Agent;}
			set {_Agent = value;}
		}

		/// <summary>
		/// Field: DATETIME
		/// </summary>
		public virtual DateTime StartSuspend 
        {
			get {return _StartSuspend;}
			set {_StartSuspend = value;}
		}

		/// <summary>
		/// Field: DATETIME
		/// </summary>
		public virtual DateTime EndSuspend 
        {
			get {return _EndSuspend;}
			set {_EndSuspend = value;}
		}
		
		/// <summary>
		/// Field: INT
		/// </summary>
		public virtual int RecurInterval 
        {
			get {return _RecurInterval;}
			set {_RecurInterval = value;}
		}

		/// <summary>
		/// Field: INT
		/// </summary>
		public virtual int RecurMonth 
        {
			get {return _RecurMonth;}
			set {_RecurMonth = value;}
		}

		/// <summary>
		/// Both bounds are exclusive and use local time; RecurInterval and RecurMonth are not
		/// considered, so only the single stored window counts.
		/// </summary>
		public virtual bool IsInEffect()
		{
			return this.StartSuspend < DateTime.Now && this.EndSuspend > DateTime.Now;
		}
		
		#endregion

		#region Private Instance Fields

		private int _Id;
		private Agent _Agent;
		private DateTime _StartSuspend;
		private DateTime _EndSuspend;
		private int _RecurInterval;
		private int _RecurMonth;

		#endregion
	}
}
