/*
 * Gives named access to fixed scripts: each property under TELSAVIA loads one script by a numeric
 * id from the script repository. Nothing is cached, and every read resolves the repository from
 * OldIoC again and calls Load. Callers that use a script more than once should keep the returned
 * instance rather than read the property again.
 */
using Pridavex.CoreFacilities;
using Pridavex.CoreFacilities.Repository;

namespace Pridavex.Model
{
    public static class StaticScript
    {
        /// <summary>
        /// Resolved on every access instead of being stored, so it follows whatever OldIoC has
        /// registered at the time of the call.
        /// </summary>
        private static IRepository<Script> ScriptRepository
        {
            get { return OldIoC.Resolve<IRepository<Script>>(); }
        }

        /// <summary>
        /// This nested static class only groups the properties and holds no state of its own.
        /// </summary>
        public static class TELSAVIA
        {
            /// <summary>
            /// Loads id 0. What comes back for that id depends on the repository's Load.
            /// </summary>
            public static Script Nothing
            { get { return ScriptRepository.Load(0); } }

            public static Script EmptyVault
            { get { return ScriptRepository.Load(279); } }

            public static Script RunScriptThenInstall
            { get { return ScriptRepository.Load(282); } }

            public static Script RunScriptThenUpgrade
            { get { return ScriptRepository.Load(1216); } }

            public static Script RunScriptThenUpgradeViaLan
            { get { return ScriptRepository.Load(1217); } }

            public static Script HideAVGInterface
            { get { return ScriptRepository.Load(292); } }

            /// <summary>
            /// Minimum and Maximum load 1200 and 1250. Every other property here loads an id inside
            /// that span, except Nothing and the three that load 279, 282 and 292.
            /// </summary>
            public static Script Minimum
            { get { return ScriptRepository.Load(1200); } }

            public static Script InstallViaLan
            { get { return ScriptRepository.Load(1201); } }

            public static Script InstallViaKServer
            { get { return ScriptRepository.Load(1202); } }

            public static Script InstallLocal
            { get { return ScriptRepository.Load(1203); } }

            public static Script InstallPolite
            { get { return ScriptRepository.Load(1204); } }

            public static Script InstallAVG
            { get { return ScriptRepository.Load(1205); } }

            public static Script InstallRaw
            { get { return ScriptRepository.Load(1206); } }

            /// <summary>
            /// Id 1209 is the script UpdaterComponent picks for current clients, and CancelUpdate
            /// removes it from AVJobs.
            /// </summary>
            public static Script UpdateImmediate
            { get { return ScriptRepository.Load(1209); } }

            public static Script Remove
            { get { return ScriptRepository.Load(1210); } }

            public static Script RemoveOld
            { get { return ScriptRepository.Load(1208); } }

            public static Script RemoveOld32
            { get { return ScriptRepository.Load(1231); } }

            public static Script RemoveOld64
            { get { return ScriptRepository.Load(1232); } }

            /// <summary>
            /// Id 1211 is the script UpdaterComponent picks for older clients, and both
            /// CancelLanUpdate and CancelUpdate remove it from AVJobs.
            /// </summary>
            public static Script Update
            { get { return ScriptRepository.Load(1211); } }

            public static Script UpdateAVService
            { get { return ScriptRepository.Load(1212); } }

            public static Script UpdateAVGInternet
            { get { return ScriptRepository.Load(1213); } }

            public static Script UpdateAVGLan
            { get { return ScriptRepository.Load(1214); } }

            public static Script FullScan
            { get { return ScriptRepository.Load(1220); } }

            public static Script CancelFullScan
            { get { return ScriptRepository.Load(1221); } }

            public static Script FullScanImmediate
            { get { return ScriptRepository.Load(1222); } }

            public static Script EnableDisableFileMonitor
            { get { return ScriptRepository.Load(1225); } }

            public static Script Enable
            { get { return ScriptRepository.Load(1226); } }

            public static Script Disable
            { get { return ScriptRepository.Load(1227); } }

            public static Script EnableDisableMailMonitor
            { get { return ScriptRepository.Load(1228); } }

            public static Script LoadConfiguration
            { get { return ScriptRepository.Load(1230); } }

            public static Script ProcessQuarantine
            { get { return ScriptRepository.Load(1235); } }

            public static Script ServerBatch
            { get { return ScriptRepository.Load(1240); } }

            public static Script UpgradeViaLan
            { get { return ScriptRepository.Load(1241); } }

            public static Script UpgradeViaKServer
            { get { return ScriptRepository.Load(1247); } }

            public static Script UpgradePolite
            { get { return ScriptRepository.Load(1244); } }

            public static Script UninstallExchange
            { get { return ScriptRepository.Load(1246); } }

            public static Script UninstallAvService
            { get { return ScriptRepository.Load(1237); } }

            public static Script UninstallExchangeOld
            { get { return ScriptRepository.Load(1224); } }

            public static Script Reboot
            { get { return ScriptRepository.Load(1236); } }

            /// <summary>
            /// Loads the same id as Reboot, so the two properties return the script stored under
            /// 1236.
            /// </summary>
            public static Script ReconnectAVService
            { get { return ScriptRepository.Load(1236); } }

            public static Script RefreshAVG9Share
            { get { return ScriptRepository.Load(1242); } }

            public static Script RefreshAVG12Share
            { get { return ScriptRepository.Load(1243); } }

            public static Script OwnershipKeyCheck
            { get { return ScriptRepository.Load(1248); } }

            public static Script Maximum
            { get { return ScriptRepository.Load(1250); } }
        }
    }
}
