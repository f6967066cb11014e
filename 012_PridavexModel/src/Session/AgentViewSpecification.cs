/*
 * Holds one saved filter over a list of agents, as a set of per-criterion switches, either
 * booleans or toggle enums, each paired with the value it filters on, such as a name pattern, an
 * address, an id or a count of minutes. The mapped properties are plain get/set pairs, and none of
 * them checks or updates another. MergeIn copies a second specification into this one. The members
 * at the end hand the current state to a freshly built AgentViewSpecCriteriaAdapter, which
 * produces the NHibernate criteria and the checksum text. Because the adapter is rebuilt on each
 * access, those results follow the latest property values.
 */
using System;
using System.Collections.Generic;
using Iesi.Collections.Generic;
using NHibernate.Expression;

namespace Pridavex.Model.Session
{
    /// <summary>
    /// Only fields are serialized, and the adapter is not a field, so what is carried is the mapped
    /// values, the two users and the advanced filter set.
    /// </summary>
    [Serializable]
    public class AgentViewSpecification
    {
        #region Embedded Class: enum: CheckinFilterToggle

        public enum CheckinFilterToggle
        {
            Disabled,
            InLast,
            NotInLast,
            NeverOnline
        }
        #endregion

        /// <summary>
        /// A new adapter is created on every access and never cached. Each read of Checksum,
        /// Criteria or RawCriteria therefore starts from the values current at that moment.
        /// </summary>
        protected virtual AgentViewSpecCriteriaAdapter Adapter { get { return new AgentViewSpecCriteriaAdapter(this); } }

        #region Mapped Properties

        private int _Id;
        public virtual int Id {
            get { return _Id; }
            set { _Id = value; }
        }

        private User _OwnerUser;
        public virtual User OwnerUser {
            get { return _OwnerUser; }
            set { _OwnerUser = value; }
        }

        private User _FilterForUser;
        public virtual User FilterForUser {
            get { return _FilterForUser; }
            set { _FilterForUser = value; }
        }

        /// <summary>
        /// Name given to the filter (optional)
        /// </summary>
        private string _Name;
        public virtual string Name {
            get { return _Name; }
            set { _Name = value; }
        }

        private bool _EnableAgentNameFilter;
        public virtual bool EnableAgentNameFilter {
            get { return _EnableAgentNameFilter; }
            set { _EnableAgentNameFilter = value; }
        }

        /// <summary>
        /// Filter pattern for agent names
        /// </summary>
        private string _AgentName;
        public virtual string AgentName {
            get { return _AgentName; }
            set { _AgentName = value; }
        }

        private bool _EnableGroupNameFilter;
        public virtual bool EnableGroupNameFilter {
            get { return _EnableGroupNameFilter; }
            set { _EnableGroupNameFilter = value; }
        }

        /// <summary>
        /// Filter pattern for group names
        /// </summary>
        private string _GroupName;
        public virtual string GroupName {
            get { return _GroupName; }
            set { _GroupName = value; }
        }

        /// <summary>
        /// Enable/disable logged-in filter, and/or invert logic (in_last or not_in_last)
        /// </summary>
        private CheckinFilterToggle _ToggleCheckinFilter;
        public virtual CheckinFilterToggle ToggleCheckinFilter {
            get { return _ToggleCheckinFilter; }
            set { _ToggleCheckinFilter = value; }
        }

        private int _OnlineSinceMinutes;
        public virtual int OnlineSinceMinutes {
            get { return _OnlineSinceMinutes; }
            set { _OnlineSinceMinutes = value; }
        }

        /// <summary>
        /// Enable filtering by gateway IP
        /// </summary>
        private bool _EnableGatewayFilter;
        public virtual bool EnableGatewayFilter {
            get { return _EnableGatewayFilter; }
            set { _EnableGatewayFilter = value; }
        }

        private string _GatewayIp;
        public virtual string GatewayIp {
            get { return _GatewayIp; }
            set { _GatewayIp = value; }
        }

        /// <summary>
        /// Enable filtering by local IP
        /// </summary>
        private bool _EnableIpFilter;
        public virtual bool EnableIpFilter {
            get { return _EnableIpFilter; }
            set { _EnableIpFilter = value; }
        }

        private string _IpAddress;
        public virtual string IpAddress {
            get { return _IpAddress; }
            set { _IpAddress = value; }
        }

        private OsFilterType _OsType;
        public virtual OsFilterType OsType {
            get { return _OsType; }
            set { _OsType = value; }
        }

        private bool _EnableOsVersionFilter;
        public virtual bool EnableOsVersionFilter {
            get { return _EnableOsVersionFilter; }
            set { _EnableOsVersionFilter = value; }
        }

        private string _OsVersion;
        public virtual string OsVersion {
            get { return _OsVersion; }
            set { _OsVersion = value; }
        }

        private ThreeWayFilterToggle _ToggleScriptPending;
        public virtual ThreeWayFilterToggle ToggleScriptPending {
            get { return _ToggleScriptPending; }
            set { _ToggleScriptPending = value; }
        }

        private int _ScriptId;
        public virtual int ScriptId {
            get { return _ScriptId; }
            set { _ScriptId = value; }
        }

        private ThreeWayFilterToggle _ToggleScriptResult;
        public virtual ThreeWayFilterToggle ToggleScriptResult {
            get { return _ToggleScriptResult; }
            set { _ToggleScriptResult = value; }
        }

        private ThreeWayFilterToggle _ToggleScriptSince;
        public virtual ThreeWayFilterToggle ToggleScriptSince {
            get { return _ToggleScriptSince; }
            set { _ToggleScriptSince = value; }
        }

        private int _ScriptSinceMinutes;
        public virtual int ScriptSinceMinutes {
            get { return _ScriptSinceMinutes; }
            set { _ScriptSinceMinutes = value; }
        }

        private ThreeWayFilterToggle _ToggleCollectionFilter;
        public virtual ThreeWayFilterToggle ToggleCollectionFilter {
            get { return _ToggleCollectionFilter; }
            set { _ToggleCollectionFilter = value; }
        }

        private int _CollectionId;
        public virtual int CollectionId {
            get { return _CollectionId; }
            set { _CollectionId = value; }
        }

        private ThreeWayFilterToggle _ToggleRebootFilter;
        public virtual ThreeWayFilterToggle ToggleRebootFilter {
            get { return _ToggleRebootFilter; }
            set { _ToggleRebootFilter = value; }
        }

        private int _RebootSinceMinutes;
        public virtual int RebootSinceMinutes {
            get { return _RebootSinceMinutes; }
            set { _RebootSinceMinutes = value; }
        }

        private ThreeWayFilterToggle _ToggleAppName;
        public virtual ThreeWayFilterToggle ToggleAppName {
            get { return _ToggleAppName; }
            set { _ToggleAppName = value; }
        }

        private string _AppName;
        public virtual string AppName {
            get { return _AppName; }
            set { _AppName = value; }
        }

        private GreaterThanLessThanToggle _ToggleAppVersion;
        public virtual GreaterThanLessThanToggle ToggleAppVersion {
            get { return _ToggleAppVersion; }
            set { _ToggleAppVersion = value; }
        }

        private string _AppVersion;
        public virtual string AppVersion {
            get { return _AppVersion; }
            set { _AppVersion = value; }
        }

        private bool _EnableAdvancedFilter;
        public virtual bool EnableAdvancedFilter {
            get { return _EnableAdvancedFilter; }
            set { _EnableAdvancedFilter = value; }
        }

        private int _AdvancedFilterId;
        public virtual int AdvancedFilterId {
            get { return _AdvancedFilterId; }
            set { _AdvancedFilterId = value; }
        }

        /// <summary>
        /// Starts as an empty set rather than null, so MergeIn can call AddAll on it directly. The
        /// setter must not be given null before a merge.
        /// </summary>
        private Iesi.Collections.Generic.ISet<AdvancedFilterItem> _AdvancedFilterSet = new HashedSet<AdvancedFilterItem>();
        public virtual Iesi.Collections.Generic.ISet<AdvancedFilterItem> AdvancedFilterSet {
            get { return _AdvancedFilterSet; }
            set { _AdvancedFilterSet = value; }
        }

        private bool _EnableMissingPatchCountFilter;
        public virtual bool EnableMissingPatchCountFilter {
            get { return _EnableMissingPatchCountFilter; }
            set { _EnableMissingPatchCountFilter = value; }
        }

        private int _MissingPatchCount;
        public virtual int MissingPatchCount {
            get { return _MissingPatchCount; }
            set { _MissingPatchCount = value; }
        }
        #endregion

        #region Null Features
        /// <summary>
        /// Always returns null in this class, so callers must handle a null result.
        /// </summary>
        public virtual IDictionary<string, IDictionary<string, object>> GetFilters()
        {
            return null;
        }
        #endregion // Null Features

        /// <summary>
        /// Overwrites this specification with another one, field by field. A null argument leaves
        /// everything unchanged. The agent-name and group-name filters are copied only when enabled
        /// in the argument, so a merge can switch them on but never off. Every other field is
        /// copied unconditionally.
        /// </summary>
        public virtual void MergeIn(AgentViewSpecification view)
        {
            if (view == null)
            {
                return;
            }

            AdvancedFilterId = view.AdvancedFilterId;
            // Advanced filter items are unioned rather than replaced: items already here survive,
            // and items equal under the set's equality are kept once.
            AdvancedFilterSet.AddAll(view.AdvancedFilterSet);

            // Example: this has the name filter on with "web*", and the argument has it off. The
            // pattern stays "web*" and the flag stays true.
            if (view.EnableAgentNameFilter)
            {
                AgentName = view.AgentName;
                EnableAgentNameFilter = true;
            }
            AppName = view.AppName;
            AppVersion = view.AppVersion;
            CollectionId = view.CollectionId;
            EnableAdvancedFilter = view.EnableAdvancedFilter;
            EnableGatewayFilter = view.EnableGatewayFilter;

            if (view.EnableGroupNameFilter)
            {
                GroupName = view.GroupName;
                EnableGroupNameFilter = true;
            }

            // Fields are copied whether or not their filter is enabled in the argument. A value
            // from a disabled filter there still replaces the value here, and an IP filter that is
            // on here ends up off if the argument has it off.
            EnableIpFilter = view.EnableIpFilter;
            EnableMissingPatchCountFilter = view.EnableMissingPatchCountFilter;
            EnableOsVersionFilter = view.EnableOsVersionFilter;
            FilterForUser = view.FilterForUser;
            GatewayIp = view.GatewayIp;
            // Id is copied as well, so after a merge this object carries the argument's identity,
            // owner and name.
            Id = view.Id;
            IpAddress = view.IpAddress;
            MissingPatchCount = view.MissingPatchCount;
            Name = view.Name;
            OnlineSinceMinutes = view.OnlineSinceMinutes;
            OsType = view.OsType;
            OsVersion = view.OsVersion;
            OwnerUser = view.OwnerUser;
            RebootSinceMinutes = view.RebootSinceMinutes;
            ScriptId = view.ScriptId;
            ScriptSinceMinutes = view.ScriptSinceMinutes;
            ToggleAppName = view.ToggleAppName;
            ToggleAppVersion = view.ToggleAppVersion;
            ToggleCheckinFilter = view.ToggleCheckinFilter;
            ToggleCollectionFilter = view.ToggleCollectionFilter;
            ToggleRebootFilter = view.ToggleRebootFilter;
            ToggleScriptPending = view.ToggleScriptPending;
            ToggleScriptResult = view.ToggleScriptResult;
            ToggleScriptSince = view.ToggleScriptSince;
        }

        /// <summary>
        /// Computed afresh on each read from the adapter's ToString over the current filter values.
        /// </summary>
        public virtual string Checksum { get { return Adapter.ToString(); } }
        public virtual ICriterion AgentIdPropertyIn(string propName) { return Adapter.PropertyIn(propName); }
        /// <summary>
        /// Each read goes through a new adapter built from the current values.
        /// </summary>
        public virtual DetachedCriteria Criteria { get { return Adapter.Criteria; } }
        public virtual DetachedCriteria RawCriteria { get { return Adapter.RawCriteria; } }
    }
}
