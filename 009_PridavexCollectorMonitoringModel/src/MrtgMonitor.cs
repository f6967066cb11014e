using System;
using NHibernate.Validator.Constraints;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model
{
    /// <summary>
    /// An MRTG compatible object 
    /// </summary>
    [ProtoContract]
    [Serializable]
    public class MrtgMonitor
    {
        /// <summary>
        /// Identifies the type of object this monitor is to record
        /// </summary> 
        /// <remarks>Used by the installer to select the correct collector to monitor this device.</remarks>
        public enum MonitorType
        {
            /// <summary>
            /// This monitor object uses the SNMP interface to watch for traffic
            /// </summary>
            Interface = 0,
            /// <summary>
            /// This uses SNMP to monitor CPU utilization
            /// </summary>
            Cpu = 1,
            /// <summary>
            /// This uses SNMP to monitor hard disk space utilization
            /// </summary>
            Disk = 2,
            /// <summary>
            /// This uses SNMP to monitor memory utilization
            /// </summary>
            Memory = 3
        }

        private string _title;
        private string _target;
        private string _maxBytes;
        private string _number;
        private string _environment;
        private string _typeString;
        private string _name;
        private string _address;
        private string _maxSpeed;
        private ChartOptions _chartOptions;
        private MonitorType _type;
        private string _description;
        private string _directory;
        private string _shortDescr;
        private int _status;
        private string _statusInfo;

        /// <summary>
        /// The title of the monitor - to be displayed in reports
        /// </summary>
        [ProtoMember(1), Length(200)]
        public virtual string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// Identifies the interval at which the data is to be sampled by mrtg
        /// </summary>
        /// <remarks>We are currently using 5 min interval</remarks>
        [ProtoMember(2), Length(100)]
        public virtual string Target
        {
            get { return _target; }
            set { _target = value; }
        }

        /// <summary>
        /// Provides the maximum data rate for the interface being monitored
        /// </summary>
        [ProtoMember(3), Length(20)]
        public virtual string MaxBytes
        {
            get { return _maxBytes; }
            set { _maxBytes = value; }
        }

        /// <summary>
        /// Used as part of the mrtg.cfg environment field.  Provides the igx number in the env setting.
        /// </summary>
        [ProtoMember(4), Length(20)]
        public virtual string Number
        {
            get { return _number; }
            set { _number = value; }
        }

        /// <summary>
        /// Used when setting up Traffic monitoring - env=WORKDIR:PATH
        /// This is used by Pridavex so we can redirect stdout to a local file and keep track of up&amp;&amp;down time.  
        /// </summary>
        [ProtoMember(5), Length(200)]
        public virtual string SetEnv
        {
            get { return _environment; }
            set { _environment = value; }
        }

        /// <summary>
        /// Required if the type of monitor is SNMP - e.g. hme0 is an IfType value
        /// </summary>
        [ProtoMember(6), Length(50)]
        public virtual string IfType
        {
            get { return _typeString; }
            set { _typeString = value; }
        }

        /// <summary>
        /// Required if the monitor is a Traffic check - e.g. hme0, i.e. descr&amp;&amp;name as per snmpwalk results, but without the type
        /// </summary>
        [ProtoMember(7), Length(50)]
        public virtual string IfName
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Used in the Traffic monitor - used to identify the device being listened to by MRTG - e.g. 192.168.1.2:public@192.168.1.2
        /// Note the port 'public' and the ipaddress of the device.  We have used the Source device information to preset this field
        /// with the first part of it including the SNMP port and community string.  
        /// </summary>
        [ProtoMember(8), Length(200)]
        public virtual string IPAddress
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// Used in the MAXBYTES1 field for Traffic and memory - calculated per - C.*(64/8) where C = the maximum bit rate (i.e. feedrate) and 
        /// /(64/8) = 8.
        /// </summary>
        /// <remarks>This is used to calculate the %&amp;&amp;feedrates - so getting it right is important.</remarks>
        [ProtoMember(9), Length(25)]
        public virtual string MaxSpeed
        {
            get { return _maxSpeed; }
            set { _maxSpeed = value; }
        }

        /// <summary>
        /// An object containing information about how this device should be charted
        /// </summary>
        [ProtoMember(10)]
        public virtual ChartOptions Chart
        {
            get { return _chartOptions; }
            set { _chartOptions = value; }
        }

        /// <summary>
        /// Identifies the type of device that is being monitored using SNMP
        /// </summary>
        [ProtoMember(11)]
        public virtual MonitorType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 200 char description of the Monitor
        /// </summary>
        [ProtoMember(12), Length(200)]
        public virtual string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Provides the virtual directory where the mrgt relevant files are kept - e.g. data files, gif files, index.html file, index.htm file, mrtg.cfg file.
        /// </summary>
        /// <remarks>
        /// We are currently using /kluxml/IIS_server_directories/$devicename$_mrtg.1 to store these files - in a directory with global access to allow the 
        /// tcp client to read the data files for charting per the overview chart.
        /// </remarks>
        [ProtoMember(13), Length(100)]
        public virtual string Directory
        {
            get { return _directory; }
            set { _directory = value; }
        }

        /// <summary>
        /// A 50 char string version of the description - used in a key:value pair identifying the Monitor
        /// </summary>
        [ProtoMember(14), Length(50)]
        public virtual string ShortDescr
        {
            get { return _shortDescr; }
            set { _shortDescr = value; }
        }

        /// <summary>
        /// Indicates the status of the operation - used to check an error state via the sql
        /// </summary>
        [ProtoMember(15)]
        public virtual int Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Short 250 char string code explaining the error code from the latest transaction
        /// </summary>
        [ProtoMember(16), Length(250)]
        public virtual string StatusInfo
        {
            get { return _statusInfo; }
            set { _statusInfo = value; }
        }
    }
}
