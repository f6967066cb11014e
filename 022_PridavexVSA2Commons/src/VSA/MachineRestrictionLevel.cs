namespace Pridavex.VSA2.Commons.VSA
{
    public enum MachineRestrictionLevel
    {
        // No remote access permitted at all
        None,

        // Access to one's own machines by machine id only
        NamedMachinesInScope,

        // Access to one's own machines by group and machine id
        ByGroupAndNamedMachinesInScope,

        Unrestricted,

        // names the scopers and the web context use
        FullAccess = Unrestricted, WhiteList = Unrestricted, RestrictedGroup = ByGroupAndNamedMachinesInScope, MachineGroups = ByGroupAndNamedMachinesInScope, AllAgents = NamedMachinesInScope

    }
}
