/*
 * Holds an agent's operating system and network details and derives Windows flags from OsType.
 * IsWin32 and IsWinServer are computed on each read. IsServerOs is a stored flag set
 * independently, so it is not kept in step with OsType. Every property is virtual, and several
 * setters are protected and empty.
 */
namespace Pridavex.Model
{
    public class SystemInfo
    {
        #region Properties
        private Agent _Agent;

        private string _AgentId;

        private string _LoginName;

        private OsType _OsType;

        private string _OsInfo;

        private int _ServicePackLevel;

        private int _CPUArch;

        /// <summary>
        /// AgentId is a plain string held alongside the Agent reference. Setting one does not
        /// update the other.
        /// </summary>
        protected virtual string AgentId
        {
            get
            {
                return this._AgentId;
            }
            set
            {
                this._AgentId = value;
            }
        }

        public virtual Agent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }

        public virtual OsType OsType
        {
            get { return _OsType; }
            set { _OsType = value; }
        }

        public virtual string OsInfo
        {
            get { return _OsInfo; }
            set { _OsInfo = value; }
        }

        /// <summary>
        /// 0,1,2 etc.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public virtual int ServicePackLevel
        {
            get { return _ServicePackLevel; }
            set { _ServicePackLevel = value; }
        }

        /// <summary>
        /// True for every OsType except the seven listed, so Win2003 gives true while Linux or
        /// Win98 gives false. Any OsType value not named here also counts as Win32.
        /// </summary>
        public virtual bool IsWin32
        {
            get
            {
                return
                    this.OsType != OsType.WinNT4 &&
                    this.OsType != OsType.Win2000 &&
                    this.OsType != OsType.Win98 &&
                    this.OsType != OsType.Win95 &&
                    this.OsType != OsType.WinMe &&
                    this.OsType != OsType.MacOSX &&
                    this.OsType != OsType.Linux;
            }
            // Empty setter: assigned values are discarded and the getter keeps deriving from
            // OsType.
            protected set
            {
            }
        }

        /// <summary> 
        /// This returns true for WinServer-2003, 2008 or 2012 OS
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public virtual bool IsWinServer
        {
            // Only Win2003, Win2008 and Win2012 match. Each of these also passes IsWin32, since
            // none is in its exclusion list.
            get
            {
                return this.OsType == OsType.Win2003 || this.OsType == OsType.Win2008  || this.OsType == OsType.Win2012;
            }
            protected set
            {
            }
        }

        public virtual string LoginName
        {
            get
            {
                return this._LoginName;
            }
            set
            {
                this._LoginName = value;
            }
        }

        public virtual int CpuArch
        {
            get
            {
                return this._CPUArch;
            }
            // This setter ignores its value, so _CPUArch is not changed through CpuArch.
            protected set
            {
            }
        }

        public virtual string GatewayIp
        {
            get
            {
                return this._GatewayIp;
            }
            set
            {
                this._GatewayIp = value;
            }
        }

        public virtual string IpAddress
        {
            get
            {
                return this._IpAddress;
            }
            set
            {
                this._IpAddress = value;
            }
        }

        /// <summary>
        /// Stored as given rather than computed, so it can differ from IsWinServer for the same
        /// OsType.
        /// </summary>
        public virtual bool IsServerOs
        {
            get
            {
                return this._IsServerOs;
            }
            set
            {
                this._IsServerOs = value;
            }
        }

        private string _GatewayIp;

        private string _IpAddress;

        private bool _IsServerOs;

        #endregion
    }
}
