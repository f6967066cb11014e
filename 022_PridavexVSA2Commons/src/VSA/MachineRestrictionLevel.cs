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

        Unrestricted

    }
}
