/*
 * Builds NHibernate criteria that restrict agent queries to the agents the current session may
 * see. ViewSpec merges the agent and group name filters with UnderlyingViewSpec. RawCriteria turns
 * that spec into criteria and narrows it to the groups of the user from VSAContext. Criteria
 * reprojects the result to agent ids, and the public helpers wrap it in subqueries. The class also
 * holds the paging values and a changed flag for the session.
 */
using NHibernate.Expression;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Model.Antivirus;

namespace Pridavex.Model.Session
{
    public class SessionFilterSettings
    {
        public virtual string Checksum
        {
            get
            {
                // The text form of the full raw criteria, including the user's group limit, so two
                // settings that build the same filter give the same string.
                return RawCriteria.ToString();
            }
        }

        public virtual ICriterion[] PropertyIn(string propName) {
            // Wraps the id subquery in a one-element array for callers that take a list of
            // criteria.
            return new ICriterion[] { Subqueries.PropertyIn(propName, Criteria) };
        }

        /// <summary>
        /// Limits a query whose antivirus feature has the alias "av" to the agents in view.
        /// </summary>
        public virtual void AddViewCriteria(PipelineCriteria criteria)
        {
            // Compares the "av" alias's AgentId against the agent ids produced by Criteria.
            criteria.Add(Subqueries.PropertyIn("av.AgentId", Criteria));
        }

        /// <summary>
        /// Limits a seat licence query to the licences of agents in view.
        /// </summary>
        public virtual DetachedCriteria AddViewCriteriaForLicense(DetachedCriteria query)
        {
            // Uses two nested subqueries: first the ids of features owned by agents in view, then
            // the licences whose AVFeature property holds one of those ids.
            DetachedCriteria features = DetachedCriteria.For<AVFeature>()
                .Add(Subqueries.PropertyIn("AgentId", Criteria))
                .SetProjection(Projections.Id());
            // Changes the passed query in place and returns that same instance.
            query.Add(Subqueries.PropertyIn("AVFeature", features));
            return query;
        }

        public virtual DetachedCriteria Criteria
        {
            get
            {
                DetachedCriteria criteria = RawCriteria;
                // Replaces the FullName projection set in RawCriteria with Id, so the criteria
                // yields agent ids for PropertyIn subqueries.
                criteria.SetProjection(Projections.Property("Id"));
                return criteria;
            }
        }

        public virtual DetachedCriteria RawCriteria
        {
            get
            {
                // A null user adds no group limit.
                User user = VSAContext.User;
                DetachedCriteria criteria = new AgentViewSpecCriteriaAdapter(ViewSpec).RawCriteria;

                criteria.SetProjection(Projections.Property("FullName"));

                // For example, a user limited to groups "A" and "B" gets GroupName in (A, B),
                // whatever the view spec selects.
                if( user != null && ! user.CanAccessAllAgentGroups) {
                    criteria.Add(Expression.InG("GroupName", user.AccessibleAgentGroupNames));
                }

                return criteria;
            }
        }

        public virtual AgentViewSpecification ViewSpec
        {
            get
            {
                // A new spec is built on each read, so changes made to the returned object are not
                // kept.
                AgentViewSpecification newSpec = new AgentViewSpecification();

                // An empty or "*" name means no filter, so EnableAgentNameFilter stays false.
                if (!string.IsNullOrEmpty(AgentName) && AgentName != "*") {
                    newSpec.AgentName = AgentName;
                    newSpec.EnableAgentNameFilter = true;
                }

                // Follows the same rule as the agent name, for the group filter.
                if (!string.IsNullOrEmpty(GroupName) && GroupName != "*") {
                    newSpec.GroupName = GroupName;
                    newSpec.EnableGroupNameFilter = true;
                }

                // Merge in underlying agent view spec (for specific edit page values)
                newSpec.MergeIn(UnderlyingViewSpec);

                // Quit
                return newSpec;

            }
        }

        public virtual AgentViewSpecification UnderlyingViewSpec
        {
            get
            {
                return _UnderlyingViewSpec;
            }
            set
            {
                _UnderlyingViewSpec = value;
            }
        }

        public virtual string AgentName
        {
            get
            {
                return _AgentName;
            }
            set
            {
                _AgentName = value;
            }
        }

        public virtual string GroupName
        {
            get
            {
                return _GroupName;
            }
            set
            {
                _GroupName = value;
            }
        }

        public virtual int StartRowIndex
        {
            get
            {
                return _StartRowIndex;
            }
            set
            {
                _StartRowIndex = value;
            }
        }

        public virtual int MaximumRows
        {
            get
            {
                return _MaximumRows;
            }
            set
            {
                _MaximumRows = value;
            }
        }

        public virtual int UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                _UserId = value;
            }
        }

        public virtual bool Changed
        {
            get
            {
                return _Changed;
            }
            set
            {
                _Changed = value;
            }
        }

        /// <summary>
        /// Defaults to 10000, but sessions created by VSAContext set this to 30.
        /// </summary>
        private int _MaximumRows = 10000;


        private AgentViewSpecification _UnderlyingViewSpec;
        private int _UserId;
        private string _AgentName;
        private string _GroupName;
        private int _StartRowIndex;
        private bool _Changed;
    }
}
