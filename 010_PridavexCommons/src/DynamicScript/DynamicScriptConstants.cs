/*
 * Declares enumerations that map names to integer codes. Most set each value explicitly, so
 * reordering those members keeps their values; the rest number their members from 0 by position.
 */
namespace Pridavex.Commons.DynamicScript
{
    /// <summary>
    /// None is -1 and no member has the value 7, so casting 7 gives an unnamed OSTypeEnum value.
    /// </summary>
    public enum OSTypeEnum { None = -1, AllOperatingSystems = 0, Windows_NT4_2000_XP_2003_Vista_2008 = 1, Windows_95_98_Me = 2, Windows2000 = 3, WindowsNT4 = 4, WindowsMe = 5, Windows98 = 6, WindowsXP = 8, WindowsServer2003 = 9, WindowsVista = 10, WindowsServer2008 = 11, MacOS_X = 12, AllWindows = 13, Windows7 = 14, WindowsMobile = 15, Linux = 16, Windows8 = 17, WindowsServer2012 = 18};

    public enum RunAs { User, System, User64bit, System64bit }

    public enum ScriptExecuteUnits { Immediately = 0, Minutes = 1, Hours = 2, Days = 3 }

    public enum SqlCmdType { SQLCMD, SQLESC };

    /// <summary>
    /// No member is 0, so default(IfFunctionEnum) is an unnamed value; the same holds for Continue,
    /// which starts at 2.
    /// </summary>
    public enum IfFunctionEnum { True = 1, CheckRegistryValue = 2, TestFile = 3, TestFileInDirectoryPath = 4, TestRegistryKey = 5, UserResponseIsYes = 6, ApplicationIsRunning = 7, CheckVariable = 8, UserIsLoggedIn = 9, ServiceIsRunning = 10, EvaluateExpression = 11, Check64bitRegistryValue = 12, Test64bitRegistryKey = 13, ReservedInternalKServer = 998 }

    public enum Continue { Immediately = 2, WhenFinished = 3 }

    /// <summary>
    /// Same names and values as ProcWriteOption, so an integer cast between the two keeps the
    /// member name.
    /// </summary>
    public enum DLLWriteOption { SkipIfDestinationIsUpToDate = 0, SkipIfDestinationExists = 1, ForceUpdateOrLastDataBlockTransferred = 2 }

    public enum DLLRunOption { RunOnce = 0, RunAsStartupWhenAgentStarts = 1 }

    public enum FileSystemExecutePrivilege { User_Continue = 0, User_Wait = 1, System_Continue = 2, System_Wait = 3 }

    public enum ProcWriteOption { SkipIfDestinationIsUpToDate = 0, SkipIfDestinationExists = 1, ForceUpdateOrLastDataBlockTransferred = 2 }

    public enum ProcRunOption { RunOnce = 0, RunAsStartupWhenAgentStarts = 1 }
    public enum DisplayOption { FlashIcon, DisplayNow }
    /// <summary>
    /// Combined members equal the sum of their parts: DeleteSourceAndDisableCaching is 1 + 2 = 3,
    /// and DeleteSourceAndUseAgentCacheConfig is 1 + 4 = 5.
    /// </summary>
    public enum WriteFileOptions { None = 0, DeleteSource = 1, DisableCaching = 2, DeleteSourceAndDisableCaching = 3, UseAgentCacheConfig = 4, DeleteSourceAndUseAgentCacheConfig = 5, Fast = 8 };
    public enum GetFileOption { Overwrite_Alert, Overwrite_NoAlert, Backup_Alert, Backup_NoAlert };
    /// <summary>
    /// Numbered by position from 0 to 16; inserting a member shifts every later value.
    /// </summary>
    public enum GetVariableType { RegistryValue, FileContent, Constant, AgentDirectory, AgentDrive, UserTempDirectory, MachineId, FileVersion, FileSize, FileModifiedDate, AgentTempDirectory, SQLViewData, WMIProperty, ExpressionValue, AgentInstanceGuid, RegistryValue64bit, PromptAdminAtTimeScriptIsSched };

    /// <summary>
    /// Declaration order differs from value order: Exists is 2, while Absent, declared after it, is
    /// 1.
    /// </summary>
    public enum OppositeComparatorType { None = 0, Exists = 2, Absent = 1, Equals = 4, NotEquals = 3, GreaterThan = 8, LessThanOrEqualTo = 5, LessThan = 6, GreaterThanOrEqualTo = 7, Contains = 10, NotContains = 9, BeginsWith = 12, EndsWith = 11 }
    
    public enum AuditOption { Latest, Baseline };
}
