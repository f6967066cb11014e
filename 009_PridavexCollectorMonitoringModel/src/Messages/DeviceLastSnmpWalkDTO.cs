using System;
using ProtoBuf;
namespace Pridavex.Collector.Monitoring.Model.Messages {
	///<summary>
	///   The time of the last SNMP walk of a device
	///</summary>
	[Serializable, ProtoContract]
	public class DeviceLastSnmpWalkDTO {
		///<summary>
		///		The id of the device
		///	<seealso cref="IPServiceDTO"/>
		///</summary>
		[ProtoMember(1)]
		public virtual Guid Id { get; set; }
		///<summary>
		///		The last time the device was snmp waked
		///	<seealso cref="IPServiceDTO"/>
		///</summary>
		[ProtoMember(2)]
		public virtual DateTime? LastSnmpWalk { get; set; }

	}
}
