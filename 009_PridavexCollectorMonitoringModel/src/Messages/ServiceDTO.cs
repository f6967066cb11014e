using System;
using ProtoBuf;
namespace Pridavex.Collector.Monitoring.Model.Messages {
	///<summary>
	///   A service detected on a device 
	///</summary>
	[Serializable, ProtoContract]
	public class ServiceDTO {
		///<summary>
		///		The name of the service
		///	<seealso cref="IPServiceDTO"/>
		///</summary>
		[ProtoMember(1)]
		public string Name { get; set; }
		///<summary>
		///		The detected oid that is associated to the service
		///	<seealso cref="IPServiceDTO"/>
		///</summary>
		[ProtoMember(2)]
		public string OidKey { get; set; }

		///<summary>
		///   The memory used by the service
		/// </summary>
		[ProtoMember(3)]
		public int Memory { get; set; }

		///<summary>
		///   The state of the service
		/// </summary>
		[ProtoMember(4)]
		public int State { get; set; }

		///<summary>
		///  The time when the service was detected
		/// </summary>
		[ProtoMember(5)]
		public DateTime ScanTime { get; set; }
	}
}
