using System;

namespace Pridavex.Model.Scripting.Builder
{
    /// <summary>
    /// Methods to help in the use of Comparable
    /// Should be used with static import.
    /// </summary>
    public class Get
    {
        /// Function: Var value.
        public static ComparableFunction Var(String varName)
        {
            // Each call returns a new function instance. Nothing is cached or shared between
            // calls.
            return new VarFunction(varName);
        }

        /// Function: Reg value.
        public static ComparableFunction Reg(String regKey)
        {
            return new RegFunction(regKey);
        }

        /// Function: SQL value.
        public static ComparableFunction SQL(String sql)
        {
            return new SQLFunction(sql);
        }

        /// Function: TEMPDIR.
        public static ComparableFunction TempDir()
        {
            return new TempDirFunction();
        }

        /// Function: INSTALLDIR.
        public static ComparableFunction InstallDir()
        {
            return new InstallDirFunction();
        }
    }
}
