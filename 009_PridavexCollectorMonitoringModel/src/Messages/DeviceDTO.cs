using System;
using ProtoBuf;
namespace Pridavex.Collector.Monitoring.Model.Messages {
	///<summary>
	///	An actual device detected 
	///</summary>
	[Serializable, ProtoContract]
	public class DeviceDTO {
		///<summary>
		///		The id of the device
		///	<seealso cref="IPServiceDTO"/>
		///</summary>
		[ProtoMember(1)]
		public virtual Guid Id { get; set; }
		///<summary>
		///		The name of the device
		///	<seealso cref="IPServiceDTO"/>
		///</summary>
		[ProtoMember(2)]
		public virtual String Name { get; set; }
		///<summary>
		///		The IP of the device
		///	<seealso cref="IPServiceDTO"/>
		///</summary>
		[ProtoMember(3)]
		public virtual String IpAddress { get; set; }
		///<summary>
		///		The MAC address of the device
		///	<seealso cref="IPServiceDTO"/>
		///</summary>
		[ProtoMember(4)]
		public virtual String MacAddress { get; set; }
		///<summary>
		///		The NIC Vendor, determined by the device MAC address
		///	<seealso cref="IPServiceDTO"/>
		///</summary>
		[ProtoMember(5)]
		public virtual String NicVendor { get; set; }
		///<summary>
		///		The OS of the device
		///	<seealso cref="IPServiceDTO"/>
		///</summary>
		[ProtoMember(6)]
		public virtual String OsType { get; set; }
		///<summary>
		///		The status of the device
		///	<seealso cref="IPServiceDTO"/>
		///</summary>
		[ProtoMember(7)]
		public virtual String Status { get; set; }
		///<summary>
		///		The IP services running on the device
		///	<seealso cref="IPServiceDTO"/>
		///</summary>
		[ProtoMember(8)]
		public virtual IPServiceDTO[] IPServices { get; set; }
		///<summary>
		///		Flag for specifying if the device supports SNMP
		///	<seealso cref="IPServiceDTO"/>
		///</summary>
		[ProtoMember(9)]
		public virtual bool SnmpEnabled { get; set; }

		///<summary>
		///		The SubnetMask of the device
		///	<seealso cref="IPServiceDTO"/>
		///</summary>
		[ProtoMember(10)]
		public virtual String SubnetMask { get; set; }

		///<summary>
		///		The detected services on the device
		///	<seealso cref="IPServiceDTO"/>
		///</summary>
		[ProtoMember(11)]
		public virtual ServiceDTO[] Services { get; set; }

		///<summary>
		///		The last time the device was snmp waked
		///	<seealso cref="IPServiceDTO"/>
		///</summary>
		[ProtoMember(12)]
		public virtual DateTime? LastSnmpWalk { get; set; }
	}
}
