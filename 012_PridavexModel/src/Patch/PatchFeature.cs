using System.Collections.Generic;
using Pridavex.Model;

namespace Pridavex.Model.Patch
{
    /// <summary>
    /// Per-agent patch install-source settings: how patch files reach the machine and whether they
    /// are kept after install.
    /// </summary>
    public class PatchFeature
    {
        #region Enums

        /// <summary>
        /// List of install source methods
        /// 
        /// To extend: just add the methods here, THE ENUM VALUES MUST 
        /// MATCH the policyFile definition in PvScanDownloadOptions.aspx,
        /// i.e. Direct-And-Delete = 1, Pre-Staged-And-Delete = 2, etc 
        /// </summary>
        public enum InstallSourceMethodType
        {
            /// <summary>
            /// Install directly from the internet, and delete after
            /// </summary>
            DirectFromInternetAndDelete = 0,

            /// <summary>
            /// Prestage on the agent and delete after
            /// </summary>
            PushedFromKServerAndDelete = 1,

            /// <summary>
            /// A machine on the agent's LAN downloads it and deletes it after
            /// </summary>
            PullFromLANAndDelete = 2,

            /// <summary>
            /// This machine prestages first, and the next machnie on the LAN 
            /// tries to pull it, but deletes after
            /// </summary>
            PushPullFromLANAndDelete = 3,

            /// <summary>
            /// Install directly from the internet, and leaves it after
            /// </summary>
            DirectFromInternetAndLeave = 4,

            /// <summary>
            /// Prestage on the agent, and leave it after
            /// </summary>
            PushedFromKServerAndLeave = 5,

            /// <summary>
            /// A machine on the agent's LAN downloads it and leaves it after
            /// </summary>
            PullFromLANAndLeave = 6,

            /// <summary>
            /// This machine prestages first, and the next machnie on the LAN 
            /// tries to pull it, but leaves it after
            /// </summary>
            PushPullFromLANAndLeave = 7
        }

        #endregion
        
        #region Fields (hibernate properties)

        /// <summary>
        /// The agent
        /// </summary>
        private string _AgentId;
        

        /// <summary>
        /// Self explanatory
        /// </summary>
        private InstallSourceMethodType _InstallSourceMethod;

        /// <summary>
        /// Only applicable to methods that go from/via the LAN.
        /// </summary>
        private string _InstallSourceUNCPath;

        /// <summary>
        /// Only applicable to methods push from/via the server, or
        /// when we already assume usage of a certain machine as the
        /// install source.
        /// </summary>
        private string _InstallSourceLocalPath;
		
		/// <summary>
        /// Only applicable to Pull from LAN methods. when we already assume 
        /// usage of a certain machine as the install source.
        /// </summary>
        private bool _UseInternetSourceFallback;

        #endregion

        #region (Hibernate Property) AgentId

        

        private Agent _Agent;

        private Agent _InstallSourceAgent;

        #endregion

        #region (Computed) (Hibernate Property) InstallSourceOnLAN

        public virtual bool InstallSourceOnLan
        {
            // True for the four pull and push-pull methods; direct and server-pushed methods give
            // false whether they leave or delete files.
            get
            {
                return InstallSourceMethod == InstallSourceMethodType.PullFromLANAndLeave ||
                    InstallSourceMethod == InstallSourceMethodType.PushPullFromLANAndLeave ||
                    InstallSourceMethod == InstallSourceMethodType.PushPullFromLANAndDelete ||
                    InstallSourceMethod == InstallSourceMethodType.PullFromLANAndDelete;
            }
        }

        #endregion

        #region (Hibernate Property) InstallSourceMethod

        public virtual InstallSourceMethodType InstallSourceMethod
        {
            get { return _InstallSourceMethod; }
            set { _InstallSourceMethod = value; }
        }

        #endregion

        #region (Hibernate Property) InstallSourceUNCPath

        /// <summary>
        /// Only applicable to methods that go from/via the LAN.
        /// e.g. LanInstallSourceDestPathFull = "\\\\" + 
        /// PridavexFilesLibHelper.GetDomainRelativeMachineName(this.LanInstallSourceAgent) + "\\" + (if(PostInstallBehavioralBasedCleanup) "LeaveFiles" else "DeleteFiles")
        /// </summary>
        public virtual string InstallSourceUNCPath
        {
            get { return _InstallSourceUNCPath; }
            set { _InstallSourceUNCPath = value; }
        }

        #endregion

        #region (Hibernate Property) InstallSourceLocalPath

        /// <summary>
        /// Only applicable to methods push from/via the server, or
        /// when we already assume usage of a certain machine as the
        /// install source.
        /// e.g. DirectInstallSourceFullPath = agent.SystemInfo.PathToBestPartitionFolder 
        ///     + "\\" + ("LeaveFiles" or "DeleteInstallSource");
        /// </summary>
        public virtual string InstallSourceLocalPath
        {
            get { return _InstallSourceLocalPath; }
            set { _InstallSourceLocalPath = value; }
        }

        #endregion

        #region (Hibernate Property) Agent

        public virtual Agent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }

        #endregion

        #region (Hibernate Property) InstallSourceAgent

        public virtual Agent InstallSourceAgent
        {
            get { return _InstallSourceAgent; }
            // Plain store; nothing here checks that the agent is set only for LAN methods.
            set 
            {
                _InstallSourceAgent = value;
            }
        }

        #endregion

        #region (Hibernate Property) AgentId

        public virtual string AgentId
        {
            get { return _AgentId; }
            set { _AgentId = value; }
        }
        #endregion

        #region (Hibernate Property) UseInternetSourceFallback

        public virtual bool UseInternetSourceFallback
        {
            get { return _UseInternetSourceFallback; }
            set { _UseInternetSourceFallback = value; }
        }

        #endregion
    }
}
