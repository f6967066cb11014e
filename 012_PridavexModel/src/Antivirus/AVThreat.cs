/*
 * Records one threat found on an agent: its location and name, when it was detected, where it came
 * from, and the state of the resolution action taken on it. Almost every member is a plain stored
 * property. The behaviour lies in MarkAsFailed, which turns an antivirus client event code into a
 * resolution action through FromCode and marks that action as failed at the given time.
 */
namespace Pridavex.Model.Antivirus
{
    /// <summary>
    /// Class containing all threats we know of present on each agent
    /// </summary>
    public class AVThreat
    {
        private int _Id;
        private AVFeature _AVFeature;
        private string _AgentId;
        private string _FilePath;
        private string _VirusName;
        private bool _IsVaultSyncItem;
        private ResolutionActionType _ResolutionAction;
        /// <summary>
        /// The three timestamps are nullable, so null marks a time that was never recorded.
        /// </summary>
        private System.Nullable<System.DateTime> _ActionProgressTimestamp;
        private System.Nullable<System.DateTime> _FirstDetectedAt;
        private System.Nullable<System.DateTime> _LastDetectedAt;
        private ProgressStatusType _ActionProgressStatus;
        private bool _Quarantined;
        private string _Category;
        private SourceType _Source;
        private string _CheckSum;
        private int _Size;

        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public virtual AVFeature Antivirus
        {
            get { return _AVFeature; }
            set { _AVFeature = value; }
        }

        /// <summary>
        /// ThreatPath and ThreatName are backed by _FilePath and _VirusName.
        /// </summary>
        public virtual string ThreatPath
        {
            get { return _FilePath; }
            set { _FilePath = value; }
        }

        public virtual string ThreatName
        {
            get { return _VirusName; }
            set { _VirusName = value; }
        }

        public virtual bool IsVaultSyncItem
        {
            get { return _IsVaultSyncItem; }
            set { _IsVaultSyncItem = value; }
        }

        protected virtual bool Unused { get { return false; } set { } }

        public virtual Model.Antivirus.ResolutionActionType ResolutionAction
        {
            get { return _ResolutionAction; }
            set { _ResolutionAction = value; }
        }

        public virtual System.Nullable<System.DateTime> ActionProgressTimestamp
        {
            get { return _ActionProgressTimestamp; }
            set { _ActionProgressTimestamp = value; }
        }

        public virtual System.Nullable<System.DateTime> FirstDetectedAt
        {
            get { return _FirstDetectedAt; }
            set { _FirstDetectedAt = value; }
        }

        public virtual System.Nullable<System.DateTime> LastDetectedAt
        {
            get { return _LastDetectedAt; }
            set { _LastDetectedAt = value; }
        }

        public virtual ProgressStatusType ActionProgressStatus
        {
            get { return _ActionProgressStatus; }
            set { _ActionProgressStatus = value; }
        }

        public virtual bool Quarantined
        {
            get { return _Quarantined; }
            set { _Quarantined = value; }
        }

        public virtual string AgentId
        {
            get { return _AgentId; }
            set { _AgentId = value; }
        }

        public virtual string Category
        {
            get { return _Category; }
            set { _Category = value; }
        }

        public virtual SourceType Source
        {
            get { return _Source; }
            set { _Source = value; }
        }

        public virtual string CheckSum
        {
            get { return _CheckSum; }
            set { _CheckSum = value; }
        }

        public virtual int Size
        {
            get { return _Size; }
            set { _Size = value; }
        }

        /// <summary>
        /// Groups event codes by the action they concern, not by its outcome. The success and
        /// failure codes for one action map to the same value, so ThreatCleanFailed and
        /// ThreatHealed both give Heal, and ThreatDeleteFailed gives Delete.
        /// </summary>
        protected ResolutionActionType FromCode(AVClientEventCode code)
        {
            switch (code)
            {
                case AVClientEventCode.ThreatCleaned:
                case AVClientEventCode.ThreatHealed:
                case AVClientEventCode.ThreatCleanFailed:
                case AVClientEventCode.ThreatHealFailed:
                    return ResolutionActionType.Heal;


                case AVClientEventCode.ThreatDeleted:
                case AVClientEventCode.ThreatDeletedFromDisk:
                case AVClientEventCode.ThreatDeleteFailed:
                    return ResolutionActionType.Delete;


                case AVClientEventCode.ThreatRestored:
                case AVClientEventCode.ThreatRestoredFailed:
                    return ResolutionActionType.Restore;
            }
            // Any code outside the three groups, including detection codes, falls through to None.
            return ResolutionActionType.None;
        }

        /// <summary>
        /// Changes action status to failed.
        /// </summary>
        public virtual void MarkAsFailed(AVClientEventCode code, System.DateTime timestamp)
        {
            // Resolves the code through FromCode first, so a code outside its groups records a
            // failed None action.
            MarkAsFailed(FromCode(code), timestamp);
        }

        /// <summary>
        /// Changes action status to failed.
        /// </summary>
        public virtual void MarkAsFailed(ResolutionActionType action, System.DateTime timestamp)
        {
            // Sets the action, the Failed status and the timestamp together so all three describe
            // the same attempt. Quarantined and the detection fields are not touched.
            ResolutionAction = action;
            ActionProgressStatus = ProgressStatusType.Failed;
            ActionProgressTimestamp = timestamp;
        }
    }
}
