/*
 * Defines a script that appends the endpoint's installer log to a server-side file, and on success
 * reclassifies an install failure. Generate points #temp# at the agent temp directory and appends
 * AVGINSTALL.LOG from the target into telsavia\AvgInstall.log, taking the failure exit path if
 * that step fails. OnSuccess then asks IAntivirusService whether the log is on the server and, if
 * it is, marks an installer failure.
 */
using Pridavex.Service.Attributes;
using Pridavex.Service.Scripting;
using Pridavex.Service.Impl;
using Pridavex.Service;
using NHibernate;
using Pridavex.Model.Antivirus;
using Pridavex.Model.Scripting;
using Pridavex.Model.Scripting.Builder;
using Pridavex.Model;

namespace Pridavex.Scripts.Antivirus
{
    public class GetAVGInstallLogScript : BaseNHibernateService, IStaticScript, IStaticScriptCallbackHandler
    {
        #region IStaticScript Members
        IAntivirusService _AntivirusService;
        /// <summary>
        /// Resolved from ServiceLocator on the first read and cached after that. The setter lets a
        /// caller supply an instance before the first read.
        /// </summary>
        public IAntivirusService AntivirusService
        {
            get
            {
                if (_AntivirusService == null)
                {
                    _AntivirusService = Pridavex.Service.ServiceLocator.Instance.GetService<IAntivirusService>();

                }
                return _AntivirusService;
            }
            set { _AntivirusService = value; }
        }
        public int[] MatchingScriptIDs
        {
            get
            {
                return new int[] { (int)AVScript.TELSAVIA_Get_AVG_Install_Log };
            }
        }


        [NoTransaction]
        public virtual void Generate(BuildRoot scripts)
        {
            scripts.Sub((int)AVScript.TELSAVIA_Get_AVG_Install_Log, "TELSAVIA Get AVG Install Log", Callback.GENERATE_EVENT).
                DefineAgentTempDirectoryPath("temp").
                UndefinedScriptAction(ScriptAction.ActionTypeEnum.AppendTextFileFromTarget, "#temp#\\telsavia\\AVGINSTALL.LOG", "telsavia\\AvgInstall.log", "1", OnFailure.FollowOnFailureExitPath).
                EndSub();
        }
        #endregion

        #region IStaticScriptCallbackHandler Members
        [Transaction]
        public virtual void OnSuccess(ScriptCallbackArgs args)
        {
            AVFeature feature = args.Agent.Antivirus;
            // All three tests must hold: the install failed, its reason is still UnknownFailure,
            // and the log is on the server. A failure that already has another reason is left
            // unchanged. Because of short-circuit evaluation, the service is queried only when the
            // first two tests pass.
            if (feature.InstallStatus == InstallStatusType.InstallFailed && feature.Installer.FailureReason == InstallerComponent.FailureReasonType.UnknownFailure && AntivirusService.IsInstallLogOnServer(feature.Agent))
            {
                feature.Installer.MarkAVGInstallerFailure();
            }
        }
        [Transaction]
        public virtual void OnError(ScriptCallbackArgs args)
        {
            AVFeature feature = args.Agent.Antivirus;

        }
        #endregion

    }
}
