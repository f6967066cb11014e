using System;

using Iesi.Collections.Generic;

namespace Pridavex.Model.Monitor {
	/// <summary>
	/// MonitorCollection è un oggetto di tipo tabella.
    /// E' associata alla Tabella del DB denominata MonitorCollection.
    /// </summary>
    [CLSCompliant(false)]
    public class MonitorCollection 
	{
		#region Constructors

		/// <summary>
		/// Mapped by NHibernate to the MonitorCollection table; members are virtual for proxies.
		/// </summary>
		public MonitorCollection() { }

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
		/// Field: NVARCHAR
		/// </summary>
		public virtual string Description 
        {
			get {return _Description;}
			set {_Description = value;}
		}

		/// <summary>
		/// Field: NVARCHAR
		/// </summary>
		public virtual string Note 
        {
			get {return _Note;}
			set {_Note = value;}
		}

		#endregion

		#region Private Instance Fields

		private int _Id;
		private string _Description;
		private string _Note;

		#endregion
	}
}
