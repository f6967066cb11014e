using System;
namespace Pridavex.Collector.Monitoring.Model {
	#region Host
	/// <summary>
	/// A host detected after a network scan
	/// </summary>
	[Serializable]
	public class Host {
		#region Public Properties

		private String _Name;
		/// <summary>
		/// The name of the detected device 
		/// </summary>
		public String Name {
			get { return _Name; }
			set { _Name = value; }
		}

		private string _IpAddress;
		/// <summary>
		///  The ip address of the host
		/// </summary>
		public string IpAddress {
			get { return _IpAddress; }
			set { _IpAddress = value; }
		}

		private string _MacAddress;
		/// <summary>
		///  The mac address of the host
		/// </summary>
		public string MacAddress {
			get { return _MacAddress; }
			set { _MacAddress = value; }
		}

		private string _NicVendor;
		/// <summary>
		///   The name of the vendor associated to the detected mac
		/// </summary>
		public string NicVendor {
			get { return _NicVendor; }
			set { _NicVendor = value; }
		}

		private string _OSName;
		/// <summary>
		///   The name of the operating system as detected during the network scan
		/// </summary>
		public string OSName {
			get { return _OSName; }
			set { _OSName = value; }
		}

		private string _OSFamily;
		/// <summary>
		///     The family of the operating system acquired after the the network scan
		/// </summary>
		public string OSFamily {
			get { return _OSFamily; }
			set { _OSFamily = value; }
		}

		private string _OSVendor;
		/// <summary>
		///   The vendor of the detected operating system  after the network scan 
		/// </summary>
		public string OSVendor {
			get { return _OSVendor; }
			set { _OSVendor = value; }
		}

		private string _OSGen;
		/// <summary>
		///   The generation of the detected operaing system after the network scan 
		/// </summary>
		public string OSGen {
			get { return _OSGen; }
			set { _OSGen = value; }
		}

		private int _OSAccuracy;
		/// <summary>
		///    The accuracy of the detected operating system after the network scan 
		/// </summary>
		public int OSAccuracy {
			get { return _OSAccuracy; }
			set { _OSAccuracy = value; }
		}


		private string _Status;
		/// <summary>
		///    The status of the device
		/// </summary>
		public string Status
		{
			get { return _Status; }
			set { _Status = value; }
		}

		
		private HostIPService[] _HostIPServices;
		/// <summary>
		///   The IP services detected after the network scan
		///  <seealso cref="HostIPService"/>
		/// </summary>
		public HostIPService[] HostIPServices {
			get { return _HostIPServices; }
			set { _HostIPServices = value; }
		}

		private HostService[] _HostServices;
		/// <summary>
		///    The services detected after the network scan
		///   <seealso cref="HostService"/>
		/// </summary>
		public HostService[] HostServices {
			get { return _HostServices; }
			set { _HostServices = value; }
		}
		#endregion

	}
	#endregion
}
