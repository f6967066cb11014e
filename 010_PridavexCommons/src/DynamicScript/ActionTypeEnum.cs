namespace Pridavex.Commons.DynamicScript
{
    /// <summary>
    /// Codes of the script steps. GetVariable keeps the number the script builders (012, 024) give
    /// it; ReservedInternalKServer matches IfFunctionEnum.ReservedInternalKServer. The tree holds no
    /// numbers for the Linux/Mac proc steps and the other newer steps, so they are numbered here,
    /// after the last code the builders use (46).
    /// </summary>
    public enum ActionTypeEnum
    {
        GetVariable = 26,
        SetRegistryValue64bit = 47,
        SendAlert = 48,
        UseCredentialExtended = 49,
        SetProcAttribute = 50,
        RunProcCommandLinux = 51,
        StopProcCommandLinux = 52,
        WriteProcFileLinux = 53,
        RemoveProcFileLinux = 54,
        RunProcCommandMac = 55,
        StopProcCommandMac = 56,
        WriteProcFileMac = 57,
        RemoveProcFileMac = 58,
        LuaSchedule = 59,
        ReservedInternalKServer = 998
    }
}
