using System;
namespace Pridavex.Collector.Monitoring.Model {
	#region HostService
	/// <summary>
	///    A service detected after the network scan
	/// </summary>
	[Serializable]
	public class HostService {
		#region Public Properties

		private String _Name;
		/// <summary>
		///    The name of the hosted service
		/// </summary> 
		public String Name {
			get { return _Name; }
			set { _Name = value; }
		}

		private int _State;
		/// <summary>
		///   The state of the service
		/// </summary>
		public int State {
			get { return _State; }
			set { _State = value; }
		}

		private int _Memory;
		/// <summary>
		///   The memory used by the service
		/// </summary>
		public int Memory {
			get { return _Memory; }
			set { _Memory = value; }
		}

		private DateTime _ScanTime;
		/// <summary>
		///  The time when the service was detected
		/// </summary>
		public DateTime ScanTime {
			get { return _ScanTime; }
			set { _ScanTime = value; }
		}

		private String _OidKey;
		/// <summary>
		///    The OID key of the SNMP OID that reported this information (if applicable)
		/// </summary>
		public String OidKey
		{
			get { return _OidKey; }
			set { _OidKey = value; }
		}
		#endregion		
	}
	#endregion
}
