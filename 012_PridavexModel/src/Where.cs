#pragma warning disable 1591

namespace Pridavex.Model
{
	namespace Query
	{

		public  partial class Where
		{

			/// <summary>
			/// This is the root builder for seat licenses. It fixes T1 to the entity type, so the
			/// parameterless constructor starts at "this" with a null association path.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Root_Query_SeatLicense : Query_SeatLicense<Antivirus.SeatLicense> { }

			/// <summary>
			/// This builds criteria on system tray menu items. The constructor without arguments
			/// makes a root named "this" with no parent and no path. The other constructors are
			/// used when this builder is reached from another entity.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Query_SystemTrayMenuItem<T1> : QueryBuilder<T1>
			{
                        
				/// <summary>
				/// Initializes a new instance of the <see cref="Query_SystemTrayMenuItem" /> class.
				/// </summary>
				public Query_SystemTrayMenuItem() : this(null, "this", null) { }

				/// <summary>
				/// Initializes a new instance of the <see cref="Query_SystemTrayMenuItem" /> class.
				/// </summary>
				/// <param name="parent">The parent.</param>
				/// <param name="name">The name.</param>
				/// <param name="associationPath">The association path.</param>
				public Query_SystemTrayMenuItem(QueryBuilder<T1> parent, string name, string associationPath) : base(parent, name, associationPath) { }

				/// <summary>
				/// Initializes a new instance of the <see cref="Query_SystemTrayMenuItem" /> class.
				/// </summary>
				/// <param name="parent">The parent.</param>
				/// <param name="name">The name.</param>
				/// <param name="associationPath">The association path.</param>
				/// <param name="backTrackAssociationOnEquality">if set to <c>true</c> [back track association on equality].</param>
				public Query_SystemTrayMenuItem(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : base(parent, name, associationPath, backTrackAssociationOnEquality) { }



				public virtual PropertyQueryBuilder<T1> Index
				{
					get
					{
						string path = associationPath;
						// Scalar properties get a null parent and no suffix on the path. The
						// criterion is named "Index" and is resolved against this builder's own
						// association path, not a deeper one. Every property getter below follows
						// this pattern.
						return new PropertyQueryBuilder<T1>(null, "Index", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> Label
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "Label", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> Target
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "Target", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> ActionType
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "ActionType", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual IdQueryBuilder<T1> Id
				{
					get
					{
						string path = associationPath;
						// The identifier uses IdQueryBuilder rather than PropertyQueryBuilder.
						// That is what the skip-join-on-id-equality flag applies to.
						return new IdQueryBuilder<T1>(null, "Id", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual Query_Agent<T1> Agent
				{
					get
					{
						string path = associationPath;
						// Each navigation appends ".<Property>" to the current path. At the root,
						// associationPath is null, and C# string concatenation treats null as
						// empty, so the path becomes ".Agent". Under a parent at ".AlarmSet", it
						// becomes ".AlarmSet.Agent". Changing the separator would break every
						// nested path.
						path += ".Agent";
						// Passing true selects the constructor that back-tracks the association on
						// equality, so comparing the related entity as a whole can work against
						// the foreign key. The current ShouldSkipJoinOnIdEquality value is copied
						// on so nested builders behave the same as this one.
						return new Query_Agent<T1>(null, "Agent", path, true) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual Query_Script<T1> TargetScript
				{
					get
					{
						string path = associationPath;
						path += ".TargetScript";
						// The menu item's script target is reached through the ".TargetScript"
						// segment. Only the property name differs from the Target scalar above,
						// which compares the column itself and makes no join.
						return new Query_Script<T1>(null, "TargetScript", path, true) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}
			}

			/// <summary>
			/// This root builder binds T1 to the menu item entity so that top-level queries start
			/// from it.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Root_Query_SystemTrayMenuItem : Query_SystemTrayMenuItem<SystemTrayMenuItem> { }

			/// <summary>
			/// This builds criteria on users. It is reachable as a root, as an alarm set's Owner,
			/// or through the Users collection of a group.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Query_User<T1> : QueryBuilder<T1>
			{
                        
				/// <summary>
				/// Initializes a new instance of the <see cref="Query_User" /> class.
				/// </summary>
				public Query_User() : this(null, "this", null) { }

				/// <summary>
				/// Initializes a new instance of the <see cref="Query_User" /> class.
				/// </summary>
				/// <param name="parent">The parent.</param>
				/// <param name="name">The name.</param>
				/// <param name="associationPath">The association path.</param>
				public Query_User(QueryBuilder<T1> parent, string name, string associationPath) : base(parent, name, associationPath) { }

				/// <summary>
				/// Initializes a new instance of the <see cref="Query_User" /> class.
				/// </summary>
				/// <param name="parent">The parent.</param>
				/// <param name="name">The name.</param>
				/// <param name="associationPath">The association path.</param>
				/// <param name="backTrackAssociationOnEquality">if set to <c>true</c> [back track association on equality].</param>
				public Query_User(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : base(parent, name, associationPath, backTrackAssociationOnEquality) { }



				public virtual PropertyQueryBuilder<T1> Name
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "Name", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> IsMasterAdmin
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "IsMasterAdmin", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> SessionId
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "SessionId", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual IdQueryBuilder<T1> Id
				{
					get
					{
						string path = associationPath;
						return new IdQueryBuilder<T1>(null, "Id", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual Query_Collection_Groups Groups
				{
					get
					{
						string path = associationPath;
						path += ".Groups";
						// Unlike the scalar and single-entity getters, a collection builder
						// receives this as its parent, and that link is what the With() overloads
						// build on. A new instance is created on every read, so nothing is shared
						// between separate uses of Groups.
						return new Query_Collection_Groups(this, "Groups", path);
					}
				}
	
				/// <summary>
				/// This collection builder exposes a user's groups. It can only move into the group
				/// entity through one of the With() overloads.
				/// </summary>
				[System.CLSCompliant(false)]
				public class Query_Collection_Groups : CollectionQueryBuilder<T1>
				{
					public Query_Collection_Groups(QueryBuilder<T1> parent, string name, string associationPath) : base(parent, name, associationPath) { }

					/// <summary>
					/// Starts a new query in this context with an inner join and the default fetch mode.
					/// </summary>
					public virtual Query_UserGroup<T1> With()
					{
						// The nested builder gets this collection builder as its parent, so the
						// join it describes hangs off the Groups path. ShouldSkipJoinOnIdEquality
						// is always true here, whatever the outer builder had, so an id comparison
						// on the joined group can avoid an extra join. The join type is InnerJoin,
						// so users without any group drop out of the results.
						var qb = new Query_UserGroup<T1>(this, myName, associationPath) { joinType = NHibernate.SqlCommand.JoinType.InnerJoin, fetchMode = NHibernate.FetchMode.Default, ShouldSkipJoinOnIdEquality = true };
						return qb;
					}

					/// <summary>
					/// Starts a new query in this context with the given join type.
					/// </summary>
					public virtual Query_UserGroup<T1> With(NHibernate.SqlCommand.JoinType joinType)
					{
						// This overload keeps the default fetch mode and uses the join type the
						// caller passes. A left outer join here keeps users that have no groups.
						var qb = new Query_UserGroup<T1>(this, myName, associationPath) { joinType = joinType, fetchMode = NHibernate.FetchMode.Default, ShouldSkipJoinOnIdEquality = true };
						return qb;
					}

					/// <summary>
					/// Starts a new query in this context with an inner join and the given fetch mode.
					/// </summary>
					public virtual Query_UserGroup<T1> With(NHibernate.FetchMode fetchMode)
					{
						// This overload keeps the inner join and uses the fetch mode the caller
						// passes, which controls whether the group collection is loaded together
						// with the query.
						var qb = new Query_UserGroup<T1>(this, myName, associationPath) { joinType = NHibernate.SqlCommand.JoinType.InnerJoin, fetchMode = fetchMode, ShouldSkipJoinOnIdEquality = true };
						return qb;
					}

					/// <summary>
					/// Starts a new query in this context with the given join type and fetch mode.
					/// </summary>
					public virtual Query_UserGroup<T1> With(NHibernate.SqlCommand.JoinType joinType, NHibernate.FetchMode fetchMode)
					{
						// Both the join type and the fetch mode come from the caller.
						// ShouldSkipJoinOnIdEquality is still forced to true, as in every With()
						// overload.
						var qb = new Query_UserGroup<T1>(this, myName, associationPath) { joinType = joinType, fetchMode = fetchMode, ShouldSkipJoinOnIdEquality = true };
						return qb;
					}
				}
			}

			/// <summary>
			/// This is the root builder for users, bound to Session.User.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Root_Query_User : Query_User<Session.User> { }

			/// <summary>
			/// This builds criteria on user groups. It is the counterpart of Query_User across the
			/// Groups/Users collections.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Query_UserGroup<T1> : QueryBuilder<T1>
			{
                        
				/// <summary>
				/// Initializes a new instance of the <see cref="Query_UserGroup" /> class.
				/// </summary>
				public Query_UserGroup() : this(null, "this", null) { }

				/// <summary>
				/// Initializes a new instance of the <see cref="Query_UserGroup" /> class.
				/// </summary>
				/// <param name="parent">The parent.</param>
				/// <param name="name">The name.</param>
				/// <param name="associationPath">The association path.</param>
				public Query_UserGroup(QueryBuilder<T1> parent, string name, string associationPath) : base(parent, name, associationPath) { }

				/// <summary>
				/// Initializes a new instance of the <see cref="Query_UserGroup" /> class.
				/// </summary>
				/// <param name="parent">The parent.</param>
				/// <param name="name">The name.</param>
				/// <param name="associationPath">The association path.</param>
				/// <param name="backTrackAssociationOnEquality">if set to <c>true</c> [back track association on equality].</param>
				public Query_UserGroup(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : base(parent, name, associationPath, backTrackAssociationOnEquality) { }



				public virtual PropertyQueryBuilder<T1> Name
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "Name", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual IdQueryBuilder<T1> Id
				{
					get
					{
						string path = associationPath;
						return new IdQueryBuilder<T1>(null, "Id", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual Query_Collection_Users Users
				{
					get
					{
						string path = associationPath;
						path += ".Users";
						// Groups and Users point at each other, so With() can be chained back and
						// forth. Each step adds another path segment, for example ".Users.Groups".
						return new Query_Collection_Users(this, "Users", path);
					}
				}
	
				/// <summary>
				/// This collection builder exposes a group's users and moves into them through
				/// With().
				/// </summary>
				[System.CLSCompliant(false)]
				public class Query_Collection_Users : CollectionQueryBuilder<T1>
				{
					public Query_Collection_Users(QueryBuilder<T1> parent, string name, string associationPath) : base(parent, name, associationPath) { }

					/// <summary>
					/// Starts a new query in this context with an inner join and the default fetch mode.
					/// </summary>
					public virtual Query_User<T1> With()
					{
						// This mirrors Query_User.Groups.With() from the other side. The nested
						// user builder is parented to this collection and always has
						// ShouldSkipJoinOnIdEquality set to true. The inner join means groups with
						// no users are excluded.
						var qb = new Query_User<T1>(this, myName, associationPath) { joinType = NHibernate.SqlCommand.JoinType.InnerJoin, fetchMode = NHibernate.FetchMode.Default, ShouldSkipJoinOnIdEquality = true };
						return qb;
					}

					/// <summary>
					/// Starts a new query in this context with the given join type.
					/// </summary>
					public virtual Query_User<T1> With(NHibernate.SqlCommand.JoinType joinType)
					{
						// This overload takes the join type from the caller and leaves the fetch
						// mode at its default. An outer join keeps groups that have no members.
						var qb = new Query_User<T1>(this, myName, associationPath) { joinType = joinType, fetchMode = NHibernate.FetchMode.Default, ShouldSkipJoinOnIdEquality = true };
						return qb;
					}

					/// <summary>
					/// Starts a new query in this context with an inner join and the given fetch mode.
					/// </summary>
					public virtual Query_User<T1> With(NHibernate.FetchMode fetchMode)
					{
						// This overload keeps the inner join and takes the fetch mode from the
						// caller.
						var qb = new Query_User<T1>(this, myName, associationPath) { joinType = NHibernate.SqlCommand.JoinType.InnerJoin, fetchMode = fetchMode, ShouldSkipJoinOnIdEquality = true };
						return qb;
					}

					/// <summary>
					/// Starts a new query in this context with the given join type and fetch mode.
					/// </summary>
					public virtual Query_User<T1> With(NHibernate.SqlCommand.JoinType joinType, NHibernate.FetchMode fetchMode)
					{
						// The caller picks both the join type and the fetch mode. The skip flag is
						// still forced to true.
						var qb = new Query_User<T1>(this, myName, associationPath) { joinType = joinType, fetchMode = fetchMode, ShouldSkipJoinOnIdEquality = true };
						return qb;
					}
				}
			}

			/// <summary>
			/// This is the root builder for user groups.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Root_Query_UserGroup : Query_UserGroup<Session.UserGroup> { }

			/// <summary>
			/// This builds criteria on historical threat records. AgentId is a plain scalar column
			/// here, so filtering on it makes no join, unlike navigating to Antivirus.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Query_AVHistoricalThreat<T1> : QueryBuilder<T1>
			{
                        
				/// <summary>
				/// Initializes a new instance of the <see cref="Query_AVHistoricalThreat" /> class.
				/// </summary>
				public Query_AVHistoricalThreat() : this(null, "this", null) { }

				/// <summary>
				/// Initializes a new instance of the <see cref="Query_AVHistoricalThreat" /> class.
				/// </summary>
				/// <param name="parent">The parent.</param>
				/// <param name="name">The name.</param>
				/// <param name="associationPath">The association path.</param>
				public Query_AVHistoricalThreat(QueryBuilder<T1> parent, string name, string associationPath) : base(parent, name, associationPath) { }

				/// <summary>
				/// Initializes a new instance of the <see cref="Query_AVHistoricalThreat" /> class.
				/// </summary>
				/// <param name="parent">The parent.</param>
				/// <param name="name">The name.</param>
				/// <param name="associationPath">The association path.</param>
				/// <param name="backTrackAssociationOnEquality">if set to <c>true</c> [back track association on equality].</param>
				public Query_AVHistoricalThreat(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : base(parent, name, associationPath, backTrackAssociationOnEquality) { }



				public virtual PropertyQueryBuilder<T1> AgentId
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "AgentId", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> ThreatPath
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "ThreatPath", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> ThreatName
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "ThreatName", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> ResolutionAction
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "ResolutionAction", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> ActionProgressTimestamp
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "ActionProgressTimestamp", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> FirstDetectedAt
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "FirstDetectedAt", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> LastDetectedAt
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "LastDetectedAt", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> ActionProgressStatus
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "ActionProgressStatus", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> Quarantined
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "Quarantined", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> Source
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "Source", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> CheckSum
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "CheckSum", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> Size
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "Size", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual IdQueryBuilder<T1> Id
				{
					get
					{
						string path = associationPath;
						return new IdQueryBuilder<T1>(null, "Id", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual Query_AVFeature<T1> Antivirus
				{
					get
					{
						string path = associationPath;
						path += ".Antivirus";
						// This navigates to the owning antivirus feature through ".Antivirus" with
						// back-tracking on equality.
						return new Query_AVFeature<T1>(null, "Antivirus", path, true) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}
			}

			/// <summary>
			/// This is the root builder for historical threats.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Root_Query_AVHistoricalThreat : Query_AVHistoricalThreat<Antivirus.AVHistoricalThreat> { }

			/// <summary>
			/// This builds criteria on PridavexProperty records. It has no navigations, so it never
			/// adds joins.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Query_PridavexProperty<T1> : QueryBuilder<T1>
			{
                        
				/// <summary>
				/// Initializes a new instance of the <see cref="Query_PridavexProperty" /> class.
				/// </summary>
				public Query_PridavexProperty() : this(null, "this", null) { }

				/// <summary>
				/// Initializes a new instance of the <see cref="Query_PridavexProperty" /> class.
				/// </summary>
				/// <param name="parent">The parent.</param>
				/// <param name="name">The name.</param>
				/// <param name="associationPath">The association path.</param>
				public Query_PridavexProperty(QueryBuilder<T1> parent, string name, string associationPath) : base(parent, name, associationPath) { }

				/// <summary>
				/// Initializes a new instance of the <see cref="Query_PridavexProperty" /> class.
				/// </summary>
				/// <param name="parent">The parent.</param>
				/// <param name="name">The name.</param>
				/// <param name="associationPath">The association path.</param>
				/// <param name="backTrackAssociationOnEquality">if set to <c>true</c> [back track association on equality].</param>
				public Query_PridavexProperty(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : base(parent, name, associationPath, backTrackAssociationOnEquality) { }



				public virtual PropertyQueryBuilder<T1> TempValue
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "TempValue", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> ExpireTemp
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "ExpireTemp", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual IdQueryBuilder<T1> TempName
				{
					get
					{
						string path = associationPath;
						// On this entity, TempName is built with IdQueryBuilder, so it plays the
						// identifier role that Id plays elsewhere. It therefore takes part in the
						// id-equality join skipping, while TempValue and ExpireTemp do not.
						return new IdQueryBuilder<T1>(null, "TempName", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}
			}

			/// <summary>
			/// This is the root builder for PridavexProperty.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Root_Query_PridavexProperty : Query_PridavexProperty<PridavexProperty> { }

			/// <summary>
			/// This builds criteria on alarm sets. Owner is the only navigation, and it leads into
			/// the user builder.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Query_AVAlarmSet<T1> : QueryBuilder<T1>
			{
                        
				/// <summary>
				/// Initializes a new instance of the <see cref="Query_AVAlarmSet" /> class.
				/// </summary>
				public Query_AVAlarmSet() : this(null, "this", null) { }

				/// <summary>
				/// Initializes a new instance of the <see cref="Query_AVAlarmSet" /> class.
				/// </summary>
				/// <param name="parent">The parent.</param>
				/// <param name="name">The name.</param>
				/// <param name="associationPath">The association path.</param>
				public Query_AVAlarmSet(QueryBuilder<T1> parent, string name, string associationPath) : base(parent, name, associationPath) { }

				/// <summary>
				/// Initializes a new instance of the <see cref="Query_AVAlarmSet" /> class.
				/// </summary>
				/// <param name="parent">The parent.</param>
				/// <param name="name">The name.</param>
				/// <param name="associationPath">The association path.</param>
				/// <param name="backTrackAssociationOnEquality">if set to <c>true</c> [back track association on equality].</param>
				public Query_AVAlarmSet(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : base(parent, name, associationPath, backTrackAssociationOnEquality) { }



				public virtual PropertyQueryBuilder<T1> Name
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "Name", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> NotUpdatedDays
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "NotUpdatedDays", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> IgnoreAdditionalAlarmMinutes
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "IgnoreAdditionalAlarmMinutes", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> ShareAll
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "ShareAll", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> ReadWrite
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "ReadWrite", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual IdQueryBuilder<T1> Id
				{
					get
					{
						string path = associationPath;
						return new IdQueryBuilder<T1>(null, "Id", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual Query_User<T1> Owner
				{
					get
					{
						string path = associationPath;
						path += ".Owner";
						// The owner is reached through ".Owner" and uses the same user builder as
						// the root user query, so all user properties and Groups are available
						// under it.
						return new Query_User<T1>(null, "Owner", path, true) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}
			}

			[System.CLSCompliant(false)]
			public class Root_Query_AVAlarmSet : Query_AVAlarmSet<Antivirus.Alarm.AVAlarmSet> { }

			/// <summary>
			/// This builds criteria on alarm set assignments. It has several Agent-typed
			/// navigations, and each one keeps its own path segment so they never merge into one
			/// join.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Query_AVAlarmSetAssignment<T1> : QueryBuilder<T1>
			{
                        
				/// <summary>
				/// Initializes a new instance of the <see cref="Query_AVAlarmSetAssignment" /> class.
				/// </summary>
				public Query_AVAlarmSetAssignment() : this(null, "this", null) { }

				/// <summary>
				/// Initializes a new instance of the <see cref="Query_AVAlarmSetAssignment" /> class.
				/// </summary>
				/// <param name="parent">The parent.</param>
				/// <param name="name">The name.</param>
				/// <param name="associationPath">The association path.</param>
				public Query_AVAlarmSetAssignment(QueryBuilder<T1> parent, string name, string associationPath) : base(parent, name, associationPath) { }

				/// <summary>
				/// Initializes a new instance of the <see cref="Query_AVAlarmSetAssignment" /> class.
				/// </summary>
				/// <param name="parent">The parent.</param>
				/// <param name="name">The name.</param>
				/// <param name="associationPath">The association path.</param>
				/// <param name="backTrackAssociationOnEquality">if set to <c>true</c> [back track association on equality].</param>
				public Query_AVAlarmSetAssignment(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : base(parent, name, associationPath, backTrackAssociationOnEquality) { }



				public virtual PropertyQueryBuilder<T1> CreateAlarm
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "CreateAlarm", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> SendEmail
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "SendEmail", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> EmailRecipients
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "EmailRecipients", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> CreateTicket
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "CreateTicket", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> RunScript
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "RunScript", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> NotUpdatedDays
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "NotUpdatedDays", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual IdQueryBuilder<T1> Id
				{
					get
					{
						string path = associationPath;
						return new IdQueryBuilder<T1>(null, "Id", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual Query_Script<T1> ScriptToRun
				{
					get
					{
						string path = associationPath;
						path += ".ScriptToRun";
						return new Query_Script<T1>(null, "ScriptToRun", path, true) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual Query_Agent<T1> ScriptTargetAgent
				{
					get
					{
						string path = associationPath;
						path += ".ScriptTargetAgent";
						// ScriptTargetAgent and Agent both build Query_Agent, but their paths
						// differ (".ScriptTargetAgent" and ".Agent"). Criteria on one do not
						// constrain the other.
						return new Query_Agent<T1>(null, "ScriptTargetAgent", path, true) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual Query_AVAlarmSet<T1> AlarmSet
				{
					get
					{
						string path = associationPath;
						path += ".AlarmSet";
						// This leads into the alarm set builder. From there Owner can be chained,
						// producing for example ".AlarmSet.Owner".
						return new Query_AVAlarmSet<T1>(null, "AlarmSet", path, true) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual Query_Agent<T1> Agent
				{
					get
					{
						string path = associationPath;
						path += ".Agent";
						return new Query_Agent<T1>(null, "Agent", path, true) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}
			}

			/// <summary>
			/// This is the root builder for alarm set assignments.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Root_Query_AVAlarmSetAssignment : Query_AVAlarmSetAssignment<Antivirus.Alarm.AVAlarmSetAssignment> { }

			/// <summary>
			/// This builds criteria on alerts. The agent and alarm set are reached by navigation,
			/// while AlarmType and LastAlertTime are columns on the alert itself.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Query_AVAlert<T1> : QueryBuilder<T1>
			{
                        
				/// <summary>
				/// Initializes a new instance of the <see cref="Query_AVAlert" /> class.
				/// </summary>
				public Query_AVAlert() : this(null, "this", null) { }

				/// <summary>
				/// Initializes a new instance of the <see cref="Query_AVAlert" /> class.
				/// </summary>
				/// <param name="parent">The parent.</param>
				/// <param name="name">The name.</param>
				/// <param name="associationPath">The association path.</param>
				public Query_AVAlert(QueryBuilder<T1> parent, string name, string associationPath) : base(parent, name, associationPath) { }

				/// <summary>
				/// Initializes a new instance of the <see cref="Query_AVAlert" /> class.
				/// </summary>
				/// <param name="parent">The parent.</param>
				/// <param name="name">The name.</param>
				/// <param name="associationPath">The association path.</param>
				/// <param name="backTrackAssociationOnEquality">if set to <c>true</c> [back track association on equality].</param>
				public Query_AVAlert(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : base(parent, name, associationPath, backTrackAssociationOnEquality) { }



				public virtual PropertyQueryBuilder<T1> AlarmType
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "AlarmType", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> LastAlertTime
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "LastAlertTime", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual IdQueryBuilder<T1> Id
				{
					get
					{
						string path = associationPath;
						return new IdQueryBuilder<T1>(null, "Id", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual Query_Agent<T1> Agent
				{
					get
					{
						string path = associationPath;
						path += ".Agent";
						return new Query_Agent<T1>(null, "Agent", path, true) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual Query_AVAlarmSet<T1> AlarmSet
				{
					get
					{
						string path = associationPath;
						path += ".AlarmSet";
						return new Query_AVAlarmSet<T1>(null, "AlarmSet", path, true) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}
			}

			/// <summary>
			/// This is the root builder for alerts.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Root_Query_AVAlert : Query_AVAlert<Antivirus.Alarm.AVAlert> { }

			/// <summary>
			/// This builds criteria on conflicting applications. AVManagerId is compared as a plain
			/// column, so no join is involved.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Query_AVConflictingApp<T1> : QueryBuilder<T1>
			{
                        
				/// <summary>
				/// Initializes a new instance of the <see cref="Query_AVConflictingApp" /> class.
				/// </summary>
				public Query_AVConflictingApp() : this(null, "this", null) { }

				/// <summary>
				/// Initializes a new instance of the <see cref="Query_AVConflictingApp" /> class.
				/// </summary>
				/// <param name="parent">The parent.</param>
				/// <param name="name">The name.</param>
				/// <param name="associationPath">The association path.</param>
				public Query_AVConflictingApp(QueryBuilder<T1> parent, string name, string associationPath) : base(parent, name, associationPath) { }

				/// <summary>
				/// Initializes a new instance of the <see cref="Query_AVConflictingApp" /> class.
				/// </summary>
				/// <param name="parent">The parent.</param>
				/// <param name="name">The name.</param>
				/// <param name="associationPath">The association path.</param>
				/// <param name="backTrackAssociationOnEquality">if set to <c>true</c> [back track association on equality].</param>
				public Query_AVConflictingApp(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality) : base(parent, name, associationPath, backTrackAssociationOnEquality) { }



				public virtual PropertyQueryBuilder<T1> ExecutableName
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "ExecutableName", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual PropertyQueryBuilder<T1> AVManagerId
				{
					get
					{
						string path = associationPath;
						return new PropertyQueryBuilder<T1>(null, "AVManagerId", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}

				public virtual IdQueryBuilder<T1> Id
				{
					get
					{
						string path = associationPath;
						return new IdQueryBuilder<T1>(null, "Id", path) { ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality };
					}
				}
			}

			/// <summary>
			/// This is the root builder for conflicting applications.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Root_Query_AVConflictingApp : Query_AVConflictingApp<Antivirus.AVConflictingApp> { }
		}
	}
}
#pragma warning restore 1591
