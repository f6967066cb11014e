using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;

namespace Pridavex.Model.Query
{
    /// <summary>
    /// Runtime base of the generated query builders: collects criteria by association path and
    /// turns them into a <see cref="DetachedCriteria"/> for T.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NHibernate.Query.Generator", "1.0.0.0")]
    public class QueryBuilder<T>
    {
        private const string RootPath = "this";

        protected QueryBuilder<T> parent;
        protected string name;
        protected string myName;
        protected string associationPath;
        protected bool backTrackAssociationsOnEquality;
        protected internal JoinType joinType = JoinType.InnerJoin;
        protected internal FetchMode fetchMode = FetchMode.Default;

        private bool shouldSkipJoinOnIdEquality;
        private readonly List<KeyValuePair<string, ICriterion>> criterions = new List<KeyValuePair<string, ICriterion>>();
        private readonly List<QueryBuilder<T>> children = new List<QueryBuilder<T>>();

        public QueryBuilder(QueryBuilder<T> parent, string name, string associationPath)
        {
            this.parent = parent;
            this.name = name;
            myName = name;
            this.associationPath = associationPath ?? RootPath;
            if (!ReferenceEquals(parent, null))
            {
                parent.children.Add(this);
            }
        }

        public QueryBuilder(QueryBuilder<T> parent, string name, string associationPath, bool backTrackAssociationsOnEquality)
            : this(parent, name, associationPath)
        {
            this.backTrackAssociationsOnEquality = backTrackAssociationsOnEquality;
        }

        public virtual bool ShouldSkipJoinOnIdEquality
        {
            get { return shouldSkipJoinOnIdEquality; }
            set { shouldSkipJoinOnIdEquality = value; }
        }

        protected void AddCriterion(ICriterion criterion)
        {
            AddCriterion(associationPath, criterion);
        }

        private void AddCriterion(string path, ICriterion criterion)
        {
            criterions.Add(new KeyValuePair<string, ICriterion>(path, criterion));
        }

        public QueryBuilder<T> Eq(object value)
        {
            ICriterion crit = value == null ? Restrictions.IsNull(myName) : Restrictions.Eq(myName, value);
            AddEqualityCriterion(crit);
            return this;
        }

        public QueryBuilder<T> NotEq(object value)
        {
            ICriterion crit = value == null ? Restrictions.IsNotNull(myName) : Restrictions.Not(Restrictions.Eq(myName, value));
            AddEqualityCriterion(crit);
            return this;
        }




        /// <summary>
        /// Comparing an association itself (or its id) needs no join: the criterion goes on the
        /// owner's path, on the foreign key.
        /// </summary>
        private void AddEqualityCriterion(ICriterion crit)
        {
            if (backTrackAssociationsOnEquality)
            {
                AddCriterion(ParentPath(associationPath), crit);
            }
            else
            {
                AddCriterion(crit);
            }
        }

        private static string ParentPath(string path)
        {
            int lastDot = path.LastIndexOf('.');
            return lastDot <= 0 ? RootPath : path.Substring(0, lastDot);
        }

        public DetachedCriteria ToDetachedCriteria()
        {
            return ToDetachedCriteria(RootPath);
        }

        public DetachedCriteria ToDetachedCriteria(string alias)
        {
            DetachedCriteria root = DetachedCriteria.For(typeof(T), alias);
            Dictionary<string, DetachedCriteria> byPath = new Dictionary<string, DetachedCriteria>();
            byPath[RootPath] = root;
            QueryBuilder<T> top = this;
            while (!ReferenceEquals(top.parent, null))
            {
                top = top.parent;
            }
            top.AddTo(root, byPath);
            return root;
        }

        private void AddTo(DetachedCriteria root, Dictionary<string, DetachedCriteria> byPath)
        {
            if (!ReferenceEquals(parent, null) && NormalizePath(associationPath) != RootPath)
            {
                GetCriteria(root, byPath, associationPath, joinType);
                if (fetchMode != FetchMode.Default)
                {
                    root.SetFetchMode(NormalizePath(associationPath).Substring(RootPath.Length + 1), fetchMode);
                }
            }
            foreach (KeyValuePair<string, ICriterion> pair in criterions)
            {
                GetCriteria(root, byPath, pair.Key, JoinType.InnerJoin).Add(pair.Value);
            }
            foreach (QueryBuilder<T> child in children)
            {
                child.AddTo(root, byPath);
            }
        }

        private static string NormalizePath(string path)
        {
            List<string> segments = new List<string>();
            foreach (string segment in (path ?? RootPath).Split('.'))
            {
                if (segment.Length > 0 && segment != RootPath)
                {
                    segments.Add(segment);
                }
            }
            segments.Insert(0, RootPath);
            return string.Join(".", segments.ToArray());
        }

        private static DetachedCriteria GetCriteria(DetachedCriteria root, Dictionary<string, DetachedCriteria> byPath, string path, JoinType join)
        {
            string[] segments = NormalizePath(path).Split('.');
            DetachedCriteria current = root;
            string currentPath = RootPath;
            for (int i = 1; i < segments.Length; i++)
            {
                currentPath += "." + segments[i];
                DetachedCriteria next;
                if (!byPath.TryGetValue(currentPath, out next))
                {
                    next = current.CreateCriteria(segments[i], i == segments.Length - 1 ? join : JoinType.InnerJoin);
                    byPath[currentPath] = next;
                }
                current = next;
            }
            return current;
        }

        private void CollectCriteria(List<KeyValuePair<string, ICriterion>> into)
        {
            foreach (KeyValuePair<string, ICriterion> pair in criterions)
            {
                into.Add(new KeyValuePair<string, ICriterion>(NormalizePath(pair.Key), pair.Value));
            }
            foreach (QueryBuilder<T> child in children)
            {
                child.CollectCriteria(into);
            }
        }

        /// <summary>
        /// All criteria of the expression, joined with AND; they must stand on one association path.
        /// </summary>
        private static string Conjoin(QueryBuilder<T> expr, string operation, out ICriterion criterion)
        {
            List<KeyValuePair<string, ICriterion>> all = new List<KeyValuePair<string, ICriterion>>();
            expr.CollectCriteria(all);
            if (all.Count == 0)
            {
                throw new InvalidOperationException(operation + " attempted on an expression without criteria");
            }
            Conjunction conjunction = Restrictions.Conjunction();
            string path = all[0].Key;
            foreach (KeyValuePair<string, ICriterion> pair in all)
            {
                if (pair.Key != path)
                {
                    throw new InvalidOperationException(string.Format("{0} attempted between criteria on different association paths: {1} and {2}", operation, path, pair.Key));
                }
                conjunction.Add(pair.Value);
            }
            criterion = all.Count == 1 ? all[0].Value : conjunction;
            return path;
        }

        public static QueryBuilder<T> operator ==(QueryBuilder<T> expr, object other)
        {
            return expr.Eq(other);
        }

        public static QueryBuilder<T> operator !=(QueryBuilder<T> expr, object other)
        {
            return expr.NotEq(other);
        }

        public static QueryBuilder<T> operator &(QueryBuilder<T> lhs, QueryBuilder<T> rhs)
        {
            QueryBuilder<T> combined = new QueryBuilder<T>(null, RootPath, null);
            combined.children.Add(lhs);
            combined.children.Add(rhs);
            return combined;
        }

        public static QueryBuilder<T> operator |(QueryBuilder<T> lhs, QueryBuilder<T> rhs)
        {
            ICriterion left;
            ICriterion right;
            string leftPath = Conjoin(lhs, "OR", out left);
            string rightPath = Conjoin(rhs, "OR", out right);
            if (leftPath != rightPath)
            {
                throw new InvalidOperationException(string.Format("OR attempted between criteria on different association paths: {0} and {1}", leftPath, rightPath));
            }
            QueryBuilder<T> combined = new QueryBuilder<T>(null, RootPath, null);
            combined.AddCriterion(leftPath, Restrictions.Or(left, right));
            return combined;
        }

        public static QueryBuilder<T> operator !(QueryBuilder<T> expr)
        {
            ICriterion criterion;
            string path = Conjoin(expr, "NOT", out criterion);
            QueryBuilder<T> negated = new QueryBuilder<T>(null, RootPath, null);
            negated.AddCriterion(path, Restrictions.Not(criterion));
            return negated;
        }

        public static bool operator true(QueryBuilder<T> expr)
        {
            return false;
        }

        public static bool operator false(QueryBuilder<T> expr)
        {
            return false;
        }

        public static implicit operator DetachedCriteria(QueryBuilder<T> expr)
        {
            return expr.ToDetachedCriteria();
        }

        /// <summary>
        /// The expression as a criterion on T itself (for DetachedCriteria.For&lt;T&gt;().Add): the
        /// ids of the T rows it selects.
        /// </summary>
        public static implicit operator AbstractCriterion(QueryBuilder<T> expr)
        {
            return Subqueries.PropertyIn("id", expr.ToDetachedCriteria("matching").SetProjection(Projections.Id()));
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
