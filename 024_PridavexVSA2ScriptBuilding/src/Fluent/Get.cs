/*
 * Static factories for fluent conditions: each method wraps its argument, if any, in a new
 * ComparableFunction subclass, so callers need not construct those types directly.
 */
using Pridavex.VSA2.ScriptBuilding.Actions;

namespace Pridavex.VSA2.ScriptBuilding.Fluent 
{
	public class Get 
	{
        /// <summary>
        /// Each call returns a fresh instance; nothing is cached between calls.
        /// </summary>
        public static ComparableFunction Var(string varName)
        {
            return new VarFunction(varName);
        }

        public static ComparableFunction Reg(string regKey)
        {
            return new RegFunction(regKey);
        }

        public static ComparableFunction SQL(string sql)
        {
            return new SQLFunction(sql);
        }

        public static ComparableFunction TempDir()
        {
            return new TempDirFunction();
        }

        public static ComparableFunction InstallDir()
        {
            return new InstallDirFunction();
        }
	}
}
