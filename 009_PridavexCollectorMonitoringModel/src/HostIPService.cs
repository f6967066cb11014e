using System;
namespace Pridavex.Collector.Monitoring.Model {
	#region HostIPService
	/// <summary>
	/// An ip service detected after the network scan 
	/// </summary>
	[Serializable]
	public class HostIPService {
		#region Public Properties

		private string _Name;
		/// <summary>
		///     The name of the detected service
		/// </summary>
		public string Name {
			get { return _Name; }
			set { _Name = value; }
		}

		private string _Detail;
		/// <summary>
		///      The detailed information of the detected service
		/// </summary>
		public string Detail {
			get { return _Detail; }
			set { _Detail = value; }
		}

		private int _Port;
		/// <summary>
		///      The port onw which the service is running
		/// </summary>
		public int Port {
			get { return _Port; }
			set { _Port = value; }
		}

		private DetectMethod _Method;
		///<summary>
		///      The method used to acquire the service information during the network scan
		///</summary>
		public DetectMethod Method {
			get { return _Method; }
			set { _Method = value; }
		}

		private int _Accuracy;
		///<summary>
		///   The accuracy rate of the detected service
		///</summary>
		public int Accuracy {
			get { return _Accuracy; }
			set { _Accuracy = value; }
		}

		private string _Version;
		///<summary>
		///      The version of the detected service
		///</summary>
		public string Version {
			get { return _Version; }
			set { _Version = value; }
		}


		private String _State;
		///<summary>
		///      The state of the detected service
		///</summary>
		public String State {
			get { return _State; }
			set { _State = value; }
		}

		#endregion

		///<summary>
		///    The list of methods used to obtain the ip services information during the network scan
		///</summary>
		public enum DetectMethod {
			Table,
			Probe
		}
	}
	#endregion
}
