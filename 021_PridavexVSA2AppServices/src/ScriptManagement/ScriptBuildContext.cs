/*
 * Empty class with no members, state or behavior.
 */
namespace Pridavex.VSA2.AppServices.ScriptManagement
{
    public class ScriptBuildContext
    {
    }
}
