/*
 * Builds typed NHibernate query criteria for the AVManager and AVProfile entities, one builder
 * object per step. Each property getter returns a new builder that names one mapped member or
 * association relative to the caller's associationPath. Scalar and id getters keep the path
 * unchanged. Entity getters such as DefaultProfile or FullScanSettings add a ".Name" segment to
 * the path and pass true for backTrackAssociationOnEquality. Collection getters also add a
 * segment, and their With overloads choose the join type and fetch mode of the element builder.
 * Component groups such as InstallOptions keep the path and instead prefix each property name, so
 * a chain like manager.DefaultProfile.FileMonitorSettings is composed purely by concatenating
 * strings.
 */
namespace Pridavex.Model.Query
{
	using NHibernate;

	using NHibernate.SqlCommand;

	public partial class Where
	{
		public partial class Query_AVManager<T1> : QueryBuilder<T1>
		{
			/// <summary>
			/// Names the CheckForNewInstaller property against this builder's associationPath,
			/// which is passed on unchanged because the value sits on the same entity. The parent
			/// argument is null, so the new builder is linked to this one only through the path
			/// string and the copied flag. Each read constructs a new object, so two reads give two
			/// independent builders.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> CheckForNewInstaller
			{
				get
				{
					string newPath = associationPath;

					PropertyQueryBuilder<T1> property = new PropertyQueryBuilder<T1>(
						null, 
						"CheckForNewInstaller", 
						newPath);
	
					// Copies this builder's ShouldSkipJoinOnIdEquality into the property builder.
					// A property reached through a collection element therefore keeps the true
					// value that With assigns, instead of whatever value a fresh builder starts
					// with.
					property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
					return property;
				}
			}
			
			/// <summary>
			/// Follows the same pattern as the scalar getters, but returns an IdQueryBuilder for
			/// "Id", still at the current path.
			/// </summary>
			public virtual IdQueryBuilder<T1> Id
			{
				get
				{
					string newPath = associationPath;
	
					IdQueryBuilder<T1> idQuery = new IdQueryBuilder<T1>(
						null, 
						"Id", 
						newPath);

					idQuery.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
					return idQuery;
				}
			}
			
			/// <summary>
			/// Steps into the associated DefaultProfile entity by adding one path segment. For
			/// example, from a manager builder at path "m", the profile builder gets
			/// "m.DefaultProfile", and its own scalar getters then name their properties against
			/// that path.
			/// </summary>
			public virtual Query_AVProfile<T1> DefaultProfile
			{
				get
				{
					string newPath = associationPath;
					newPath += ".DefaultProfile";

					// Calls the four-argument constructor with a null parent and
					// backTrackAssociationOnEquality set to true. The only link back to this
					// builder is the extended path and the flag copied on the next line.
					Query_AVProfile<T1> entity = new Query_AVProfile<T1>(null, "DefaultProfile", newPath, true);

					entity.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
					return entity;
				}
			}
			
			/// <summary>
			/// Returns a collection builder that takes this builder as parent and the path extended
			/// by ".ConflictingApps". The element builder is obtained from one of the collection's
			/// With overloads.
			/// </summary>
			public virtual Where.Query_AVManager<T1>.Query_Collection_ConflictingApps ConflictingApps
			{
				get
				{
					string newPath = associationPath;
					newPath += ".ConflictingApps";
	
					return new Where.Query_AVManager<T1>.Query_Collection_ConflictingApps(this, "ConflictingApps", newPath);
				}
			}

			/// <summary>
			/// Has the same shape as ConflictingApps. AvailableSeatLicenses and
			/// FloatingSeatLicenses both end in Query_SeatLicense elements and differ only in their
			/// path segment and name.
			/// </summary>
			public virtual Where.Query_AVManager<T1>.Query_Collection_AvailableSeatLicenses AvailableSeatLicenses
			{
				get
				{
					string newPath = associationPath;
					newPath += ".AvailableSeatLicenses";
			
					return new Where.Query_AVManager<T1>.Query_Collection_AvailableSeatLicenses(this, "AvailableSeatLicenses", newPath);
				}
			}

			public virtual Where.Query_AVManager<T1>.Query_Collection_FloatingSeatLicenses FloatingSeatLicenses
			{
				get
				{
					string newPath = associationPath;
					newPath += ".FloatingSeatLicenses";
			
					return new Where.Query_AVManager<T1>.Query_Collection_FloatingSeatLicenses(this, "FloatingSeatLicenses", newPath);
				}
			}

			/// <summary>
			/// Unlike DefaultProfile, this getter does not extend the path. The nested builder
			/// instead prefixes each property name with "UserPromptSettings.". This builder is
			/// passed as parent, and ShouldSkipJoinOnIdEquality is not copied here.
			/// </summary>
			public virtual Where.Query_AVManager<T1>.Query_UserPromptSettings<T1> UserPromptSettings
			{
				get { return new Where.Query_AVManager<T1>.Query_UserPromptSettings<T1>(this, "UserPromptSettings", associationPath); }
			}

			/// <summary>
			/// Has the same component shape as UserPromptSettings, with every property name
			/// prefixed by "InstallOptions.".
			/// </summary>
			public virtual Where.Query_AVManager<T1>.Query_InstallOptions<T1> InstallOptions
			{
				get { return new Where.Query_AVManager<T1>.Query_InstallOptions<T1>(this, "InstallOptions", associationPath); }
			}

			/// <summary>
			/// Wraps the ConflictingApps collection. Its four With overloads differ only in which
			/// of joinType and fetchMode the caller supplies. An omitted setting falls back to
			/// JoinType.InnerJoin or FetchMode.Default.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Query_Collection_ConflictingApps : CollectionQueryBuilder<T1>
			{
				public Query_Collection_ConflictingApps(QueryBuilder<T1> parent, string name, string associationPath)
					: base(parent, name, associationPath)
				{}
	
				/// <summary>
				/// Uses both defaults. The element builder takes this collection as parent and
				/// reuses its name and path, so its path already ends in ".ConflictingApps".
				/// </summary>
				public virtual Query_AVConflictingApp<T1> With()
				{
					Query_AVConflictingApp<T1> entity = new Query_AVConflictingApp<T1>(this, myName, associationPath);
					entity.joinType = JoinType.InnerJoin;
					entity.fetchMode = FetchMode.Default;
					// Sets the flag to true whatever the collection's own value is. Every property
					// read from the element builder then copies this true value.
					entity.ShouldSkipJoinOnIdEquality = true;
	
					return entity;
				}
				
				/// <summary>
				/// Lets the caller choose the join type, such as JoinType.LeftOuterJoin, while the
				/// fetch mode stays FetchMode.Default.
				/// </summary>
				public virtual Query_AVConflictingApp<T1> With(JoinType joinType)
				{
					Query_AVConflictingApp<T1> entity = new Query_AVConflictingApp<T1>(this, myName, associationPath);
					entity.joinType = joinType;
					entity.fetchMode = FetchMode.Default;
					entity.ShouldSkipJoinOnIdEquality = true;
	
					return entity;
				}
				
				/// <summary>
				/// Lets the caller choose the fetch mode while the join stays JoinType.InnerJoin.
				/// </summary>
				public virtual Query_AVConflictingApp<T1> With(FetchMode fetchMode)
				{
					Query_AVConflictingApp<T1> entity = new Query_AVConflictingApp<T1>(this, myName, associationPath);
					entity.joinType = JoinType.InnerJoin;
					entity.fetchMode = fetchMode;
					entity.ShouldSkipJoinOnIdEquality = true;
	
					return entity;
				}
				
				/// <summary>
				/// Takes both settings from the caller and is otherwise identical to the
				/// parameterless With.
				/// </summary>
				public virtual Query_AVConflictingApp<T1> With(JoinType joinType, FetchMode fetchMode)
				{
					Query_AVConflictingApp<T1> entity = new Query_AVConflictingApp<T1>(this, myName, associationPath);
					entity.joinType = joinType;
					entity.fetchMode = fetchMode;
					entity.ShouldSkipJoinOnIdEquality = true;
	
					return entity;
				}
			}
			
			/// <summary>
			/// Wraps the AvailableSeatLicenses collection. Its With overloads mirror those of
			/// Query_Collection_ConflictingApps but build Query_SeatLicense element builders.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Query_Collection_AvailableSeatLicenses : CollectionQueryBuilder<T1>
			{
				public Query_Collection_AvailableSeatLicenses(QueryBuilder<T1> parent, string name, string associationPath)
					: base(parent, name, associationPath)
				{}
	
				/// <summary>
				/// Uses JoinType.InnerJoin and FetchMode.Default. The element inherits the
				/// ".AvailableSeatLicenses" path through associationPath, and its
				/// ShouldSkipJoinOnIdEquality is always set to true.
				/// </summary>
				public virtual Query_SeatLicense<T1> With()
				{
					Query_SeatLicense<T1> entity = new Query_SeatLicense<T1>(this, myName, associationPath);
					entity.joinType = JoinType.InnerJoin;
					entity.fetchMode = FetchMode.Default;
					entity.ShouldSkipJoinOnIdEquality = true;
	
					return entity;
				}
				
				/// <summary>
				/// Overrides only the join type.
				/// </summary>
				public virtual Query_SeatLicense<T1> With(JoinType joinType)
				{
					Query_SeatLicense<T1> entity = new Query_SeatLicense<T1>(this, myName, associationPath);
					entity.joinType = joinType;
					entity.fetchMode = FetchMode.Default;
					entity.ShouldSkipJoinOnIdEquality = true;
	
					return entity;
				}
				
				/// <summary>
				/// Overrides only the fetch mode.
				/// </summary>
				public virtual Query_SeatLicense<T1> With(FetchMode fetchMode)
				{
					Query_SeatLicense<T1> entity = new Query_SeatLicense<T1>(this, myName, associationPath);
					entity.joinType = JoinType.InnerJoin;
					entity.fetchMode = fetchMode;
					entity.ShouldSkipJoinOnIdEquality = true;
	
					return entity;
				}
				
				/// <summary>
				/// Takes both the join type and the fetch mode from the caller.
				/// </summary>
				public virtual Query_SeatLicense<T1> With(JoinType joinType, FetchMode fetchMode)
				{
					Query_SeatLicense<T1> entity = new Query_SeatLicense<T1>(this, myName, associationPath);
					entity.joinType = joinType;
					entity.fetchMode = fetchMode;
					entity.ShouldSkipJoinOnIdEquality = true;
	
					return entity;
				}
			}
			
			/// <summary>
			/// Matches Query_Collection_AvailableSeatLicenses. Its element builders differ only in
			/// the ".FloatingSeatLicenses" path and name they inherit.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Query_Collection_FloatingSeatLicenses : CollectionQueryBuilder<T1>
			{
				public Query_Collection_FloatingSeatLicenses(QueryBuilder<T1> parent, string name, string associationPath)
					: base(parent, name, associationPath)
				{}
	
				/// <summary>
				/// Uses the same defaults as the other collections: inner join, default fetch mode,
				/// and ShouldSkipJoinOnIdEquality forced to true.
				/// </summary>
				public virtual Query_SeatLicense<T1> With()
				{
					Query_SeatLicense<T1> entity = new Query_SeatLicense<T1>(this, myName, associationPath);
					entity.joinType = JoinType.InnerJoin;
					entity.fetchMode = FetchMode.Default;
					entity.ShouldSkipJoinOnIdEquality = true;
	
					return entity;
				}
				
				/// <summary>
				/// Overrides only the join type.
				/// </summary>
				public virtual Query_SeatLicense<T1> With(JoinType joinType)
				{
					Query_SeatLicense<T1> entity = new Query_SeatLicense<T1>(this, myName, associationPath);
					entity.joinType = joinType;
					entity.fetchMode = FetchMode.Default;
					entity.ShouldSkipJoinOnIdEquality = true;
	
					return entity;
				}
				
				/// <summary>
				/// Overrides only the fetch mode.
				/// </summary>
				public virtual Query_SeatLicense<T1> With(FetchMode fetchMode)
				{
					Query_SeatLicense<T1> entity = new Query_SeatLicense<T1>(this, myName, associationPath);
					entity.joinType = JoinType.InnerJoin;
					entity.fetchMode = fetchMode;
					entity.ShouldSkipJoinOnIdEquality = true;
	
					return entity;
				}
				
				/// <summary>
				/// Takes both settings from the caller.
				/// </summary>
				public virtual Query_SeatLicense<T1> With(JoinType joinType, FetchMode fetchMode)
				{
					Query_SeatLicense<T1> entity = new Query_SeatLicense<T1>(this, myName, associationPath);
					entity.joinType = joinType;
					entity.fetchMode = fetchMode;
					entity.ShouldSkipJoinOnIdEquality = true;
	
					return entity;
				}
			}

			/// <summary>
			/// Builds queries on the UserPromptSettings group. Its type parameter T2 is independent
			/// of the outer T1. The UserPromptSettings getter instantiates it with T1, so both end
			/// up naming the same root type.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Query_UserPromptSettings<T2> : QueryBuilder<T2>
			{
				/// <summary>
				/// The parameterless form passes a null parent, the name "this" and a null path,
				/// the same arguments used by the other parameterless constructors in this file.
				/// </summary>
				public Query_UserPromptSettings() : this(null, "this", null) {}

				/// <summary>
				/// Forwards parent, name and path to the QueryBuilder base unchanged. The
				/// UserPromptSettings getter supplies the manager's own path here.
				/// </summary>
				public Query_UserPromptSettings(QueryBuilder<T2> parent, string name, string associationPath)
					: base(parent, name, associationPath)
				{}

				/// <summary>
				/// Forwards backTrackAssociationOnEquality to the base unchanged.
				/// </summary>
				public Query_UserPromptSettings(QueryBuilder<T2> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
					: base(parent, name, associationPath, backTrackAssociationOnEquality)
				{}

				/// <summary>
				/// Names the property with its group prefix, "UserPromptSettings.Enable", while the
				/// path stays the owning manager's. These literals are not derived from the name
				/// passed to the constructor, so renaming the group means editing each of them.
				/// </summary>
				public virtual PropertyQueryBuilder<T2> Enable
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T2> property = new PropertyQueryBuilder<T2>(
							null, 
							"UserPromptSettings.Enable", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				/// <summary>
				/// Uses the same prefixed naming for RetryInterval.
				/// </summary>
				public virtual PropertyQueryBuilder<T2> RetryInterval
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T2> property = new PropertyQueryBuilder<T2>(
							null, 
							"UserPromptSettings.RetryInterval", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				/// <summary>
				/// Uses the same prefixed naming for Question.
				/// </summary>
				public virtual PropertyQueryBuilder<T2> Question
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T2> property = new PropertyQueryBuilder<T2>(
							null, 
							"UserPromptSettings.Question", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				/// <summary>
				/// YesMessage and NoMessage both follow the same rule: a group-prefixed name at the
				/// manager's path, with the group's flag copied.
				/// </summary>
				public virtual PropertyQueryBuilder<T2> YesMessage
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T2> property = new PropertyQueryBuilder<T2>(
							null, 
							"UserPromptSettings.YesMessage", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				public virtual PropertyQueryBuilder<T2> NoMessage
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T2> property = new PropertyQueryBuilder<T2>(
							null, 
							"UserPromptSettings.NoMessage", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			}
			
			/// <summary>
			/// Builds queries on the InstallOptions group. Each property getter below yields a
			/// PropertyQueryBuilder named "InstallOptions." plus the member name, at the path this
			/// group was built with, and copies the group's ShouldSkipJoinOnIdEquality.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Query_InstallOptions<T3> : QueryBuilder<T3>
			{
				/// <summary>
				/// Uses the same parameterless arguments as the other groups: null parent, name
				/// "this" and null path.
				/// </summary>
				public Query_InstallOptions() : this(null, "this", null) {}

				public Query_InstallOptions(QueryBuilder<T3> parent, string name, string associationPath)
					: base(parent, name, associationPath)
				{}

				/// <summary>
				/// Forwards backTrackAssociationOnEquality to the base unchanged.
				/// </summary>
				public Query_InstallOptions(QueryBuilder<T3> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
					: base(parent, name, associationPath, backTrackAssociationOnEquality)
				{}

				/// <summary>
				/// For example, a group built with path "m" gives a property builder with path "m"
				/// and name "InstallOptions.GeneratedInstallString".
				/// </summary>
				public virtual PropertyQueryBuilder<T3> GeneratedInstallString
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.GeneratedInstallString", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				/// <summary>
				/// Like every getter in this group, this one is a copy of the same body in which
				/// only the name literal changes. A wrong literal therefore affects only its own
				/// property.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> UseUserName
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.UseUserName", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				public virtual PropertyQueryBuilder<T3> UserName
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.UserName", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				public virtual PropertyQueryBuilder<T3> UseCompanyName
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.UseCompanyName", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				public virtual PropertyQueryBuilder<T3> CompanyName
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.CompanyName", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				public virtual PropertyQueryBuilder<T3> UseTargetDirectory
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.UseTargetDirectory", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				public virtual PropertyQueryBuilder<T3> TargetDirectory
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.TargetDirectory", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				public virtual PropertyQueryBuilder<T3> KillRunningApps
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.KillRunningApps", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				/// <summary>
				/// Uses the same prefixed name pattern for Reboot.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> Reboot
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.Reboot", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				public virtual PropertyQueryBuilder<T3> Toolbar
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.Toolbar", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				public virtual PropertyQueryBuilder<T3> OfficeComponent
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.OfficeComponent", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				public virtual PropertyQueryBuilder<T3> EmailScanner
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.EmailScanner", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				/// <summary>
				/// Names "InstallOptions.Firewall" at the group's path, like its neighbours.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> Firewall
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.Firewall", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				public virtual PropertyQueryBuilder<T3> Antispam
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.Antispam", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				public virtual PropertyQueryBuilder<T3> LinkScanner
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.LinkScanner", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				public virtual PropertyQueryBuilder<T3> SurfShield
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.SurfShield", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				public virtual PropertyQueryBuilder<T3> WebShield
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.WebShield", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				public virtual PropertyQueryBuilder<T3> SearchShield
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.SearchShield", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				public virtual PropertyQueryBuilder<T3> ShellExtension
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.ShellExtension", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				/// <summary>
				/// Uses the same pattern for RunScriptBeforeInstall; RunScriptAfterInstall below
				/// matches it.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> RunScriptBeforeInstall
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.RunScriptBeforeInstall", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				public virtual PropertyQueryBuilder<T3> RunScriptAfterInstall
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.RunScriptAfterInstall", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				/// <summary>
				/// Treats PreInstallScriptId as a plain property of the group at the manager's
				/// path. No path segment is added, so it is not stepped into as an entity.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> PreInstallScriptId
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.PreInstallScriptId", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				public virtual PropertyQueryBuilder<T3> PostInstallScriptId
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.PostInstallScriptId", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			
				/// <summary>
				/// The last group property follows the same prefix rule.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> HideAVGInterface
				{
					get
					{
						string newPath = associationPath;

						PropertyQueryBuilder<T3> property = new PropertyQueryBuilder<T3>(
							null, 
							"InstallOptions.HideAVGInterface", 
							newPath);
	
						property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
						return property;
					}
				}
			}
		}

		/// <summary>
		/// Closes T1 to the AVManager model type, so a query over AVManager can start from a
		/// parameterless instance. It declares no members of its own.
		/// </summary>
		[System.CLSCompliant(false)]
		public class Root_Query_AVManager : Pridavex.Model.Query.Where.Query_AVManager<Pridavex.Model.Antivirus.AVManager>
		{
			/// <summary>
			/// Implicitly chains to the base class's parameterless constructor.
			/// </summary>
			public Root_Query_AVManager() {}
		}
		
		[System.CLSCompliant(false)]
		public partial class Query_AVProfile<T1> : QueryBuilder<T1>
		{
			/// <summary>
			/// A root profile builder with a null parent, the name "this" and a null path.
			/// </summary>
			public Query_AVProfile() : this(null, "this", null) {}

			public Query_AVProfile(QueryBuilder<T1> parent, string name, string associationPath)
				: base(parent, name, associationPath)
			{}

			/// <summary>
			/// Entity getters such as DefaultProfile call this form with true.
			/// </summary>
			public Query_AVProfile(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
				: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{}

			/// <summary>
			/// Names Version at the profile's own path. For a profile reached through
			/// DefaultProfile, that path already ends in ".DefaultProfile".
			/// </summary>
			public virtual PropertyQueryBuilder<T1> Version
			{
				get
				{
					string newPath = associationPath;

					PropertyQueryBuilder<T1> property = new PropertyQueryBuilder<T1>(
						null, 
						"Version", 
						newPath);
	
					property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
					return property;
				}
			}
			
			/// <summary>
			/// Uses the same scalar pattern for Name.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> Name
			{
				get
				{
					string newPath = associationPath;

					PropertyQueryBuilder<T1> property = new PropertyQueryBuilder<T1>(
						null, 
						"Name", 
						newPath);
	
					property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
					return property;
				}
			}
			
			/// <summary>
			/// Uses the same scalar pattern for Deleted.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> Deleted
			{
				get
				{
					string newPath = associationPath;

					PropertyQueryBuilder<T1> property = new PropertyQueryBuilder<T1>(
						null, 
						"Deleted", 
						newPath);
	
					property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
					return property;
				}
			}
			
			public virtual PropertyQueryBuilder<T1> Locked
			{
				get
				{
					string newPath = associationPath;

					PropertyQueryBuilder<T1> property = new PropertyQueryBuilder<T1>(
						null, 
						"Locked", 
						newPath);
	
					property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
					return property;
				}
			}
			
			public virtual PropertyQueryBuilder<T1> EnableUserResidentShieldControl
			{
				get
				{
					string newPath = associationPath;

					PropertyQueryBuilder<T1> property = new PropertyQueryBuilder<T1>(
						null, 
						"EnableUserResidentShieldControl", 
						newPath);
	
					property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
					return property;
				}
			}
			
			public virtual PropertyQueryBuilder<T1> UpdateSource
			{
				get
				{
					string newPath = associationPath;

					PropertyQueryBuilder<T1> property = new PropertyQueryBuilder<T1>(
						null, 
						"UpdateSource", 
						newPath);
	
					property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
					return property;
				}
			}
			
			public virtual PropertyQueryBuilder<T1> SilentDeleteCookies
			{
				get
				{
					string newPath = associationPath;

					PropertyQueryBuilder<T1> property = new PropertyQueryBuilder<T1>(
						null, 
						"SilentDeleteCookies", 
						newPath);
	
					property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
					return property;
				}
			}
			
			public virtual PropertyQueryBuilder<T1> TELSAVIAVersion
			{
				get
				{
					string newPath = associationPath;

					PropertyQueryBuilder<T1> property = new PropertyQueryBuilder<T1>(
						null, 
						"TELSAVIAVersion", 
						newPath);
	
					property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
					return property;
				}
			}
			
			/// <summary>
			/// GUIPassword is named like any other scalar property; the builder carries only the
			/// name and path.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> GUIPassword
			{
				get
				{
					string newPath = associationPath;

					PropertyQueryBuilder<T1> property = new PropertyQueryBuilder<T1>(
						null, 
						"GUIPassword", 
						newPath);
	
					property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
					return property;
				}
			}
			
			public virtual PropertyQueryBuilder<T1> EnableGUIPassword
			{
				get
				{
					string newPath = associationPath;

					PropertyQueryBuilder<T1> property = new PropertyQueryBuilder<T1>(
						null, 
						"EnableGUIPassword", 
						newPath);
	
					property.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
					return property;
				}
			}
			
			/// <summary>
			/// Returns the profile's Id builder at the profile's current path, copying the flag
			/// like the scalar getters.
			/// </summary>
			public virtual IdQueryBuilder<T1> Id
			{
				get
				{
					string newPath = associationPath;
	
					IdQueryBuilder<T1> idQuery = new IdQueryBuilder<T1>(
						null, 
						"Id", 
						newPath);

					idQuery.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
					return idQuery;
				}
			}
			
			/// <summary>
			/// Steps into the FileMonitorSettings entity. A profile at "m.DefaultProfile" yields
			/// "m.DefaultProfile.FileMonitorSettings".
			/// </summary>
			public virtual Query_AVFileMonitorSettings<T1> FileMonitorSettings
			{
				get
				{
					string newPath = associationPath;
					// If associationPath is null here, C# string concatenation treats it as empty,
					// so the result is ".FileMonitorSettings".
					newPath += ".FileMonitorSettings";

					// Uses the same four-argument form as DefaultProfile: no parent, and true for
					// backTrackAssociationOnEquality.
					Query_AVFileMonitorSettings<T1> entity = new Query_AVFileMonitorSettings<T1>(null, "FileMonitorSettings", newPath, true);

					entity.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
					return entity;
				}
			}
			
			/// <summary>
			/// Adds a ".FullScanSettings" segment and returns a Query_AVScanSettings builder.
			/// </summary>
			public virtual Query_AVScanSettings<T1> FullScanSettings
			{
				get
				{
					string newPath = associationPath;
					newPath += ".FullScanSettings";

					Query_AVScanSettings<T1> entity = new Query_AVScanSettings<T1>(null, "FullScanSettings", newPath, true);

					entity.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
					return entity;
				}
			}
			
			/// <summary>
			/// Adds an ".UpdateSettings" segment and returns a Query_AVUpdateSettings builder.
			/// </summary>
			public virtual Query_AVUpdateSettings<T1> UpdateSettings
			{
				get
				{
					string newPath = associationPath;
					newPath += ".UpdateSettings";

					Query_AVUpdateSettings<T1> entity = new Query_AVUpdateSettings<T1>(null, "UpdateSettings", newPath, true);

					entity.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
	
					return entity;
				}
			}
			
			/// <summary>
			/// Returns a collection builder whose path gains ".ExcludeFiles". Its element builder,
			/// a Query_AVFileExclusion, comes from With.
			/// </summary>
			public virtual Where.Query_AVProfile<T1>.Query_Collection_ExcludeFiles ExcludeFiles
			{
				get
				{
					string newPath = associationPath;
					newPath += ".ExcludeFiles";
	
					return new Where.Query_AVProfile<T1>.Query_Collection_ExcludeFiles(this, "ExcludeFiles", newPath);
				}
			}

			/// <summary>
			/// Adds the ".ExcludePUPs" segment in the same way, with this profile builder as
			/// parent.
			/// </summary>
			public virtual Where.Query_AVProfile<T1>.Query_Collection_ExcludePUPs ExcludePUPs
			{
				get
				{
					string newPath = associationPath;
					newPath += ".ExcludePUPs";
			
					return new Where.Query_AVProfile<T1>.Query_Collection_ExcludePUPs(this, "ExcludePUPs", newPath);
				}
			}

			/// <summary>
			/// Returns a component group: the path is unchanged and this builder is the parent.
			/// </summary>
			public virtual Where.Query_AVProfile<T1>.Query_QuarantineSettings<T1> QuarantineSettings
			{
				get { return new Where.Query_AVProfile<T1>.Query_QuarantineSettings<T1>(this, "QuarantineSettings", associationPath); }
			}

			/// <summary>
			/// Uses the same component form for ExchangeSettings.
			/// </summary>
			public virtual Where.Query_AVProfile<T1>.Query_ExchangeSettings<T1> ExchangeSettings
			{
				get { return new Where.Query_AVProfile<T1>.Query_ExchangeSettings<T1>(this, "ExchangeSettings", associationPath); }
			}

			/// <summary>
			/// Uses the same component form for NotificationSettings.
			/// </summary>
			public virtual Where.Query_AVProfile<T1>.Query_NotificationSettings<T1> NotificationSettings
			{
				get { return new Where.Query_AVProfile<T1>.Query_NotificationSettings<T1>(this, "NotificationSettings", associationPath); }
			}

			/// <summary>
			/// Builds the elements of ExcludeFiles. It is nested in the profile builder, so it can
			/// refer to T1 while its own T2 names the root type.
			/// </summary>
			[System.CLSCompliant(false)]
			public class Query_AVFileExclusion<T2> : QueryBuilder<T2>
			{
				public Query_AVFileExclusion() : this(null, "this", null) {}

				public Query_AVFileExclusion(QueryBuilder<T2> parent, string name, string associationPath)
					: base(parent, name, associationPath)
				{}

				public Query_AVFileExclusion(QueryBuilder<T2> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
					: base(parent, name, associationPath, backTrackAssociationOnEquality)
				{}

				/// <summary>
				/// Returns a new root builder on each read, so no instance is shared between
				/// callers.
				/// </summary>
				[System.CLSCompliant(false)]
				public static Root_Query_AVFileExclusion AVFileExclusion
				{
					get { return new Root_Query_AVFileExclusion();}
				}
								
				/// <summary>
				/// Closes T2 to AVFileExclusion. T1 of the enclosing profile builder stays whatever
				/// the caller wrote in front of the type name.
				/// </summary>
				[System.CLSCompliant(false)]
				public class Root_Query_AVFileExclusion : Where.Query_AVProfile<T1>.Query_AVFileExclusion<Pridavex.Model.Antivirus.AVFileExclusion>
				{
					public Root_Query_AVFileExclusion() {}
				}
			}

			[System.CLSCompliant(false)]
			public partial class Query_Collection_ExcludeFiles : CollectionQueryBuilder<T1>
			{
				/// <summary>
				/// Passes parent, name and the ".ExcludeFiles" path to the base.
				/// </summary>
				public Query_Collection_ExcludeFiles(QueryBuilder<T1> parent, string name, string associationPath)
					: base(parent, name, associationPath)
				{}
	
				/// <summary>
				/// Builds Query_AVFileExclusion&lt;T1&gt;, so element conditions stay typed to the
				/// query's root T1. The defaults are JoinType.InnerJoin and FetchMode.Default.
				/// </summary>
				public virtual Where.Query_AVProfile<T1>.Query_AVFileExclusion<T1> With()
				{
					Where.Query_AVProfile<T1>.Query_AVFileExclusion<T1> entity = new Where.Query_AVProfile<T1>.Query_AVFileExclusion<T1>(this, myName, associationPath);
					entity.joinType = JoinType.InnerJoin;
					entity.fetchMode = FetchMode.Default;
					// Forces the flag to true here as well, as in the manager's collections.
					entity.ShouldSkipJoinOnIdEquality = true;
	
					return entity;
				}
				
				/// <summary>
				/// Lets the caller choose only the join type; the fetch mode stays
				/// FetchMode.Default.
				/// </summary>
				public virtual Where.Query_AVProfile<T1>.Query_AVFileExclusion<T1> With(JoinType joinType)
				{
					Where.Query_AVProfile<T1>.Query_AVFileExclusion<T1> entity = new Where.Query_AVProfile<T1>.Query_AVFileExclusion<T1>(this, myName, associationPath);
					entity.joinType = joinType;
					entity.fetchMode = FetchMode.Default;
					entity.ShouldSkipJoinOnIdEquality = true;
	
					return entity;
				}
				
			}
		}
	}
}
