/*
 * Provides fluent, strongly typed builders for query conditions on script actions and their
 * subtypes. The root classes fix the generic parameter to one entity, and all of them except
 * Root_Query_Script pass parent null, name "this" and a null path. That parameter then stays the
 * root type on every builder reached from the root. Property getters return a new property or id
 * builder at the current association path. Many-to-one getters append a dotted segment and return
 * a nested entity builder. The collection With overloads open a ScriptAction builder with a join
 * type and fetch mode, set ShouldSkipJoinOnIdEquality to true, and every getter copies that flag
 * onward.
 */
namespace Pridavex.Model.Query
{
	using System;
	using System.Linq.Expressions;
	using NHibernate.SqlCommand;

	#region Base Role constructs

	public partial class Where
	{
		public partial class Query_Script<T1> : QueryBuilder<T1>
		{
			public partial class Query_Collection_Actions : CollectionQueryBuilder<T1>
			{
				
				/// <summary>
				/// A join on Actions.
				/// </summary>
				/// <param name="fetchMode">Fetch mode of the children.</param>
				public virtual Query_ScriptAction<T1> With(global::NHibernate.FetchMode fetchMode)
				{
					// This overload takes the join type as InnerJoin and lets the caller choose
					// only the fetch mode. The child builder gets this collection builder as
					// parent and reuses its myName and associationPath. Conditions added to the
					// child therefore stay on the same Actions association instead of starting a
					// new path segment.
					var subQuery = new Query_ScriptAction<T1>(this, myName, associationPath);
					subQuery.joinType = global::NHibernate.SqlCommand.JoinType.InnerJoin;
					subQuery.fetchMode = fetchMode;
					// Every builder made by a With overload starts with this flag set to true. The
					// getters of Query_ScriptAction copy it onto each builder they return, so
					// builders reached through this join carry true unless someone changes it on a
					// builder in between.
					subQuery.ShouldSkipJoinOnIdEquality = true;
					return subQuery;
				}
				

				/// <summary>
				/// A join on Actions.
				/// </summary>
				/// <param name="joinType">SQL Join type of the children.</param>
				public virtual Query_ScriptAction<T1> With(global::NHibernate.SqlCommand.JoinType joinType, global::NHibernate.FetchMode fetchMode)
				{
					// This works like the overload above, except that the caller supplies both the
					// join type and the fetch mode. Both fields are assigned after the constructor
					// has run, so the values given here are the ones the child builder carries.
					var subQuery = new Query_ScriptAction<T1>(this, myName, associationPath);
					subQuery.joinType = joinType;
					subQuery.fetchMode = fetchMode;
					subQuery.ShouldSkipJoinOnIdEquality = true;
					return subQuery;
				}
				
				
			}
			
			/// <summary>
			/// This is the collection builder for ElseActions. Each of its With overloads returns a
			/// Query_ScriptAction&lt;T1&gt;, the same builder type that the Actions collection
			/// hands out, so the condition members on both paths are identical.
			/// </summary>
			[CLSCompliant(false)]
			public class Query_Collection_ElseActions : CollectionQueryBuilder<T1>
			{
				/// <summary>
				/// The constructor passes parent, name and path straight to
				/// CollectionQueryBuilder&lt;T1&gt;. The With overloads read the last two back
				/// through myName and associationPath when they build the child.
				/// </summary>
				public Query_Collection_ElseActions(QueryBuilder<T1> parent, string name, string associationPath)
					: base(parent, name, associationPath)
				{
				}
				
				/// <summary>
				/// A join on ElseActions.
				/// </summary>
				public virtual Query_ScriptAction<T1> With()
				{
					// The four overloads differ only in which values are defaulted. With() gives
					// (InnerJoin, FetchMode.Default). With(j) gives (j, Default). With(f) gives
					// (InnerJoin, f). With(j, f) gives (j, f). Callers who want a join other than
					// inner must use an overload that takes a JoinType.
					var subQuery = new Query_ScriptAction<T1>(this, myName, associationPath);
					subQuery.joinType = global::NHibernate.SqlCommand.JoinType.InnerJoin;
					subQuery.fetchMode = global::NHibernate.FetchMode.Default;
					subQuery.ShouldSkipJoinOnIdEquality = true;
					return subQuery;
				}
				

				/// <summary>
				/// A join on ElseActions.
				/// </summary>
				/// <param name="joinType">SQL Join type of the children.</param>
				public virtual Query_ScriptAction<T1> With(global::NHibernate.SqlCommand.JoinType joinType)
				{
					// The join type comes from the caller and the fetch mode is fixed at
					// FetchMode.Default. The parent, name and path are wired the same way as in
					// the parameterless overload.
					var subQuery = new Query_ScriptAction<T1>(this, myName, associationPath);
					subQuery.joinType = joinType;
					subQuery.fetchMode = global::NHibernate.FetchMode.Default;
					subQuery.ShouldSkipJoinOnIdEquality = true;
					return subQuery;
				}
				

				/// <summary>
				/// A join on ElseActions.
				/// </summary>
				/// <param name="fetchMode">Fetch mode of the children.</param>
				public virtual Query_ScriptAction<T1> With(global::NHibernate.FetchMode fetchMode)
				{
					// The fetch mode comes from the caller and the join type is fixed at
					// InnerJoin. This mirrors the single-argument overload on the Actions
					// collection above.
					var subQuery = new Query_ScriptAction<T1>(this, myName, associationPath);
					subQuery.joinType = global::NHibernate.SqlCommand.JoinType.InnerJoin;
					subQuery.fetchMode = fetchMode;
					subQuery.ShouldSkipJoinOnIdEquality = true;
					return subQuery;
				}
				

				/// <summary>
				/// A join on ElseActions.
				/// </summary>
				/// <param name="joinType">SQL Join type of the children.</param>
				public virtual Query_ScriptAction<T1> With(global::NHibernate.SqlCommand.JoinType joinType, global::NHibernate.FetchMode fetchMode)
				{
					// Both settings come from the caller, so this overload alone leaves nothing
					// defaulted. Because every With overload sets the skip flag to true, that flag
					// cannot be chosen here.
					var subQuery = new Query_ScriptAction<T1>(this, myName, associationPath);
					subQuery.joinType = joinType;
					subQuery.fetchMode = fetchMode;
					subQuery.ShouldSkipJoinOnIdEquality = true;
					return subQuery;
				}
				
				
			}
		}
	}

	#endregion Base Role constructs

	#region Root Role constructs

	public partial class Where
	{
		/// <summary>
		/// This is the entry point for queries over Pridavex.Model.Script. It fixes T1 to that
		/// entity and adds no members, so everything it offers comes from Query_Script&lt;T1&gt;.
		/// </summary>
		[CLSCompliant(false)]
		public class Root_Query_Script : Query_Script<Pridavex.Model.Script>
		{
			/// <summary>
			/// The empty body chains implicitly to the parameterless constructor of
			/// Query_Script&lt;Script&gt;. Every other root class here instead passes (null,
			/// "this", null) to its base explicitly.
			/// </summary>
			public Root_Query_Script()
			{
			}
		}
	}

	#endregion Root Role constructs
}

namespace Pridavex.Model.Query
{
	using System;
	using System.Linq.Expressions;
	using NHibernate.SqlCommand;

	#region Base Role constructs

	public partial class Where
	{
		/// <summary>
		/// This builder covers the ScriptAction fields that every action kind shares. All the
		/// action-specific builders below derive from it, so ContinueOnFailure, StepName, Id,
		/// Script and the rest can be reached from each of them. T1 is the root entity of the whole
		/// query, not ScriptAction. A ScriptAction builder opened from a Script query therefore
		/// returns builders typed to Script.
		/// </summary>
		[CLSCompliant(false)]
		public class Query_ScriptAction<T1> : QueryBuilder<T1>
		{
			#region Association constructs

			/// <summary>
			/// I am pretty easy!
			/// </summary>
			public Query_ScriptAction()
				: this(null, "this", null)
			{
			}

			/// <summary>
			/// I am pretty complex!
			/// </summary>
			public Query_ScriptAction(QueryBuilder<T1> parent, string name, string associationPath)
				: base(parent, name, associationPath)
			{

			}

			/// <summary>
			/// Associated query.
			/// </summary>
			/// <param name="backTrackAssociationOnEquality">If equality is specified on the associated object's id, should we skip joining to the associated table?</param>
			public Query_ScriptAction(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
				: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{

			}	
						
			#endregion Association constructs

			#region Query constructs

			#region Uni-Directional Properties

			/// <summary>
			/// Each read of this property constructs a fresh PropertyQueryBuilder and nothing is
			/// cached, so two reads give two independent builders. The new builder gets null rather
			/// than this as its parent. It is located only by the literal name and the current
			/// association path.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> ContinueOnFailure
			{
				get
				{
					// In the plain property getters this local copy is just passed along. The
					// many-to-one getters below extend the same local with a segment, which leaves
					// the associationPath field of this builder unchanged for later reads.
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T1>(null, "ContinueOnFailure", assocPath);
					// Copying the flag keeps the value set by With, which is true, in force for
					// conditions on this column. A builder created as a root keeps whatever its
					// constructor set.
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			/// <summary>
			/// The literal "StepName" is the only link between this builder and the entity
			/// property. Renaming the C# property does not change the string the query uses, so the
			/// two are kept in step by hand.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> StepName
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T1>(null, "StepName", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			/// <summary>
			/// This getter follows the same pattern: a new builder named "IsElseAction" at this
			/// builder's path, with the skip flag copied.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> IsElseAction
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T1>(null, "IsElseAction", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			/// <summary>
			/// The literal is passed exactly as written, including its casing. The getter does
			/// nothing beyond what ContinueOnFailure does.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> OSTypeNum
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T1>(null, "OSTypeNum", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			/// <summary>
			/// This getter is like the others. Each getter in this region differs only in the name
			/// string it passes.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> ActionType
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T1>(null, "ActionType", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			/// <summary>
			/// PropertyQueryBuilder&lt;T1&gt; is generic only over the root type, so the column's
			/// own data type is not known at this layer. No compile-time check applies to values
			/// compared against StepNumber.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> StepNumber
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T1>(null, "StepNumber", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			
			#endregion Uni-Directional Properties

			#region Uni-Directional Primary Key

			/// <summary>
			/// This is the only getter in this class that returns an IdQueryBuilder instead of a
			/// PropertyQueryBuilder. Conditions on the primary key therefore use a separate builder
			/// type, while the path and flag handling are the same.
			/// </summary>
			public virtual IdQueryBuilder<T1> Id
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new IdQueryBuilder<T1>(null, "Id", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}

			#endregion Uni-Directional Primary Key

			#region Uni-Directional Components

			#endregion Uni-Directional Components

			#region Uni-Directional Collections

			#endregion Uni-Directional Collections

			#region Uni-Directional Many-To-Ones

			/// <summary>
			/// This is many-to-one navigation: the path grows by one dotted segment while T1 stays
			/// the root type. For example, a builder at path "Actions" returns a
			/// Query_Script&lt;T1&gt; named "Script" at "Actions.Script". From a root builder,
			/// whose path is null, C# concatenation treats null as empty, so the result is
			/// ".Script".
			/// </summary>
			public virtual Query_Script<T1> Script
			{
				get
				{
					string assocPath = associationPath;
					
					assocPath += ".Script";
					// The final true goes to the backTrackAssociationOnEquality parameter of the
					// four-argument constructor. The next line then assigns
					// ShouldSkipJoinOnIdEquality from this builder after construction, and that
					// assigned value is what the nested builder carries from here on.
					var queryBuilder = new Query_Script<T1>(null, "Script", assocPath, true);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			#endregion Uni-Directional Many-To-Ones

			#endregion Query constructs
		}
	}

	#endregion Base Role constructs

	#region Root Role constructs

	public partial class Where
	{
		/// <summary>
		/// This is the root for queries over Pridavex.Model.Scripting.ScriptAction itself. Its base
		/// call (null, "this", null) matches the start state that the parameterless
		/// Query_ScriptAction constructor sets up.
		/// </summary>
		[CLSCompliant(false)]
		public class Root_Query_ScriptAction : Query_ScriptAction<Pridavex.Model.Scripting.ScriptAction>
		{
			public Root_Query_ScriptAction()
				: base(null, "this", null)
			{
			}
		}
	}

	#endregion Root Role constructs
}

namespace Pridavex.Model.Query
{
	using System;
	using System.Linq.Expressions;
	using NHibernate.SqlCommand;

	#region Base Role constructs

	public partial class Where
	{
		/// <summary>
		/// This builder adds VariableType, VariableName and Value to the shared ScriptAction
		/// members. Because they are declared here, they can be reached only through this type and
		/// its root class, not through a plain Query_ScriptAction builder.
		/// </summary>
		[CLSCompliant(false)]
		public class Query_DefineConstant<T2> : Query_ScriptAction<T2>
		{
			#region Association constructs

			/// <summary>
			/// I am pretty easy!
			/// </summary>
			public Query_DefineConstant()
				: this(null, "this", null)
			{
			}

			/// <summary>
			/// I am pretty complex!
			/// </summary>
			public Query_DefineConstant(QueryBuilder<T2> parent, string name, string associationPath)
				: base(parent, name, associationPath)
			{

			}

			/// <summary>
			/// Associated query.
			/// </summary>
			/// <param name="backTrackAssociationOnEquality">If equality is specified on the associated object's id, should we skip joining to the associated table?</param>
			public Query_DefineConstant(QueryBuilder<T2> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
				: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{

			}	
						
			#endregion Association constructs

			#region Query constructs

			#region Uni-Directional Properties

			/// <summary>
			/// Each action builder declares its own VariableType getter, and six classes in this
			/// namespace repeat it. They share no common declaration, so a change to one copy does
			/// not reach the others.
			/// </summary>
			public virtual PropertyQueryBuilder<T2> VariableType
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T2>(null, "VariableType", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			/// <summary>
			/// This getter uses the same pattern. The name string and the flag copy are the only
			/// things a maintainer would change here.
			/// </summary>
			public virtual PropertyQueryBuilder<T2> VariableName
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T2>(null, "VariableName", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			/// <summary>
			/// Query_SetRegistryValue also declares a getter named "Value". The two are independent
			/// copies that happen to pass the same literal.
			/// </summary>
			public virtual PropertyQueryBuilder<T2> Value
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T2>(null, "Value", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			
			#endregion Uni-Directional Properties

			#endregion Query constructs
		}
	}

	#endregion Base Role constructs

	#region Root Role constructs

	public partial class Where
	{
		/// <summary>
		/// This root fixes T2 to Pridavex.Model.Scripting.DefineConstant. The members inherited
		/// from Query_ScriptAction are therefore typed to that root as well.
		/// </summary>
		[CLSCompliant(false)]
		public class Root_Query_DefineConstant : Query_DefineConstant<Pridavex.Model.Scripting.DefineConstant>
		{
			public Root_Query_DefineConstant()
				: base(null, "this", null)
			{
			}
		}
	}

	#endregion Root Role constructs
}

namespace Pridavex.Model.Query
{
	using System;
	using System.Linq.Expressions;
	using NHibernate.SqlCommand;

	#region Base Role constructs

	public partial class Where
	{
		/// <summary>
		/// This builder has the same two variable fields as the DefineAgentInstallDirectoryPath and
		/// DefineAgentName builders, but not the Value field that DefineConstant adds.
		/// </summary>
		[CLSCompliant(false)]
		public class Query_DefineAgentTempDirectoryPath<T3> : Query_ScriptAction<T3>
		{
			#region Association constructs

			/// <summary>
			/// I am pretty easy!
			/// </summary>
			public Query_DefineAgentTempDirectoryPath()
				: this(null, "this", null)
			{
			}

			/// <summary>
			/// I am pretty complex!
			/// </summary>
			public Query_DefineAgentTempDirectoryPath(QueryBuilder<T3> parent, string name, string associationPath)
				: base(parent, name, associationPath)
			{

			}

			/// <summary>
			/// Associated query.
			/// </summary>
			/// <param name="backTrackAssociationOnEquality">If equality is specified on the associated object's id, should we skip joining to the associated table?</param>
			public Query_DefineAgentTempDirectoryPath(QueryBuilder<T3> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
				: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{

			}	
						
			#endregion Association constructs

			#region Query constructs

			#region Uni-Directional Properties

			/// <summary>
			/// The name and path handling are identical to the DefineConstant getter of the same
			/// name. Only the generic parameter, T3, differs.
			/// </summary>
			public virtual PropertyQueryBuilder<T3> VariableType
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T3>(null, "VariableType", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			public virtual PropertyQueryBuilder<T3> VariableName
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T3>(null, "VariableName", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			#endregion Uni-Directional Properties

			#endregion Query constructs
		}
	}

	#endregion Base Role constructs

	#region Root Role constructs

	public partial class Where
	{
		/// <summary>
		/// This root fixes T3 to Pridavex.Model.Scripting.DefineAgentTempDirectoryPath and starts
		/// from the standard (null, "this", null) state.
		/// </summary>
		[CLSCompliant(false)]
		public class Root_Query_DefineAgentTempDirectoryPath : Query_DefineAgentTempDirectoryPath<Pridavex.Model.Scripting.DefineAgentTempDirectoryPath>
		{
			public Root_Query_DefineAgentTempDirectoryPath()
				: base(null, "this", null)
			{
			}
		}
	}

	#endregion Root Role constructs
}

namespace Pridavex.Model.Query
{
	using System;
	using System.Linq.Expressions;
	using NHibernate.SqlCommand;

	#region Base Role constructs

	public partial class Where
	{
		/// <summary>
		/// Its members match the builder above apart from the generic parameter. The two classes
		/// are siblings under Query_ScriptAction&lt;T&gt; rather than one deriving from the other,
		/// so neither type can be used where the other is expected.
		/// </summary>
		[CLSCompliant(false)]
		public class Query_DefineAgentInstallDirectoryPath<T4> : Query_ScriptAction<T4>
		{
			#region Association constructs

			/// <summary>
			/// I am pretty easy!
			/// </summary>
			public Query_DefineAgentInstallDirectoryPath()
				: this(null, "this", null)
			{
			}

			/// <summary>
			/// I am pretty complex!
			/// </summary>
			public Query_DefineAgentInstallDirectoryPath(QueryBuilder<T4> parent, string name, string associationPath)
				: base(parent, name, associationPath)
			{

			}

			/// <summary>
			/// Associated query.
			/// </summary>
			/// <param name="backTrackAssociationOnEquality">If equality is specified on the associated object's id, should we skip joining to the associated table?</param>
			public Query_DefineAgentInstallDirectoryPath(QueryBuilder<T4> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
				: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{

			}	
						
			#endregion Association constructs

			#region Query constructs

			#region Uni-Directional Properties

			public virtual PropertyQueryBuilder<T4> VariableType
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T4>(null, "VariableType", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			/// <summary>
			/// This getter is like its siblings: a fresh builder named "VariableName" at this
			/// builder's path.
			/// </summary>
			public virtual PropertyQueryBuilder<T4> VariableName
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T4>(null, "VariableName", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			#endregion Uni-Directional Properties

			#endregion Query constructs
		}
	}

	#endregion Base Role constructs

	#region Root Role constructs

	public partial class Where
	{
		/// <summary>
		/// This root fixes T4 to Pridavex.Model.Scripting.DefineAgentInstallDirectoryPath.
		/// </summary>
		[CLSCompliant(false)]
		public class Root_Query_DefineAgentInstallDirectoryPath : Query_DefineAgentInstallDirectoryPath<Pridavex.Model.Scripting.DefineAgentInstallDirectoryPath>
		{
			public Root_Query_DefineAgentInstallDirectoryPath()
				: base(null, "this", null)
			{
			}
		}
	}

	#endregion Root Role constructs
}

namespace Pridavex.Model.Query
{
	using System;
	using System.Linq.Expressions;
	using NHibernate.SqlCommand;

	#region Base Role constructs

	public partial class Where
	{
		/// <summary>
		/// This builder has the same VariableType and VariableName pair as the two previous
		/// builders, declared again in this class.
		/// </summary>
		[CLSCompliant(false)]
		public class Query_DefineAgentName<T5> : Query_ScriptAction<T5>
		{
			#region Association constructs

			/// <summary>
			/// I am pretty easy!
			/// </summary>
			public Query_DefineAgentName()
				: this(null, "this", null)
			{
			}

			/// <summary>
			/// I am pretty complex!
			/// </summary>
			public Query_DefineAgentName(QueryBuilder<T5> parent, string name, string associationPath)
				: base(parent, name, associationPath)
			{

			}

			/// <summary>
			/// Associated query.
			/// </summary>
			/// <param name="backTrackAssociationOnEquality">If equality is specified on the associated object's id, should we skip joining to the associated table?</param>
			public Query_DefineAgentName(QueryBuilder<T5> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
				: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{

			}	
						
			#endregion Association constructs

			#region Query constructs

			#region Uni-Directional Properties

			public virtual PropertyQueryBuilder<T5> VariableType
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T5>(null, "VariableType", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			public virtual PropertyQueryBuilder<T5> VariableName
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T5>(null, "VariableName", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			#endregion Uni-Directional Properties

			#endregion Query constructs
		}
	}

	#endregion Base Role constructs

	#region Root Role constructs

	public partial class Where
	{
		/// <summary>
		/// This root fixes T5 to Pridavex.Model.Scripting.DefineAgentName, with the same base
		/// arguments as the other roots.
		/// </summary>
		[CLSCompliant(false)]
		public class Root_Query_DefineAgentName : Query_DefineAgentName<Pridavex.Model.Scripting.DefineAgentName>
		{
			public Root_Query_DefineAgentName()
				: base(null, "this", null)
			{
			}
		}
	}

	#endregion Root Role constructs
}

namespace Pridavex.Model.Query
{
	using System;
	using System.Linq.Expressions;
	using NHibernate.SqlCommand;

	#region Base Role constructs

	public partial class Where
	{
		/// <summary>
		/// This builder adds RegKey to the VariableType and VariableName pair. RegKey is also
		/// declared separately on the DeleteRegistryValue and SetRegistryValue builders.
		/// </summary>
		[CLSCompliant(false)]
		public class Query_DefineRegistryValue<T6> : Query_ScriptAction<T6>
		{
			#region Association constructs

			/// <summary>
			/// I am pretty easy!
			/// </summary>
			public Query_DefineRegistryValue()
				: this(null, "this", null)
			{
			}

			/// <summary>
			/// I am pretty complex!
			/// </summary>
			public Query_DefineRegistryValue(QueryBuilder<T6> parent, string name, string associationPath)
				: base(parent, name, associationPath)
			{

			}

			/// <summary>
			/// Associated query.
			/// </summary>
			/// <param name="backTrackAssociationOnEquality">If equality is specified on the associated object's id, should we skip joining to the associated table?</param>
			public Query_DefineRegistryValue(QueryBuilder<T6> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
				: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{

			}	
						
			#endregion Association constructs

			#region Query constructs

			#region Uni-Directional Properties

			public virtual PropertyQueryBuilder<T6> VariableType
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T6>(null, "VariableType", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			public virtual PropertyQueryBuilder<T6> VariableName
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T6>(null, "VariableName", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			/// <summary>
			/// This is the first of three separate "RegKey" getters in this namespace. Each one
			/// copies the path and flag the same way.
			/// </summary>
			public virtual PropertyQueryBuilder<T6> RegKey
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T6>(null, "RegKey", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			#endregion Uni-Directional Properties

			#endregion Query constructs
		}
	}

	#endregion Base Role constructs

	#region Root Role constructs

	public partial class Where
	{
		/// <summary>
		/// This root fixes T6 to Pridavex.Model.Scripting.DefineRegistryValue.
		/// </summary>
		[CLSCompliant(false)]
		public class Root_Query_DefineRegistryValue : Query_DefineRegistryValue<Pridavex.Model.Scripting.DefineRegistryValue>
		{
			public Root_Query_DefineRegistryValue()
				: base(null, "this", null)
			{
			}
		}
	}

	#endregion Root Role constructs
}

namespace Pridavex.Model.Query
{
	using System;
	using System.Linq.Expressions;
	using NHibernate.SqlCommand;

	#region Base Role constructs

	public partial class Where
	{
		/// <summary>
		/// This builder adds only RegKey, with no variable fields, on top of the shared
		/// ScriptAction members.
		/// </summary>
		[CLSCompliant(false)]
		public class Query_DeleteRegistryValue<T7> : Query_ScriptAction<T7>
		{
			#region Association constructs

			/// <summary>
			/// I am pretty easy!
			/// </summary>
			public Query_DeleteRegistryValue()
				: this(null, "this", null)
			{
			}

			/// <summary>
			/// I am pretty complex!
			/// </summary>
			public Query_DeleteRegistryValue(QueryBuilder<T7> parent, string name, string associationPath)
				: base(parent, name, associationPath)
			{

			}

			/// <summary>
			/// Associated query.
			/// </summary>
			/// <param name="backTrackAssociationOnEquality">If equality is specified on the associated object's id, should we skip joining to the associated table?</param>
			public Query_DeleteRegistryValue(QueryBuilder<T7> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
				: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{

			}	
						
			#endregion Association constructs

			#region Query constructs

			#region Uni-Directional Properties

			/// <summary>
			/// The builder's path is this builder's own associationPath, with no added segment, as
			/// for every plain property.
			/// </summary>
			public virtual PropertyQueryBuilder<T7> RegKey
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T7>(null, "RegKey", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			#endregion Uni-Directional Properties

			#endregion Query constructs
		}
	}

	#endregion Base Role constructs

	#region Root Role constructs

	public partial class Where
	{
		/// <summary>
		/// This root fixes T7 to Pridavex.Model.Scripting.DeleteRegistryValue.
		/// </summary>
		[CLSCompliant(false)]
		public class Root_Query_DeleteRegistryValue : Query_DeleteRegistryValue<Pridavex.Model.Scripting.DeleteRegistryValue>
		{
			public Root_Query_DeleteRegistryValue()
				: base(null, "this", null)
			{
			}
		}
	}

	#endregion Root Role constructs
}

namespace Pridavex.Model.Query
{
	using System;
	using System.Linq.Expressions;
	using NHibernate.SqlCommand;

	#region Base Role constructs

	public partial class Where
	{
		/// <summary>
		/// This builder adds VariableType, VariableName and Param2. A getter also named "Param2" is
		/// declared on the ExecuteScript builder.
		/// </summary>
		[CLSCompliant(false)]
		public class Query_ExecuteSqlCommand<T8> : Query_ScriptAction<T8>
		{
			#region Association constructs

			/// <summary>
			/// I am pretty easy!
			/// </summary>
			public Query_ExecuteSqlCommand()
				: this(null, "this", null)
			{
			}

			/// <summary>
			/// I am pretty complex!
			/// </summary>
			public Query_ExecuteSqlCommand(QueryBuilder<T8> parent, string name, string associationPath)
				: base(parent, name, associationPath)
			{

			}

			/// <summary>
			/// Associated query.
			/// </summary>
			/// <param name="backTrackAssociationOnEquality">If equality is specified on the associated object's id, should we skip joining to the associated table?</param>
			public Query_ExecuteSqlCommand(QueryBuilder<T8> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
				: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{

			}	
						
			#endregion Association constructs

			#region Query constructs

			#region Uni-Directional Properties

			public virtual PropertyQueryBuilder<T8> VariableType
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T8>(null, "VariableType", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			public virtual PropertyQueryBuilder<T8> VariableName
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T8>(null, "VariableName", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			/// <summary>
			/// The literal "Param2" is passed through unchanged. The getter's behaviour does not
			/// depend on what the column holds.
			/// </summary>
			public virtual PropertyQueryBuilder<T8> Param2
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T8>(null, "Param2", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			#endregion Uni-Directional Properties

			#endregion Query constructs
		}
	}

	#endregion Base Role constructs

	#region Root Role constructs

	public partial class Where
	{
		/// <summary>
		/// This root fixes T8 to Pridavex.Model.Scripting.ExecuteSqlCommand.
		/// </summary>
		[CLSCompliant(false)]
		public class Root_Query_ExecuteSqlCommand : Query_ExecuteSqlCommand<Pridavex.Model.Scripting.ExecuteSqlCommand>
		{
			public Root_Query_ExecuteSqlCommand()
				: base(null, "this", null)
			{
			}
		}
	}

	#endregion Root Role constructs
}

namespace Pridavex.Model.Query
{
	using System;
	using System.Linq.Expressions;
	using NHibernate.SqlCommand;

	#region Base Role constructs

	public partial class Where
	{
		/// <summary>
		/// This builder adds ExecutableFile, Arguments and Param3. Arguments and Param3 are
		/// declared again, independently, on the ExecuteDLL builder.
		/// </summary>
		[CLSCompliant(false)]
		public class Query_ExecuteFile<T9> : Query_ScriptAction<T9>
		{
			#region Association constructs

			/// <summary>
			/// I am pretty easy!
			/// </summary>
			public Query_ExecuteFile()
				: this(null, "this", null)
			{
			}

			/// <summary>
			/// I am pretty complex!
			/// </summary>
			public Query_ExecuteFile(QueryBuilder<T9> parent, string name, string associationPath)
				: base(parent, name, associationPath)
			{

			}

			/// <summary>
			/// Associated query.
			/// </summary>
			/// <param name="backTrackAssociationOnEquality">If equality is specified on the associated object's id, should we skip joining to the associated table?</param>
			public Query_ExecuteFile(QueryBuilder<T9> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
				: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{

			}	
						
			#endregion Association constructs

			#region Query constructs

			#region Uni-Directional Properties

			/// <summary>
			/// Each read returns a new builder named "ExecutableFile" at this builder's path.
			/// </summary>
			public virtual PropertyQueryBuilder<T9> ExecutableFile
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T9>(null, "ExecutableFile", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			public virtual PropertyQueryBuilder<T9> Arguments
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T9>(null, "Arguments", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			/// <summary>
			/// This is one of three "Param3" getters: on this class, on ExecuteDLL and on
			/// SetRegistryValue.
			/// </summary>
			public virtual PropertyQueryBuilder<T9> Param3
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T9>(null, "Param3", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			#endregion Uni-Directional Properties

			#endregion Query constructs
		}
	}

	#endregion Base Role constructs

	#region Root Role constructs

	public partial class Where
	{
		/// <summary>
		/// This root fixes T9 to Pridavex.Model.Scripting.ExecuteFile.
		/// </summary>
		[CLSCompliant(false)]
		public class Root_Query_ExecuteFile : Query_ExecuteFile<Pridavex.Model.Scripting.ExecuteFile>
		{
			public Root_Query_ExecuteFile()
				: base(null, "this", null)
			{
			}
		}
	}

	#endregion Root Role constructs
}

namespace Pridavex.Model.Query
{
	using System;
	using System.Linq.Expressions;
	using NHibernate.SqlCommand;

	#region Base Role constructs

	public partial class Where
	{
		/// <summary>
		/// This builder has the same shape as the ExecuteFile builder, except that DLLFile takes
		/// the place of ExecutableFile.
		/// </summary>
		[CLSCompliant(false)]
		public class Query_ExecuteDLL<T10> : Query_ScriptAction<T10>
		{
			#region Association constructs

			/// <summary>
			/// I am pretty easy!
			/// </summary>
			public Query_ExecuteDLL()
				: this(null, "this", null)
			{
			}

			/// <summary>
			/// I am pretty complex!
			/// </summary>
			public Query_ExecuteDLL(QueryBuilder<T10> parent, string name, string associationPath)
				: base(parent, name, associationPath)
			{

			}

			/// <summary>
			/// Associated query.
			/// </summary>
			/// <param name="backTrackAssociationOnEquality">If equality is specified on the associated object's id, should we skip joining to the associated table?</param>
			public Query_ExecuteDLL(QueryBuilder<T10> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
				: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{

			}	
						
			#endregion Association constructs

			#region Query constructs

			#region Uni-Directional Properties

			/// <summary>
			/// A fresh builder is created on every access, as with every getter here.
			/// </summary>
			public virtual PropertyQueryBuilder<T10> DLLFile
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T10>(null, "DLLFile", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			public virtual PropertyQueryBuilder<T10> Arguments
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T10>(null, "Arguments", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			public virtual PropertyQueryBuilder<T10> Param3
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T10>(null, "Param3", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			#endregion Uni-Directional Properties

			#endregion Query constructs
		}
	}

	#endregion Base Role constructs

	#region Root Role constructs

	public partial class Where
	{
		/// <summary>
		/// This root fixes T10 to Pridavex.Model.Scripting.ExecuteDLL.
		/// </summary>
		[CLSCompliant(false)]
		public class Root_Query_ExecuteDLL : Query_ExecuteDLL<Pridavex.Model.Scripting.ExecuteDLL>
		{
			public Root_Query_ExecuteDLL()
				: base(null, "this", null)
			{
			}
		}
	}

	#endregion Root Role constructs
}

namespace Pridavex.Model.Query
{
	using System;
	using System.Linq.Expressions;
	using NHibernate.SqlCommand;

	#region Base Role constructs

	public partial class Where
	{
		/// <summary>
		/// This builder adds SourcePath and TargetPath, the same pair the WriteDirectory builder
		/// declares separately.
		/// </summary>
		[CLSCompliant(false)]
		public class Query_WriteFile<T11> : Query_ScriptAction<T11>
		{
			#region Association constructs

			/// <summary>
			/// I am pretty easy!
			/// </summary>
			public Query_WriteFile()
				: this(null, "this", null)
			{
			}

			/// <summary>
			/// I am pretty complex!
			/// </summary>
			public Query_WriteFile(QueryBuilder<T11> parent, string name, string associationPath)
				: base(parent, name, associationPath)
			{

			}

			/// <summary>
			/// Associated query.
			/// </summary>
			/// <param name="backTrackAssociationOnEquality">If equality is specified on the associated object's id, should we skip joining to the associated table?</param>
			public Query_WriteFile(QueryBuilder<T11> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
				: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{

			}	
						
			#endregion Association constructs

			#region Query constructs

			#region Uni-Directional Properties

			/// <summary>
			/// The getter copies the path and flag like its siblings. Nothing is shared with the
			/// WriteDirectory getter of the same name.
			/// </summary>
			public virtual PropertyQueryBuilder<T11> SourcePath
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T11>(null, "SourcePath", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			public virtual PropertyQueryBuilder<T11> TargetPath
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T11>(null, "TargetPath", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			#endregion Uni-Directional Properties

			#endregion Query constructs
		}
	}

	#endregion Base Role constructs

	#region Root Role constructs

	public partial class Where
	{
		/// <summary>
		/// This root fixes T11 to Pridavex.Model.Scripting.WriteFile.
		/// </summary>
		[CLSCompliant(false)]
		public class Root_Query_WriteFile : Query_WriteFile<Pridavex.Model.Scripting.WriteFile>
		{
			public Root_Query_WriteFile()
				: base(null, "this", null)
			{
			}
		}
	}

	#endregion Root Role constructs
}

namespace Pridavex.Model.Query
{
	using System;
	using System.Linq.Expressions;
	using NHibernate.SqlCommand;

	#region Base Role constructs

	public partial class Where
	{
		/// <summary>
		/// This builder adds only TargetPath beyond the shared ScriptAction members.
		/// </summary>
		[CLSCompliant(false)]
		public class Query_DeleteFile<T12> : Query_ScriptAction<T12>
		{
			#region Association constructs

			/// <summary>
			/// I am pretty easy!
			/// </summary>
			public Query_DeleteFile()
				: this(null, "this", null)
			{
			}

			/// <summary>
			/// I am pretty complex!
			/// </summary>
			public Query_DeleteFile(QueryBuilder<T12> parent, string name, string associationPath)
				: base(parent, name, associationPath)
			{

			}

			/// <summary>
			/// Associated query.
			/// </summary>
			/// <param name="backTrackAssociationOnEquality">If equality is specified on the associated object's id, should we skip joining to the associated table?</param>
			public Query_DeleteFile(QueryBuilder<T12> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
				: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{

			}	
						
			#endregion Association constructs

			#region Query constructs

			#region Uni-Directional Properties

			public virtual PropertyQueryBuilder<T12> TargetPath
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T12>(null, "TargetPath", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			#endregion Uni-Directional Properties

			#endregion Query constructs
		}
	}

	#endregion Base Role constructs

	#region Root Role constructs

	public partial class Where
	{
		[CLSCompliant(false)]
		public class Root_Query_DeleteFile : Query_DeleteFile<Pridavex.Model.Scripting.DeleteFile>
		{
			/// <summary>
			/// This root fixes T12 to Pridavex.Model.Scripting.DeleteFile, starting from (null,
			/// "this", null).
			/// </summary>
			public Root_Query_DeleteFile()
				: base(null, "this", null)
			{
			}
		}
	}

	#endregion Root Role constructs
}

namespace Pridavex.Model.Query
{
	using System;
	using System.Linq.Expressions;
	using NHibernate.SqlCommand;

	#region Base Role constructs

	public partial class Where
	{
		/// <summary>
		/// This builder's members match those of the WriteFile builder, declared again here under
		/// T13.
		/// </summary>
		[CLSCompliant(false)]
		public class Query_WriteDirectory<T13> : Query_ScriptAction<T13>
		{
			#region Association constructs

			/// <summary>
			/// I am pretty easy!
			/// </summary>
			public Query_WriteDirectory()
				: this(null, "this", null)
			{
			}

			/// <summary>
			/// I am pretty complex!
			/// </summary>
			public Query_WriteDirectory(QueryBuilder<T13> parent, string name, string associationPath)
				: base(parent, name, associationPath)
			{

			}

			/// <summary>
			/// Associated query.
			/// </summary>
			/// <param name="backTrackAssociationOnEquality">If equality is specified on the associated object's id, should we skip joining to the associated table?</param>
			public Query_WriteDirectory(QueryBuilder<T13> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
				: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{

			}	
						
			#endregion Association constructs

			#region Query constructs

			#region Uni-Directional Properties

			public virtual PropertyQueryBuilder<T13> SourcePath
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T13>(null, "SourcePath", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			public virtual PropertyQueryBuilder<T13> TargetPath
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T13>(null, "TargetPath", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			#endregion Uni-Directional Properties

			#endregion Query constructs
		}
	}

	#endregion Base Role constructs

	#region Root Role constructs

	public partial class Where
	{
		[CLSCompliant(false)]
		public class Root_Query_WriteDirectory : Query_WriteDirectory<Pridavex.Model.Scripting.WriteDirectory>
		{
			/// <summary>
			/// This root fixes T13 to Pridavex.Model.Scripting.WriteDirectory.
			/// </summary>
			public Root_Query_WriteDirectory()
				: base(null, "this", null)
			{
			}
		}
	}

	#endregion Root Role constructs
}

namespace Pridavex.Model.Query
{
	using System;
	using System.Linq.Expressions;
	using NHibernate.SqlCommand;

	#region Base Role constructs

	public partial class Where
	{
		/// <summary>
		/// This builder adds RegKey, Value and Param3. All three names also appear on other action
		/// builders as separate getters.
		/// </summary>
		[CLSCompliant(false)]
		public class Query_SetRegistryValue<T14> : Query_ScriptAction<T14>
		{
			#region Association constructs

			/// <summary>
			/// I am pretty easy!
			/// </summary>
			public Query_SetRegistryValue()
				: this(null, "this", null)
			{
			}

			/// <summary>
			/// I am pretty complex!
			/// </summary>
			public Query_SetRegistryValue(QueryBuilder<T14> parent, string name, string associationPath)
				: base(parent, name, associationPath)
			{

			}

			/// <summary>
			/// Associated query.
			/// </summary>
			/// <param name="backTrackAssociationOnEquality">If equality is specified on the associated object's id, should we skip joining to the associated table?</param>
			public Query_SetRegistryValue(QueryBuilder<T14> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
				: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{

			}	
						
			#endregion Association constructs

			#region Query constructs

			#region Uni-Directional Properties

			public virtual PropertyQueryBuilder<T14> RegKey
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T14>(null, "RegKey", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			public virtual PropertyQueryBuilder<T14> Value
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T14>(null, "Value", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			public virtual PropertyQueryBuilder<T14> Param3
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T14>(null, "Param3", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			#endregion Uni-Directional Properties

			#endregion Query constructs
		}
	}

	#endregion Base Role constructs

	#region Root Role constructs

	public partial class Where
	{
		[CLSCompliant(false)]
		public class Root_Query_SetRegistryValue : Query_SetRegistryValue<Pridavex.Model.Scripting.SetRegistryValue>
		{
			/// <summary>
			/// This root fixes T14 to Pridavex.Model.Scripting.SetRegistryValue.
			/// </summary>
			public Root_Query_SetRegistryValue()
				: base(null, "this", null)
			{
			}
		}
	}

	#endregion Root Role constructs
}

namespace Pridavex.Model.Query
{
	using System;
	using System.Linq.Expressions;
	using NHibernate.SqlCommand;

	#region Base Role constructs

	public partial class Where
	{
		/// <summary>
		/// Besides the Delay property, this builder has two many-to-one getters, TargetScript and
		/// TargetAgent, along with the Script association inherited from Query_ScriptAction. All
		/// three extend the same associationPath field.
		/// </summary>
		[CLSCompliant(false)]
		public class Query_ScheduleScript<T15> : Query_ScriptAction<T15>
		{
			#region Association constructs

			/// <summary>
			/// I am pretty easy!
			/// </summary>
			public Query_ScheduleScript()
				: this(null, "this", null)
			{
			}

			/// <summary>
			/// I am pretty complex!
			/// </summary>
			public Query_ScheduleScript(QueryBuilder<T15> parent, string name, string associationPath)
				: base(parent, name, associationPath)
			{

			}

			/// <summary>
			/// Associated query.
			/// </summary>
			/// <param name="backTrackAssociationOnEquality">If equality is specified on the associated object's id, should we skip joining to the associated table?</param>
			public Query_ScheduleScript(QueryBuilder<T15> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
				: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{

			}	
						
			#endregion Association constructs

			#region Query constructs

			#region Uni-Directional Properties

			public virtual PropertyQueryBuilder<T15> Delay
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T15>(null, "Delay", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			#endregion Uni-Directional Properties

			#region Uni-Directional Primary Key

			#endregion Uni-Directional Primary Key

			#region Uni-Directional Components

			#endregion Uni-Directional Components

			#region Uni-Directional Collections

			#endregion Uni-Directional Collections

			#region Uni-Directional Many-To-Ones

			/// <summary>
			/// For example, a builder at path "A" returns TargetScript at "A.TargetScript", while
			/// the inherited Script getter on the same builder returns "A.Script". From a root
			/// builder, the result is ".TargetScript".
			/// </summary>
			public virtual Query_Script<T15> TargetScript
			{
				get
				{
					string assocPath = associationPath;
					
					assocPath += ".TargetScript";
					// This uses the same four-argument form as Script, so T15 remains the root
					// type on the nested Script builder.
					var queryBuilder = new Query_Script<T15>(null, "TargetScript", assocPath, true);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			/// <summary>
			/// This getter returns a Query_Agent&lt;T15&gt; built the same way as TargetScript,
			/// with the segment "TargetAgent" appended to the path.
			/// </summary>
			public virtual Query_Agent<T15> TargetAgent
			{
				get
				{
					string assocPath = associationPath;
					
					assocPath += ".TargetAgent";
					// The flag is copied after construction, so the agent builder carries this
					// builder's ShouldSkipJoinOnIdEquality value.
					var queryBuilder = new Query_Agent<T15>(null, "TargetAgent", assocPath, true);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			#endregion Uni-Directional Many-To-Ones

			#endregion Query constructs
		}
	}

	#endregion Base Role constructs

	#region Root Role constructs

	public partial class Where
	{
		[CLSCompliant(false)]
		public class Root_Query_ScheduleScript : Query_ScheduleScript<Pridavex.Model.Scripting.ScheduleScript>
		{
			/// <summary>
			/// This root fixes T15 to Pridavex.Model.Scripting.ScheduleScript.
			/// </summary>
			public Root_Query_ScheduleScript()
				: base(null, "this", null)
			{
			}
		}
	}

	#endregion Root Role constructs
}

namespace Pridavex.Model.Query
{
	using System;
	using System.Linq.Expressions;
	using NHibernate.SqlCommand;

	#region Base Role constructs

	public partial class Where
	{
		/// <summary>
		/// This builder adds Param2, DelayUnit and a TargetScript many-to-one. DelayUnit is
		/// declared here, while Delay appears only on the ScheduleScript builder.
		/// </summary>
		[CLSCompliant(false)]
		public class Query_ExecuteScript<T16> : Query_ScriptAction<T16>
		{
			#region Association constructs

			/// <summary>
			/// I am pretty easy!
			/// </summary>
			public Query_ExecuteScript()
				: this(null, "this", null)
			{
			}

			/// <summary>
			/// I am pretty complex!
			/// </summary>
			public Query_ExecuteScript(QueryBuilder<T16> parent, string name, string associationPath)
				: base(parent, name, associationPath)
			{

			}

			/// <summary>
			/// Associated query.
			/// </summary>
			/// <param name="backTrackAssociationOnEquality">If equality is specified on the associated object's id, should we skip joining to the associated table?</param>
			public Query_ExecuteScript(QueryBuilder<T16> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
				: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{

			}	
						
			#endregion Association constructs

			#region Query constructs

			#region Uni-Directional Properties

			public virtual PropertyQueryBuilder<T16> Param2
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T16>(null, "Param2", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			

			/// <summary>
			/// Each access returns a new builder named "DelayUnit" at this builder's path.
			/// </summary>
			public virtual PropertyQueryBuilder<T16> DelayUnit
			{
				get
				{
					string assocPath = associationPath;
					var queryBuilder = new PropertyQueryBuilder<T16>(null, "DelayUnit", assocPath);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}
			#endregion Uni-Directional Properties

			#region Uni-Directional Primary Key

			#endregion Uni-Directional Primary Key

			#region Uni-Directional Components

			#endregion Uni-Directional Components

			#region Uni-Directional Collections

			#endregion Uni-Directional Collections

			#region Uni-Directional Many-To-Ones

			/// <summary>
			/// This getter is an independent copy of the TargetScript getter on
			/// Query_ScheduleScript, with the same ".TargetScript" segment and the same flag
			/// handling.
			/// </summary>
			public virtual Query_Script<T16> TargetScript
			{
				get
				{
					string assocPath = associationPath;
					
					assocPath += ".TargetScript";
					// The nested Query_Script<T16> keeps T16 as the root, so any builders reached
					// through it still belong to a query over that root type.
					var queryBuilder = new Query_Script<T16>(null, "TargetScript", assocPath, true);
					queryBuilder.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return queryBuilder;
				}
			}

			#endregion Uni-Directional Many-To-Ones

			#endregion Query constructs
		}
	}

	#endregion Base Role constructs
}
