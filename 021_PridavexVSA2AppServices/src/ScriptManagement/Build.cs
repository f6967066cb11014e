/*
 * Entry point for fluent script building: Script(name) opens a sub block named by the argument on
 * a new BuildRoot and returns its builder.
 */
using Pridavex.VSA2.ScriptBuilding;
using Pridavex.VSA2.ScriptBuilding.Fluent;

namespace Pridavex.VSA2.AppServices.ScriptManagement
{
    public static class Build
    {
        public static CodeBlockBuilder Script(string name)
        {
            return
                new BuildRoot().Sub(0, name);
        }
    }
}
