using System;
using NHibernate;
using NHibernate.Criterion;

namespace Pridavex.Model.Query
{
    /// <summary>
    /// Initial Typed Query Support. NOTE: Auto Generated file - Do Not Modify
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NHibernate.Query.Generator", "1.0.0.0")]
    public class IdQueryBuilder<T> : QueryBuilder<T>
    {
        public IdQueryBuilder(QueryBuilder<T> myQueryParent, string name, string associationPath) : base(myQueryParent, name, associationPath)
        {
            // save off the old name
            oldName = name;

            // update our parameters to look like a normal new 'yourobject.id' query builder
            associationPath = BackTrackParentPath(associationPath);
            myName = associationPath + "." + name;

            // we still want to backtrack
            backTrackAssociationsOnEquality = true;
        }

        private string oldName;

        public override bool ShouldSkipJoinOnIdEquality
        {
            get { return base.ShouldSkipJoinOnIdEquality; }
            set
            {
                base.ShouldSkipJoinOnIdEquality = value;
                if (ShouldSkipJoinOnIdEquality)
                {
                    backTrackAssociationsOnEquality = false;
                    myName = oldName;
                }
            }
        }

        /// <summary>
        /// Helper function that keeps only the last segment of the association path
        /// </summary>
        /// <param name="associationPath"></param>
        /// <returns></returns>
        private static string BackTrackParentPath(string associationPath)
        {
            int lastDot = associationPath.LastIndexOf('.');
            if (lastDot == -1)
            {
                return associationPath;
            }
            return associationPath.Substring(lastDot + 1);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NHibernate.Query.Generator", "1.0.0.0")]
    public class PropertyQueryBuilder<T> : QueryBuilder<T>
    {
        public PropertyQueryBuilder(QueryBuilder<T> myQueryParent, string name, string associationPath) : base(myQueryParent, name, associationPath)
        {
        }



        public QueryBuilder<T> Between(object lo, object hi)
        {
            AbstractCriterion crit = new BetweenExpression(myName, lo, hi);
            AddCriterion(crit);
            return this;
        }



        public QueryBuilder<T> EqProperty(string otherPropertyName)
        {
            AbstractCriterion crit = new EqPropertyExpression(myName, otherPropertyName);
            AddCriterion(crit);
            return this;
        }



        public QueryBuilder<T> Ge(object value)
        {
            ICriterion crit = Restrictions.Ge(myName, value);
            AddCriterion(crit);
            return this;
        }


        public QueryBuilder<T> Gt(object value)
        {
            ICriterion crit = Restrictions.Gt(myName, value);
            AddCriterion(crit);
            return this;
        }


        public QueryBuilder<T> InsensitiveLike(object value)
        {
            AbstractCriterion crit = new InsensitiveLikeExpression(myName, value);
            AddCriterion(crit);
            return this;
        }


        public QueryBuilder<T> InsensitiveLike(string value, MatchMode matchMode)
        {
            AbstractCriterion crit = new InsensitiveLikeExpression(myName, value, matchMode);
            AddCriterion(crit);
            return this;
        }


        public QueryBuilder<T> Le(object value)
        {
            ICriterion crit = Restrictions.Le(myName, value);
            AddCriterion(crit);
            return this;
        }



        public QueryBuilder<T> LeProperty(string otherPropertyName)
        {
            AbstractCriterion crit = new LePropertyExpression(myName, otherPropertyName);
            AddCriterion(crit);
            return this;
        }


        public QueryBuilder<T> Like(object value)
        {
            ICriterion crit = Restrictions.Like(myName, value);
            AddCriterion(crit);
            return this;
        }


        public QueryBuilder<T> Like(string value, MatchMode matchMode)
        {
            AbstractCriterion crit = new LikeExpression(myName, value, matchMode);
            AddCriterion(crit);
            return this;
        }


        public QueryBuilder<T> Lt(object value)
        {
            ICriterion crit = Restrictions.Lt(myName, value);
            AddCriterion(crit);
            return this;
        }


        public QueryBuilder<T> LtProperty(string otherPropertyName)
        {
            AbstractCriterion crit = new LtPropertyExpression(myName, otherPropertyName);
            AddCriterion(crit);
            return this;
        }


        public static QueryBuilder<T> operator >(PropertyQueryBuilder<T> expr, object other)
        {
            return expr.Gt(other);
        }


        public static QueryBuilder<T> operator <(PropertyQueryBuilder<T> expr, object other)
        {
            return expr.Lt(other);
        }


        public static QueryBuilder<T> operator >=(PropertyQueryBuilder<T> expr, object other)
        {
            return expr.Ge(other);
        }


        public static QueryBuilder<T> operator <=(PropertyQueryBuilder<T> expr, object other)
        {
            return expr.Le(other);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NHibernate.Query.Generator", "1.0.0.0")]
    public class OrderByClause
    {
        private string name;
        private string associationPath;
        private bool ascending = true;



        public OrderByClause(string name)
        {
            this.name = name;
            associationPath = "this";
        }


        public OrderByClause(string name, string path)
        {
            this.name = name;
            associationPath = path;
        }


        public OrderByClause Asc
        {
            get
            {
                ascending = true;
                return this;
            }
        }


        public OrderByClause Desc
        {
            get
            {
                ascending = false;
                return this;
            }
        }


        public string AssociationPath
        {
            get
            {
                return associationPath;
            }
            set { associationPath = value; }
        }

        public static implicit operator Order(OrderByClause order)
        {
            return new Order(order.name, order.ascending);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NHibernate.Query.Generator", "1.0.0.0")]
    public class NumericPropertyProjectionBuilder : PropertyProjectionBuilder
    {
        public NumericPropertyProjectionBuilder(string name) : base(name)
        {
        }

        public IProjection Avg
        {
            get { return Projections.Avg(name); }
        }

        public IProjection Sum
        {
            get { return Projections.Sum(name); }
        }

        public static implicit operator PropertyProjection(
            NumericPropertyProjectionBuilder projection)
        {
            return Projections.Property(projection.name);
        }


    }
}
