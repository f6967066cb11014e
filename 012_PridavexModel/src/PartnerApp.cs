using System;

using Iesi.Collections.Generic;

namespace Pridavex.Model {
    /// <summary>
    /// Object for NHibernate mapped table 'partnerapp'.
    /// </summary>
    public class PartnerApp
    {
				#region Constructors

				/// <summary>
				/// Mapped by NHibernate, which needs the public parameterless constructor and
				/// virtual members for proxies.
				/// </summary>
				public PartnerApp() {}

				#endregion

				#region Public Properties


				/// <summary>
				/// Field: NVARCHAR
				/// </summary>
				public virtual string Name {
					get {return _Name;}
					set {_Name = value;}
				}

				/// <summary>
				/// Field: NUMERIC
				/// </summary>
				public virtual decimal PartitionId {
					get {return _PartitionId;}
					set {_PartitionId = value;}
				}


				/// <summary>
				/// Field: NVARCHAR
				/// </summary>
				public virtual string ReleaseNumber {
					get {return _ReleaseNumber;}
					set {_ReleaseNumber = value;}
				}

				/// <summary>
				/// Field: NVARCHAR
				/// </summary>
				public virtual string Version {
					get {return _Version;}
					set {_Version = value;}
				}

				/// <summary>
				/// Field: CHAR
				/// </summary>
				public virtual string ActivatedFlag {
					get {return _ActivatedFlag;}
					set {_ActivatedFlag = value;}
				}

				/// <summary>
				/// Field: CHAR
				/// </summary>
				public virtual string Status {
					get {return _Status;}
					set {_Status = value;}
				}

				#endregion

				#region Private Instance Fields

				private decimal _PartitionId;
				private string _ReleaseNumber;
				private string _Version;
				private string _ActivatedFlag;
				private string _Status;
				private string _Name;

				#endregion
    }
}
