using System;

using Iesi.Collections.Generic;

namespace Pridavex.Model {
    /// <summary>
    /// Object for NHibernate mapped table 'PartnerLicense'.
    /// </summary>
    [CLSCompliant(false)]
    public class PartnerLicense
    {
		#region Constructors

		/// <summary>
		/// Mapped by NHibernate; PartnerApp is a reference to the mapped partner application
		/// entity, not a stored string.
		/// </summary>
		public PartnerLicense() { }

		#endregion

		#region Public Properties

		/// <summary>
		/// Field: NUMERIC
		/// </summary>
		public virtual decimal PartitionId {
			get {return _PartitionId;}
			set {_PartitionId = value;}
		}
		
		/// <summary>
		/// Field: LicenseType
		/// </summary>
		public virtual int LicenseType {
			get {return _LicenseType;}
			set {_LicenseType = value;}
		}

		/// <summary>
		/// Field: INT
		/// </summary>
		public virtual int MaxCount {
			get {return _MaxCount;}
			set {_MaxCount = value;}
		}

		/// <summary>
		/// Field: NVARCHAR
		/// </summary>
		public virtual string ProductLicenseId {
			get {return _ProductLicenseId;}
			set {_ProductLicenseId = value;}
		}

		/// <summary>
		/// Field: NVARCHAR
		/// </summary>
		public virtual PartnerApp PartnerApp {
			get {return _PartnerApp;}
			set {_PartnerApp = value;}
		}
        #endregion

        #region Private Instance Fields

        private decimal _PartitionId;
        private int _LicenseType;
        private int _MaxCount;
        private string _ProductLicenseId;
        private PartnerApp _PartnerApp;

		#endregion
    }
}
