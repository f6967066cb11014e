using System;

using Iesi.Collections.Generic;

namespace Pridavex.Model.Reports {
	/// <summary>
	/// Object for NHibernate mapped table 'Reports'.
	/// </summary>
	[Serializable]
    [CLSCompliant(false)]
    public class AVReport
	{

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
		public virtual string ReportName 
        {
			get {return _ReportName;}
			set {_ReportName = value;}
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
		/// Field: BIT
		/// </summary>
		public virtual bool CFGProfileDetails 
        {
			get {return _CFGProfileDetails;}
			set {_CFGProfileDetails = value;}
		}

		/// <summary>
		/// Field: BIT
		/// </summary>
		public virtual bool CFGAssignedProfile 
        {
			get {return _CFGAssignedProfile;}
			set {_CFGAssignedProfile = value;}
		}
		
		/// <summary>
		/// Field: BIT
		/// </summary>
		public virtual bool CFGLicenseExpiration 
        {
			get {return _CFGLicenseExpiration;}
			set {_CFGLicenseExpiration = value;}
		}

		/// <summary>
		/// Field: BIT
		/// </summary>
		public virtual bool CFGVersion 
        {
			get {return _CFGVersion;}
			set {_CFGVersion = value;}
		}

		/// <summary>
		/// Field: BIT
		/// </summary>
		public virtual bool CFGInstaller 
        {
			get {return _CFGInstaller;}
			set {_CFGInstaller = value;}
		}

		/// <summary>
		/// Field: BIT
		/// </summary>
		public virtual bool CFGInstallTime 
        {
			get {return _CFGInstallTime;}
			set {_CFGInstallTime = value;}
		}

		/// <summary>
		/// Field: BIT
		/// </summary>
		public virtual bool CFGAlarmSettings 
        {
			get {return _CFGAlarmSettings;}
			set {_CFGAlarmSettings = value;}
		}

		/// <summary>
		/// Field: BIT
		/// </summary>
		public virtual bool CTSummary 
        {
			get {return _CTSummary;}
			set {_CTSummary = value;}
		}

		/// <summary>
		/// Field: BIT
		/// </summary>
		public virtual bool CTCategorySummary 
        {
			get {return _CTCategorySummary;}
			set {_CTCategorySummary = value;}
		}
		
		/// <summary>
		/// Field: BIT
		/// </summary>
		public virtual bool CTCurrentThreats 
        {
			get {return _CTCurrentThreats;}
			set {_CTCurrentThreats = value;}
		}

		/// <summary>
        /// Field: INT
        /// </summary>
        public virtual int ViewId
        {
            get { return _ViewId; }
            set { _ViewId = value; }
        }

		#endregion

		#region Private Instance Fields

		private int _Id;
		private string _ReportName;
		private string _Description;
		private bool _CTSummary;
		private bool _CTCategorySummary;
		private bool _CTCurrentThreats;
		private bool _CFGInstallTime;
		private bool _CFGInstaller;
		private bool _CFGVersion;
		private bool _CFGLicenseExpiration;
		private bool _CFGAssignedProfile;
		private bool _CFGProfileDetails;
		private bool _CFGAlarmSettings;
        private int _ViewId;

		#endregion

	}
}
