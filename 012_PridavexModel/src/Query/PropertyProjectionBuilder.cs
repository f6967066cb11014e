using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Engine;
using NHibernate.SqlCommand;
using NHibernate.Type;

namespace Pridavex.Model.Query
{
    /// <summary>
    /// Runtime base of the generated projections: names a mapped property and stands for its
    /// projection wherever an <see cref="IProjection"/> is taken.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NHibernate.Query.Generator", "1.0.0.0")]
    public class PropertyProjectionBuilder : IProjection
    {
        protected string name;
        private readonly IProjection projection;

        public PropertyProjectionBuilder(string name)
        {
            this.name = name;
            projection = Projections.Property(name);
        }

        public SqlString ToSqlString(ICriteria criteria, int loc, ICriteriaQuery criteriaQuery, IDictionary<string, IFilter> enabledFilters)
        {
            return projection.ToSqlString(criteria, loc, criteriaQuery, enabledFilters);
        }

        public SqlString ToGroupSqlString(ICriteria criteria, ICriteriaQuery criteriaQuery, IDictionary<string, IFilter> enabledFilters)
        {
            return projection.ToGroupSqlString(criteria, criteriaQuery, enabledFilters);
        }

        public IType[] GetTypes(ICriteria criteria, ICriteriaQuery criteriaQuery)
        {
            return projection.GetTypes(criteria, criteriaQuery);
        }

        public IType[] GetTypes(string alias, ICriteria criteria, ICriteriaQuery criteriaQuery)
        {
            return projection.GetTypes(alias, criteria, criteriaQuery);
        }

        public string[] GetColumnAliases(int loc)
        {
            return projection.GetColumnAliases(loc);
        }

        public string[] GetColumnAliases(string alias, int loc)
        {
            return projection.GetColumnAliases(alias, loc);
        }

        public TypedValue[] GetTypedValues(ICriteria criteria, ICriteriaQuery criteriaQuery)
        {
            return projection.GetTypedValues(criteria, criteriaQuery);
        }

        public bool IsGrouped
        {
            get { return projection.IsGrouped; }
        }

        public bool IsAggregate
        {
            get { return projection.IsAggregate; }
        }

        public string[] Aliases
        {
            get { return projection.Aliases; }
        }

        public override string ToString()
        {
            return projection.ToString();
        }
    }
}
