using Iesi.Collections.Generic;

namespace Pridavex.Model {
	/// <summary>
	/// SiteParams is an object representing a database table.
	/// </summary>
	public class SiteParams
	{
		#region Constructors

		public SiteParams() { }

		#endregion

		#region Public Properties

		/// <summary>
		/// The key is protected, so code outside the class and its subclasses cannot read or set
		/// it.
		/// </summary>
		protected virtual string Id {
			get {return _Id;}
			set {_Id = value;}
		}

		/// <summary>
		/// Field: INT
		/// </summary>
		public virtual int VSAversion {
			get {return _VSAversion;}
			set {_VSAversion = value;}
		}

		#endregion

		#region Private Instance Fields

		private string _Id;
		private int _VSAversion;

		#endregion
	}
}
