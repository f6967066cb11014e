using System.Collections.Generic;
using Pridavex.Model;
using Pridavex.Model.Antivirus.Alarm;
using Pridavex.Model.Session;
using Pridavex.NHib.Repository;
using NHibernate;
using NHibernate.Criterion;

namespace Pridavex.Repositories.TELSAVIA {
    public class AVAlarmSetRepository : NHRepositoryBase<AVAlarmSet>, IAVAlarmSetRepository {
        /// <summary>
        /// ReadWrite value marking a set as visible to its owner only.
        /// </summary>
        private const int ReadWriteModeOnlyMe = 2;

        /// <summary>
        /// Uses the session of the current unit of work, so calls need one open.
        /// </summary>
        protected ISession Persister {
            get { return Rhino.Commons.UnitOfWork.CurrentSession; }
        }

        /// <summary>
        /// The query is only a prefilter: it admits any set that is not "only me", so sharing by
        /// user and by group is decided in memory afterwards. Owner match short-circuits before the
        /// ReadWrite check, so private sets still reach their owner.
        /// </summary>
        public ICollection<AVAlarmSet> FindViewable() {
            var criteria = Persister
                .CreateCriteria(typeof (AVAlarmSet))
                .Add(Restrictions.Or(
                    Restrictions.Eq("Owner", VSAContext.User), // user is the owner or
                    Restrictions.Not(Restrictions.Eq("ReadWrite", ReadWriteModeOnlyMe))) // the set is shared with all or by-sharing
                );
            var alarmSets = criteria.List<AVAlarmSet>();

            ICollection<AVAlarmSet> alarmSetsVisible = new List<AVAlarmSet>();
            foreach (var alarmSet in alarmSets) {
                if (alarmSet.Owner == VSAContext.User)
                    alarmSetsVisible.Add(alarmSet); // the user is the owner -> easy case
                else if (alarmSet.ReadWrite != ReadWriteModeOnlyMe) {
                    if (alarmSet.ShareAll == 1)
                        alarmSetsVisible.Add(alarmSet); // all users see the set
                    else if (alarmSet.ShareList.Contains(VSAContext.User.Id))
                        alarmSetsVisible.Add(alarmSet); // the user is in the share-list
                    else {
                        foreach (UserGroup group in VSAContext.User.Groups) {
                            if (alarmSet.ShareList.Contains(group.Id)) {
                                // break keeps a set from being added once per matching group;
                                // without it, membership in two listed groups would yield
                                // duplicates.
                                alarmSetsVisible.Add(alarmSet); // one of the groups where the user is a member is in the share-list
                                break;
                            }
                        }
                    }
                }
            }

            return alarmSetsVisible;
        }

        /// <summary>
        /// Unlike FindViewable, this ignores ReadWrite and loads every set, so a private set shared
        /// with the user is still assignable.
        /// </summary>
        public ICollection<AVAlarmSet> FindAssignable() {
            var criteria = Persister.CreateCriteria(typeof (AVAlarmSet));

            ICollection<AVAlarmSet> alarmSetsVisible = new List<AVAlarmSet>();
            foreach (var alarmSet in criteria.List<AVAlarmSet>()) {
                if (alarmSet.Owner == VSAContext.User)
                    alarmSetsVisible.Add(alarmSet); // the user is the owner -> easy case
                else {
                    // ShareList holds both user ids and group ids, so a user id equal to some
                    // group id matches either way.
                    if (alarmSet.ShareList.Contains(VSAContext.User.Id))
                        alarmSetsVisible.Add(alarmSet); // the user is in the share-list
                    else if (alarmSet.ShareAll == 1)
                        alarmSetsVisible.Add(alarmSet); // Every user...
                    else {
                        foreach (UserGroup group in VSAContext.User.Groups) {
                            if (alarmSet.ShareList.Contains(group.Id)) {
                                alarmSetsVisible.Add(alarmSet); // one of the groups where the user is a member is in the share-list
                                break;
                            }
                        }
                    }
                }
            }

            return alarmSetsVisible;
        }

    }
}
