using System;
using ProtoBuf;
namespace Pridavex.Collector.Monitoring.Model.Messages {
	///<summary>
	///   An ip service detected after the network scan 
	///</summary>
	[Serializable, ProtoContract]
	public class IPServiceDTO {
		#region Public Properties

		private string _Name;
		/// <summary>
		///   The name of the detected service
		/// </summary>
		[ProtoMember(1)]
		public string Name {
			get { return _Name; }
			set { _Name = value; }
		}

		private string _Detail;
		/// <summary>
		///   The detailed information of the detected service
		/// </summary>
		[ProtoMember(2)]
		public string Detail {
			get { return _Detail; }
			set { _Detail = value; }
		}

		private int _Port;
		/// <summary>
		///   The port onw which the service is running
		/// </summary>
		[ProtoMember(3)]
		public int Port {
			get { return _Port; }
			set { _Port = value; }
		}

		private DetectMethod _Method;
		/// <summary>
		///   The method used to acquire the service information during the network scan
		/// </summary>
		[ProtoMember(4)]
		public DetectMethod Method {
			get { return _Method; }
			set { _Method = value; }
		}

		private String _State;
		/// <summary>
		///  The state of the detected service
		/// </summary>
		[ProtoMember(5)]
		public String State {
			get { return _State; }
			set { _State = value; }
		}

		private int _Accuracy;
		/// <summary>
		///  The service accuracy rate
		/// </summary>
		[ProtoMember(6)]
		public int Accuracy {
			get { return _Accuracy; }
			set { _Accuracy = value; }
		}

		private string _Version;
		/// <summary>
		///   The version of the detected service
		/// </summary>
		[ProtoMember(7)]
		public string Version {
			get { return _Version; }
			set { _Version = value; }
		}

		#endregion

		///<summary>
		/// The method used to acquire the service information during the network scan
		/// </summary>
		public enum DetectMethod {
			Table,
			Probe
		}
	}
}
