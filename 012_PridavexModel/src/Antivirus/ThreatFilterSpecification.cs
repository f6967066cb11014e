using System;
using Iesi.Collections.Generic;

namespace Pridavex.Model.Antivirus
{
    /// <summary>
    /// Threat Filter Specification
    /// </summary>
    public class ThreatFilterSpecification
    {
        private String agentName;
        private String threatName;
        private ISet<String> categories = new HashedSet<String>();
        private String threatPath;
        private ISet<ResolutionActionType> actions = new HashedSet<ResolutionActionType>();
        private ISet<ProgressStatusType> progressStatuses = new HashedSet<ProgressStatusType>();
        private ISet<SourceType> sources = new HashedSet<SourceType>();
        private Nullable<DateTime> minDate;
        private Nullable<DateTime> maxDate;
        private QuarantineStatus quarantined; 
        
        public ThreatFilterSpecification()
        {
            Reset();
        }

        /// <summary>
        /// The chained parameterless constructor has already called Reset. The scalar fields are
        /// assigned after it, so these arguments override the empty defaults.
        /// </summary>
        public ThreatFilterSpecification(String agentName, String threatName, String threatPath) 
        :this()
        {
            Reset();
            this.threatName = threatName;
            this.threatPath = threatPath;
            this.agentName = agentName;
        }

        /// <summary>
        /// Select or unselect Action
        /// </summary>
        /// <param name="value"></param>
        /// <param name="shouldContain"></param>
        public virtual void SetActionContains(ResolutionActionType value, bool shouldContain)
        {
            if (shouldContain) actions.Add(value);           
            else actions.Remove(value);
        }

        /// <summary>
        /// Select or unselect progress status
        /// </summary>
        /// <param name="shouldContain"></param>
        /// <param name="values"></param>
        public virtual void SetProgressContains(bool shouldContain, params ProgressStatusType[] values)
        {
            // An empty values array changes nothing.
            foreach(ProgressStatusType value in values)
            {
                if(shouldContain) progressStatuses.Add(value);
                else progressStatuses.Remove(value);
            }
        }

        /// <summary>
        /// Select or unselect source
        /// </summary>
        /// <param name="shouldContain"></param>
        /// <param name="values"></param>
        public virtual void SetSourceContains(bool shouldContain, params SourceType[] values)
        {
            foreach (SourceType value in values)
            {
                if (shouldContain) Sources.Add(value);
                else Sources.Remove(value);
            }
        }

        /// <summary>
        /// Min date
        /// </summary>
        public virtual DateTime? MinDate
        {
            get { return minDate; }
            set { minDate = value; }
        }

        /// <summary>
        /// Max date
        /// </summary>
        public virtual DateTime? MaxDate
        {
            get { return maxDate; }
            set { maxDate = value; }
        }

        /// <summary>
        /// Should this Threat be quarantined?
        /// </summary>
        public QuarantineStatus Quarantined
        {
            get { return quarantined; }
            set { quarantined = value; }
        }

        /// <summary>
        /// Is the <b>None</b> actions enabled
        /// </summary>
        public virtual bool EnableNoneAction
        {
            get { return Actions.Contains(ResolutionActionType.None); }
            // Setting this changes two sets at once: the None action and the None progress status.
            // Both are added together or removed together.
            set 
            {
                SetActionContains(ResolutionActionType.None, value);
                SetProgressContains(value, ProgressStatusType.None);
            }
        }

        /// <summary>
        /// Is the <b>Clean</b> action enabled
        /// </summary>
        public virtual bool EnableCleanAction
        {
            get { return Actions.Contains(ResolutionActionType.Heal); }
            set { SetActionContains(ResolutionActionType.Heal, value); }
        }

        /// <summary>
        /// Is the <b>Restore</b> action enabled
        /// </summary>
        public virtual bool EnableRestoreAction
        {
            get { return Actions.Contains(ResolutionActionType.Restore); }
            set { SetActionContains(ResolutionActionType.Restore, value); }
        }

        /// <summary>
        /// Is the <b>Delete</b> action enabled
        /// </summary>
        public virtual bool EnableDeleteAction
        {
            get { return Actions.Contains(ResolutionActionType.Delete); }
            set { SetActionContains(ResolutionActionType.Delete, value); }
        }

        /// <summary>
        /// Is the <b>Purge</b> action enabled
        /// </summary>
        public virtual bool EnablePurgeAction
        {
            get { return Actions.Contains(ResolutionActionType.Purge); }
            set { SetActionContains(ResolutionActionType.Purge, value); }
        }

        /// <summary>
        /// Is the <b>Pending</b> status enabled
        /// </summary>
        public virtual bool EnablePendingAction
        {
            get
            {
                // Pending covers three statuses. It reads as enabled when any one of them is
                // present, but setting it adds or removes all three.
                return      ProgressStatuses.Contains(ProgressStatusType.Scheduled)
                         || ProgressStatuses.Contains(ProgressStatusType.Started)
                         || ProgressStatuses.Contains(ProgressStatusType.Verifying);
            }
            set { SetProgressContains(value, ProgressStatusType.Scheduled, ProgressStatusType.Started, ProgressStatusType.Verifying); }
        }

        /// <summary>
        /// Is the <b>Failed</b> status enabled
        /// </summary>
        public virtual bool EnableFailedAction
        {
            get { return ProgressStatuses.Contains(ProgressStatusType.Failed); }
            set { SetProgressContains(value, ProgressStatusType.Failed); }
        }

        /// <summary>
        /// Is the <b>Completed</b> status enabled
        /// </summary>
        public virtual bool EnableCompletedAction
        {
            get { return progressStatuses.Contains(ProgressStatusType.Completed); }
            set { SetProgressContains(value, ProgressStatusType.Completed); }
        }

        /// <summary>
        /// Is the <b>Unknown</b> source enabled
        /// </summary>
        public virtual bool EnableUnknownSource
        {
            get { return Sources.Contains(SourceType.Unknown); }
            set { SetSourceContains(value, SourceType.Unknown); }
        }

        /// <summary>
        /// Is the <b>Antivirus</b> source enabled
        /// </summary>
        public virtual bool EnableAntivirusSource
        {
            get { return Sources.Contains(SourceType.Antivirus); }
            set { SetSourceContains(value, SourceType.Antivirus); }
        }

        /// <summary>
        /// Is the <b>Antispy</b> source enabled
        /// </summary>
        public virtual bool EnableAntispySource
        {
            get { return Sources.Contains(SourceType.Antispy); }
            set { SetSourceContains(value, SourceType.Antispy); }
        }

        /// <summary>
        /// Is the <b>EmailServer</b> source enabled
        /// </summary>
        public virtual bool EnableEmailServerSource
        {
            get { return Sources.Contains(SourceType.EmailServer); }
            set { SetSourceContains(value, SourceType.EmailServer); }
        }

        /// <summary>
        /// The Threat Name
        /// </summary>
        public virtual String ThreatName
        {
            get { return threatName; }
            set { threatName = value; }
        }

        /// <summary>
        /// Categories of the Threat
        /// </summary>
        public virtual ISet<string> Categories
        {
            get { return categories; }
            set { categories = value; }
        }

        /// <summary>
        /// Threat detection path
        /// </summary>
        public virtual String ThreatPath
        {
            get { return threatPath; }
            set { threatPath = value; }
        }

        /// <summary>
        /// Actions Types
        /// </summary>
        public virtual ISet<ResolutionActionType> Actions
        {
            get { return actions; }
            set { actions = value; }
        }

        /// <summary>
        /// Is true when all Action types are selected
        /// </summary>
        public virtual bool AllActionsSelected
        {
            // This compares counts rather than contents. It relies on each enum name having its
            // own distinct value; if two names shared a value, the set could never reach this
            // count.
            get { return actions.Count == Enum.GetNames(typeof(ResolutionActionType)).Length; }
        }

        /// <summary>
        /// Progress statuses
        /// </summary>
        public virtual ISet<ProgressStatusType> ProgressStatuses
        {
            get { return progressStatuses; }
            set { progressStatuses = value; }
        }

        /// <summary>
        /// Is true when all progress statuses are selected
        /// </summary>
        public virtual bool AllStatusesSelected
        {
            get { return progressStatuses.Count == Enum.GetNames(typeof(ProgressStatusType)).Length; }
        }

        /// <summary>
        /// Agent Name.
        /// Maps from / to agId
        /// </summary>
        public virtual String AgentName
        {
            get { return agentName; }
            set { agentName = value; }
        }

        /// <summary>
        /// Sources.
        /// The field represents integervalue of the source enum.
        /// </summary>
        public ISet<SourceType> Sources
        {
            get { return sources; }
            set { sources = value; }
        }

        /// <summary>
        /// Disable all action types
        /// </summary>
        public virtual void DisableAllActions()
        {
            actions.Clear();
        }

        /// <summary>
        /// Enable all action types
        /// </summary>
        public virtual void EnableAllActions()
        {
            foreach (ResolutionActionType val in Enum.GetValues(typeof(ResolutionActionType)))
            {
                actions.Add(val);
            }
        }

        /// <summary>
        /// Disable all sources
        /// </summary>
        public virtual void DisableAllSources()
        {
            Sources.Clear();
        }

        /// <summary>
        /// Enable all source
        /// </summary>
        public virtual void EnableAllSources()
        {
            foreach (SourceType val in Enum.GetValues(typeof(SourceType)))
            {
                Sources.Add(val);
            }
        }

        /// <summary>
        /// Copies only the dates, the names and the path. The action, status, source and category
        /// sets, and Quarantined, are left as they are on this instance.
        /// </summary>
        public virtual void CopyIn(ThreatFilterSpecification specification)
        {
            MinDate = specification.MinDate;
            MaxDate = specification.MaxDate;
            ThreatName = specification.ThreatName;
            ThreatPath = specification.ThreatPath;
            AgentName = specification.agentName;
        }

        /// <summary>
        /// Reset filters to the default state.
        /// </summary>
        public virtual void Reset()
        {            
            // Order matters here. All actions are enabled first, and then the None action is set
            // again along with the None status. The status set is cleared first, so the defaults
            // below decide it completely. After a reset the statuses are None, Scheduled, Started,
            // Verifying and Failed, and Completed is absent. Categories and Quarantined are not
            // touched.
            progressStatuses.Clear();            
            AgentName = "";
            ThreatName = "";
            ThreatPath = "";
            MinDate = null;
            MaxDate = null;
            EnableAllSources();
            EnableAllActions();

            // Default state
            EnableNoneAction = true;    
            EnablePendingAction = true;     
            EnableFailedAction =true;
            EnableCompletedAction = false;
        }

        /// <summary>
        /// Clones the current filter specification
        /// </summary>
        /// <returns></returns>
        public virtual ThreatFilterSpecification Clone()
        {
            // MemberwiseClone copies the fields but shares the set instances. Each set is
            // therefore cloned again below, so that editing the clone's selections does not change
            // the original filter.
            ThreatFilterSpecification clone = MemberwiseClone() as ThreatFilterSpecification;
            clone.categories = categories.Clone() as ISet<string>;
            clone.progressStatuses = progressStatuses.Clone() as ISet<ProgressStatusType>;
            clone.actions = actions.Clone() as ISet<ResolutionActionType>;
            clone.sources = sources.Clone() as ISet<SourceType>;
            return clone;
        }

    }
}
