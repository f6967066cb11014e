using Pridavex.VSA2.ScriptBuilding.Fluent;

namespace Pridavex.VSA2.ScriptBuilding.Actions
{
    /// <summary>
    /// Indicates wether to run as the logged on user or as SYSTEM
    /// </summary>
    public enum RunAs
    {
        User = 0,
        System = 1
    }




    /// <summary>
    /// Indicates if the procedure flow should stop execution while the action completes
    /// </summary>
    public enum Continue
    {
        WithoutWaiting = 0,
        WhenFinished = 1
    }
}
