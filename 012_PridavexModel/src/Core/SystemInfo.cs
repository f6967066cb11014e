using Pridavex.Model.Session;

namespace Pridavex.Model.Core
{
    /// <summary>
    /// System info, from part of basic machine info.
    /// </summary>
    public class SystemInfo
    {
        private string _AgentId;
        private Agent _Agent;

        /// <summary>
        /// Protected; only the mapping layer and subclasses set the agent key.
        /// </summary>
        protected virtual string AgentId
        {
            get { return _AgentId; }
            set { _AgentId = value; }
        }

        public virtual Agent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }

        private string _GatewayIp;
        /// <summary>
        /// The gateway IP address.
        /// </summary>
        public virtual string GatewayIp
        {
            get { return _GatewayIp; }
            set { _GatewayIp = value; }
        }

        private string _IpAddress;
        /// <summary>
        /// The IP address of the machine.
        /// </summary>
        public virtual string IpAddress
        {
            get { return _IpAddress; }
            set { _IpAddress = value; }
        }

        /// <summary>
        /// The OS kind here drives IsWin32 below.
        /// </summary>
        private OsFilterType _OsType;
        /// <summary>
        /// The numeric OS ID.
        /// </summary>
        public virtual OsFilterType OsType
        {
            get { return _OsType; }
            set { _OsType = value; }
        }

        private string _OsInfo;
        /// <summary>
        /// See the OS .NET class for a breakdown of this parameter.
        /// </summary>
        public virtual string OsInfo
        {
            get { return _OsInfo; }
            set { _OsInfo = value; }
        }

        private bool _IsServerOs;
        /// <summary>
        /// Determines if the OS is running in server mode.
        /// </summary>
        public virtual bool IsServerOs
        {
            get { return _IsServerOs; }
            set { _IsServerOs = value; }
        }

        public virtual bool IsWin32
        {
            // True for every OS type except Win95, Win98 and WinMe, including unknown values.
            get { return OsType != OsFilterType.Win98 && OsType != OsFilterType.Win95 && OsType != OsFilterType.WinMe; }
            //need to implement this fake setter to make the code generator happy.
            set { }
        }
    }
}
