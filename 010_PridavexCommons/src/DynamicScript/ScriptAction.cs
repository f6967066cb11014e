using System;
using Microsoft.Win32;

namespace Pridavex.Commons.DynamicScript
{
    /// <summary>
    /// Base of one dynamic script step. Each step maps its own values onto Param1..Param3, the
    /// stored form of every step; the OS type and the continue-on-failure flag apply to all.
    /// </summary>
    public abstract class ScriptAction
    {
        private string _Param1 = "";
        private string _Param2 = "";
        private string _Param3 = "";
        private OSTypeEnum _OSType = OSTypeEnum.AllOperatingSystems;
        private bool _ContinueOnFailure = false;
        private int _CustomActionType = 0;

        protected ScriptAction()
        {
        }

        protected ScriptAction(OSTypeEnum osType)
        {
            _OSType = osType;
        }

        protected ScriptAction(bool continueOnFailure)
        {
            _ContinueOnFailure = continueOnFailure;
        }

        protected ScriptAction(OSTypeEnum osType, bool continueOnFailure)
        {
            _OSType = osType;
            _ContinueOnFailure = continueOnFailure;
        }

        public abstract ActionTypeEnum ActionType { get; }

        public virtual OSTypeEnum OSType
        {
            get { return _OSType; }
            set { _OSType = value; }
        }

        public virtual bool ContinueOnFailure
        {
            get { return _ContinueOnFailure; }
            set { _ContinueOnFailure = value; }
        }

        /// <summary>
        /// Identifies a custom function; only steps reported as ReservedInternalKServer set it.
        /// </summary>
        public virtual int CustomActionType
        {
            get { return _CustomActionType; }
            set { _CustomActionType = value; }
        }

        protected virtual string Param1
        {
            get { return _Param1; }
            set { _Param1 = value; }
        }

        protected virtual string Param2
        {
            get { return _Param2; }
            set { _Param2 = value; }
        }

        protected virtual string Param3
        {
            get { return _Param3; }
            set { _Param3 = value; }
        }

        protected string OSTypeString
        {
            get { return string.Format("[OS: {0}]", OSType); }
        }

        protected string ContinueOnFailureString
        {
            get { return ContinueOnFailure ? "{Continue on failure}" : ""; }
        }

        protected static string ProcRunOptionString(ProcRunOption option)
        {
            switch (option)
            {
                case ProcRunOption.RunOnce:
                    return "Run once";
                case ProcRunOption.RunAsStartupWhenAgentStarts:
                    return "Run at startup when the agent starts";
                default:
                    return option.ToString("D");
            }
        }

        protected static string ProcWriteOptionString(ProcWriteOption option)
        {
            switch (option)
            {
                case ProcWriteOption.SkipIfDestinationIsUpToDate:
                    return "Skip if destination is up to date";
                case ProcWriteOption.SkipIfDestinationExists:
                    return "Skip if destination exists";
                case ProcWriteOption.ForceUpdateOrLastDataBlockTransferred:
                    return "Force update";
                default:
                    return option.ToString("D");
            }
        }

        /// <summary>
        /// The marker put in front of SQL packed into a GetVariable step, e.g. "+++SQLCMD:".
        /// </summary>
        public static string GetSqlTypePrefix(SqlCmdType cmdType)
        {
            return string.Format("+++{0}:", cmdType);
        }

        /// <summary>
        /// The registry name of a value kind, e.g. DWord gives "REG_DWORD"; Unknown gives an empty
        /// string, which the steps reject.
        /// </summary>
        public static string RegistryValueKindToString(RegistryValueKind kind)
        {
            switch (kind)
            {
                case RegistryValueKind.String:
                    return "REG_SZ";
                case RegistryValueKind.ExpandString:
                    return "REG_EXPAND_SZ";
                case RegistryValueKind.Binary:
                    return "REG_BINARY";
                case RegistryValueKind.DWord:
                    return "REG_DWORD";
                case RegistryValueKind.MultiString:
                    return "REG_MULTI_SZ";
                case RegistryValueKind.QWord:
                    return "REG_QWORD";
                case RegistryValueKind.None:
                    return "REG_NONE";
                default:
                    return string.Empty;
            }
        }

        public override string ToString()
        {
            return string.Format("{0} ( {1}, {2}, {3}); {4} {5}", ActionType, Param1, Param2, Param3, OSTypeString, ContinueOnFailureString);
        }
    }
}
