/*
 * Keeps a record of one detected threat as history, copied from a live AVThreat and extended with
 * a removal time. The class holds no logic of its own: each property reads or writes its backing
 * field. Several properties have names that differ from their fields: ThreatPath uses the file
 * path field, ThreatName the virus name field and Antivirus the feature field.
 */
using System;

namespace Pridavex.Model.Antivirus {
    public class AVHistoricalThreat {
        public AVHistoricalThreat() { }

        /// <summary>
        /// Copies every tracked field of the threat except Id and RemovedAt. Those two keep their
        /// defaults of 0 and null until a caller sets them.
        /// </summary>
        public AVHistoricalThreat(AVThreat t)
        {
            _AVFeature = t.Antivirus;
            _AgentId = t.AgentId;
            _FilePath = t.ThreatPath;
            _VirusName = t.ThreatName;
            _ResolutionAction = t.ResolutionAction;
            _ActionProgressTimestamp = t.ActionProgressTimestamp;
            _FirstDetectedAt = t.FirstDetectedAt;
            _LastDetectedAt = t.LastDetectedAt;
            _ActionProgressStatus = t.ActionProgressStatus;
            _Quarantined = t.Quarantined;
            _Source = t.Source;
            _CheckSum = t.CheckSum;
            _Size = t.Size;
        }

        private ProgressStatusType _ActionProgressStatus;
        /// <summary>
        /// The time stamps are nullable, so an unknown time is held as null rather than as a
        /// default date.
        /// </summary>
        private DateTime? _ActionProgressTimestamp;
        private string _AgentId;
        private AVFeature _AVFeature;
        private string _CheckSum;
        private string _FilePath;
        private DateTime? _FirstDetectedAt;
        private DateTime? _RemovedAt;
        private int _Id;
        private DateTime? _LastDetectedAt;
        private bool _Quarantined;
        private ResolutionActionType _ResolutionAction;
        private Int32 _Size;
        private SourceType _Source;
        private string _VirusName;

        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public virtual AVFeature Antivirus
        {
            get
            {
                return _AVFeature;
            }
            set { _AVFeature = value; }
        }

        /// <summary>
        /// Backed by the file path field, which is named differently from this property.
        /// </summary>
        public virtual string ThreatPath
        {
            get { return _FilePath; }
            set { _FilePath = value; }
        }

        /// <summary>
        /// Backed by the virus name field, which is named differently from this property.
        /// </summary>
        public virtual string ThreatName
        {
            get { return _VirusName; }
            set { _VirusName = value; }
        }

        public virtual ResolutionActionType ResolutionAction
        {
            get { return _ResolutionAction; }
            set { _ResolutionAction = value; }
        }

        public virtual DateTime? ActionProgressTimestamp
        {
            get { return _ActionProgressTimestamp; }
            set { _ActionProgressTimestamp = value; }
        }

        public virtual DateTime? FirstDetectedAt
        {
            get { return _FirstDetectedAt; }
            set { _FirstDetectedAt = value; }
        }

        public virtual DateTime? LastDetectedAt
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

        public virtual Int32 Size
        {
            get { return _Size; }
            set { _Size = value; }
        }

        /// <summary>
        /// Only this setter fills the removal time; a record built from an AVThreat starts without
        /// one.
        /// </summary>
        public virtual DateTime? RemovedAt
        {
            get { return _RemovedAt; }
            set { _RemovedAt = value; }
        }

    }
}
