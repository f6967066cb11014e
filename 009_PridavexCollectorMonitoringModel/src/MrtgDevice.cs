using System;
using NHibernate.Validator.Constraints;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model
{
    /// <summary>
    /// Represents a network device that MRTG is monitoring
    /// </summary>
    [ProtoContract]
    [Serializable]
    public class MrtgDevice
    {
        private string _pridavexTarget; //the device name in Pridavex
        private string _systemName; //used only when adding SNMP options to the device
        private string _nodeGuid; //used only when adding SNMP options to the device
        private string _ip;
        private string _macAliass;
        private string _description;
        private string _contact;
        private string _location;
        private MrtgMonitor[] _mrtgMonitors;

        /// <summary>
        /// The 200 char Device name used in Pridavex - this is the machine's Computer Name and ADS unique 'Machine.Group ID'
        /// </summary>
        [ProtoMember(1), NotNullNotEmpty, Length(200)]
        public virtual string PridavexTarget
        {
            get { return _pridavexTarget; }
            set { _pridavexTarget = value; }
        }

        /// <summary>
        /// used only when adding SNMP options to the device - always reset at each call - but temporarily stored
        /// </summary>
        [ProtoMember(2), Length(200)]
        public virtual string SystemName
        {
            get { return _systemName; }
            set { _systemName = value; }
        }

        /// <summary>
        /// used only when adding SNMP options to the device - always reset at each call - but temporarily stored
        /// </summary>
        [ProtoMember(3)]
        public virtual string NodeGuid
        {
            get { return _nodeGuid; }
            set { _nodeGuid = value; }
        }

        /// <summary>
        /// The IP address of the network device
        /// </summary>
        [ProtoMember(4), NotNullNotEmpty, Length(20)]
        public virtual string IPAddress
        {
            get { return _ip; }
            set { _ip = value; }
        }

        /// <summary>
        /// The MAC address of a device, in its native complement of colon-separated hexidecimal 6-byte strings
        /// </summary>
        [ProtoMember(5), NotNullNotEmpty, Length(20)]
        public virtual string MacAddress
        {
            get { return _macAliass; }
            set { _macAliass = value; }
        }

        /// <summary>
        /// 500 char description of the device
        /// </summary>
        [ProtoMember(6), Length(500)]
        public virtual string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// The Contact (SNMP) - contact details recorded on the device
        /// </summary>
        [ProtoMember(7), Length(100)]
        public virtual string Contact
        {
            get { return _contact; }
            set { _contact = value; }
        }

        /// <summary>
        /// The Location (SNMP) - this is a text string recorded on the devices - typically showing the geographic location - e.g. Lisarow.  
        /// </summary>
        [ProtoMember(8), Length(100)]
        public virtual string Location
        {
            get { return _location; }
            set { _location = value; }
        }

        /// <summary>
        /// An array of MRTG enabled monitors for installation on the remote device
        /// </summary>
        [ProtoMember(9)]
        public virtual MrtgMonitor[] MrtgMonitors
        {
            get { return _mrtgMonitors; }
            set { _mrtgMonitors = value; }
        }
    }
}
