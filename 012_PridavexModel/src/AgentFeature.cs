/*
 * Holds the install state of one feature on an agent: the owning agent and its id, the current,
 * upgrade and target install statuses, and a progress object. Install and UnInstall do nothing
 * here, and the install-permission members always allow installation, so subclasses override these
 * virtual members to add behavior.
 */
namespace Pridavex.Model
{
    using System;

    public class AgentFeature : IAgentFeature
    {
        private Agent _Agent;
        private string _AgentId;
        private InstallStatusType _InstallStatus;
        private InstallStatusType _UpgradeStatus;
        private InstallStatusType _TargetInstallStatus;
        private Progress _InstallProgress;

        public AgentFeature()
        {
        }

        /// <summary>
        /// Empty here; a subclass overrides it to supply the actual work.
        /// </summary>
        public virtual void Install()
        {
        }

        /// <summary>
        /// Empty here, like Install.
        /// </summary>
        public virtual void UnInstall()
        {
        }

        public virtual Agent Agent
        {
            get
            {
                return this._Agent;
            }
            set
            {
                this._Agent = value;
            }
        }

        public virtual InstallStatusType InstallStatus
        {
            get
            {
                return this._InstallStatus;
            }
            set
            {
                this._InstallStatus = value;
            }
        }

        public virtual InstallStatusType UpgradeStatus
        {
            get
            {
                return this._UpgradeStatus;
            }
            set
            {
                this._UpgradeStatus = value;
            }
        }

        public virtual string AgentId
        {
            get
            {
                return this._AgentId;
            }
            set
            {
                this._AgentId = value;
            }
        }

        /// <summary>
        /// Always true at this level, paired with an empty CanInstallFeatureMessage.
        /// </summary>
        public virtual bool CanInstallFeature
        {
            get
            {
                return true;
            }
        }

        public virtual string CanInstallFeatureMessage
        {
            get
            {
                return "";
            }
        }

        public virtual InstallStatusType TargetInstallStatus
        {
            get
            {
                return this._TargetInstallStatus;
            }
            set
            {
                this._TargetInstallStatus = value;
            }
        }

        /// <summary>
        /// Creates a Progress on first read, so the getter never returns null. Assigning null is
        /// allowed and simply makes the next read create a new instance.
        /// </summary>
        public virtual Progress InstallProgress
        {
            get
            {
                if (this._InstallProgress == null)
                {
                    this._InstallProgress = new Progress();
                }
                return this._InstallProgress;
            }
            set
            {
                this._InstallProgress = value;
            }
        }
    }
}
