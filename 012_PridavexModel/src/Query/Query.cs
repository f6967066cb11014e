using System;
using System.CodeDom.Compiler;
using NHibernate.Transform;
using NHibernate.Criterion;

namespace Pridavex.Model.Query
{
	public partial class Where
	{
		public partial class Query_TicketDescription<T2> : QueryBuilder<T2>
		{
			public virtual  Query_Agent<T2> Agent
			{
				get
				{
					var prop = associationPath;
					prop += ".Agent";
					Query_Agent<T2> property = new Query_Agent<T2>(null, "Agent", prop, true);
					property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return property;
				}
			}

			public virtual PropertyQueryBuilder<T2> NoteTime
			{
				get
				{
					var prop = associationPath;
					PropertyQueryBuilder<T2> property = new PropertyQueryBuilder<T2>(null, "NoteTime", prop);
					property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return property;
				}
			}

			public virtual PropertyQueryBuilder<T2> Author
			{
				get
				{
					var prop = associationPath;
					PropertyQueryBuilder<T2> property = new PropertyQueryBuilder<T2>(null, "Author", prop);
					property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return property;
				}
			}

			public virtual  Query_Ticket<T2> Ticket
			{
				get
				{
					var prop = associationPath;
					prop += ".Ticket";
					Query_Ticket<T2> property = new Query_Ticket<T2>(null, "Ticket", prop, true);
					property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return property;
				}
			}

		}
		
		[System.CLSCompliant(false)]
		public class Root_Query_TicketDescription : Query_TicketDescription<TicketDescription>
		{
		}
	}
}
namespace Pridavex.Model.Query
{
	[GeneratedCode("NHibernate.Query.Generator", "1.0.0.0")]
	public class CollectionQueryBuilder<T> : QueryBuilder<T>
	{
		public CollectionQueryBuilder(QueryBuilder<T> myQueryParent, string name, string associationPath)
			: base(myQueryParent, name, associationPath)
		{
			if (!object.ReferenceEquals(myQueryParent, null))
			{
				if (associationPath == null || associationPath == "this")
				{
					throw new InvalidOperationException("BUG: tried to create a nested query builder with no assoication path!");
				}
			}
		}

		public QueryBuilder<T> Exists(DetachedCriteria criteria)
		{
			criteria
				.SetProjection(Projections.Id());
			AddCriterion(Subqueries.Exists(criteria));
			return this;
		}

		public QueryBuilder<T> NotExists(DetachedCriteria criteria)
		{
			criteria
				.SetProjection(Projections.Property("id"));
			AddCriterion(Subqueries.NotExists(criteria));
			return this;
		}
	}
}
