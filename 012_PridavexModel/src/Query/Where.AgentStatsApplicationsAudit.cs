/*
 * Builds chainable NHibernate query criteria for four model types: AgentStats, Application,
 * AuditLogEntry and AVFeature. Each nested builder exposes one getter per model member, and every
 * read of a getter creates a new child builder holding a member name and an association path; the
 * parent itself is not changed. Scalar getters reuse the owner's path, and association getters
 * extend it with a dot and the member name. Collection getters return a collection builder whose
 * With() opens an inner-joined builder for the element type. Every scalar and association getter
 * copies ShouldSkipJoinOnIdEquality from its owner, so that setting carries down a chain such as
 * Agent.AgentId.
 */
using System;
using NHibernate;
using NHibernate.Dialect;
using NHibernate.SqlCommand;
using NHibernate.Expression;
using Type = System.Type;

namespace Pridavex.Model.Query
{
	public partial class Where
	{
		#region State token for Pridavex.Model.AgentStats

		public partial class Query_AgentStats<T1> : QueryBuilder<T1>
		{
			/// <summary>
			/// Each read returns a new builder, so two reads of IsIdle give independent objects.
			/// The null parent and the unchanged associationPath address the column on the entity
			/// this builder already stands for. For a root builder whose path is null, the child
			/// gets a null path as well.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> IsIdle
			{
				get
				{
					// Copies the field into a local so that the getter never writes to the owner's
					// associationPath.
					string path = associationPath;

					// The member name is a plain string and the compiler does not check it. If the
					// AgentStats member is renamed, this literal must be changed by hand to match.
					var qb = new PropertyQueryBuilder<T1>(null, "IsIdle", path);
					// Passes the owner's setting to the child. Without this line the child would
					// keep whatever default its own class gives the flag, and a chain could act
					// differently at each step.
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}
			/// <summary>
			/// Follows the same pattern as IsIdle: a new builder for "IdleTime" on the owner's
			/// unchanged path.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> IdleTime
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "IdleTime", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}
			/// <summary>
			/// Follows the same pattern for "OfflineTime": a fresh builder each read, same path,
			/// flag copied.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> OfflineTime
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "OfflineTime", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}
			/// <summary>
			/// AgentId is built as an IdQueryBuilder here, while the scalar members above use
			/// PropertyQueryBuilder. Each class decides how to treat its comparisons; this getter
			/// only chooses the type.
			/// </summary>
			public virtual IdQueryBuilder<T1> AgentId
			{
				get
				{
					string path = associationPath;

					// Same three arguments as the scalar getters: no parent, the member name, and
					// the owner's path unchanged.
					var qb = new IdQueryBuilder<T1>(null, "AgentId", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			/// <summary>
			/// An association getter. Unlike the scalar getters, it moves the path one step deeper,
			/// so any conditions added through the returned Query_Agent apply to the associated
			/// agent and not to AgentStats itself.
			/// </summary>
			public virtual Where.Query_Agent<T1> Agent
			{
				get
				{
					string path = associationPath;

					// Worked example: from a root builder whose associationPath is null, C# treats
					// null as empty in concatenation, so path becomes ".Agent". From a builder
					// already at ".Stats", it becomes ".Stats.Agent".
					path += ".Agent";

					// The trailing true fills the slot that the four-argument constructors in this
					// file call backTrackAssociationOnEquality. Each association getter here
					// passes true.
					var q = new Where.Query_Agent<T1>(
							null,
							"Agent",
							path,
							true);
					// Copied after construction, as the scalar getters do, so the associated
					// builder keeps the owner's setting.
					q.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return q;
				}
			}
		}
		/// <summary>
		/// Fixes T1 to AgentStats, so every builder reached from this root is typed for AgentStats
		/// results.
		/// </summary>
		[System.CLSCompliant(false)]
		public class Root_Query_AgentStats : Query_AgentStats<AgentStats>
		{
		}
		#endregion

		#region State token for Pridavex.Model.Application
		/// <summary>
		/// Query builder for Application. The constructors feed the inherited parent, name and
		/// associationPath state that every getter below reads.
		/// </summary>
		[System.CLSCompliant(false)]
		public class Query_Application<T1> : QueryBuilder<T1>
		{


			/// <summary>
			/// Root form: it has no parent, the name "this" and a null path. Members read from it
			/// therefore get a null path, and associations get paths such as ".Agent".
			/// </summary>
			public Query_Application()
					: this(null, "this", null)
			{
			}

			/// <summary>
			/// Used for nested builders. The path passed in decides which association the
			/// conditions refer to.
			/// </summary>
			public Query_Application(QueryBuilder<T1> parent, string name, string associationPath)
					: base(parent, name, associationPath)
			{
			}

			/// <summary>
			/// Same as the three-argument form, with the back-tracking choice that association
			/// getters elsewhere set to true.
			/// </summary>
			public Query_Application(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
					: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{
			}

			/// <summary>
			/// On Application, AgentId is exposed as a PropertyQueryBuilder, unlike the
			/// IdQueryBuilder used for AgentId on AgentStats and AVFeature.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> AgentId
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "AgentId", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			/// <summary>
			/// Follows the same pattern: a new builder for "Version" on the owner's path, with the
			/// flag copied.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> Version
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "Version", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> Manufacturer
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "Manufacturer", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> LastAudit
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "LastAudit", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> ProductType
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "ProductType", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> ExecutableName
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "ExecutableName", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}


			/// <summary>
			/// Extends the path with ".Agent" and passes true for back-tracking, matching the Agent
			/// getter on AgentStats.
			/// </summary>
			public virtual Where.Query_Agent<T1> Agent
			{
				get
				{
					string path = associationPath;

					// Worked example: from Root_Query_Application the path becomes ".Agent". The
					// field itself stays null.
					path += ".Agent";

					var q = new Where.Query_Agent<T1>(
							null,
							"Agent",
							path,
							true);
					q.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return q;
				}
			}
		}

		/// <summary>
		/// Root for Application queries, with T1 fixed to Application.
		/// </summary>
		[System.CLSCompliant(false)]
		public class Root_Query_Application : Query_Application<Application>
		{
		}
		#endregion

		#region State token for Pridavex.Model.AuditLogEntry
		/// <summary>
		/// Query builder for AuditLogEntry. It has only scalar members and an Id, with no
		/// associations or collections.
		/// </summary>
		[System.CLSCompliant(false)]
		public class Query_AuditLogEntry<T1> : QueryBuilder<T1>
		{


			/// <summary>
			/// Root form with the name "this" and a null path, the same as the other roots in this
			/// file.
			/// </summary>
			public Query_AuditLogEntry()
					: this(null, "this", null)
			{
			}

			public Query_AuditLogEntry(QueryBuilder<T1> parent, string name, string associationPath)
					: base(parent, name, associationPath)
			{
			}

			public Query_AuditLogEntry(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
					: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{
			}

			/// <summary>
			/// Follows the same scalar pattern for "Username": a fresh builder, same path, flag
			/// copied.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> Username
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "Username", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			/// <summary>
			/// Follows the same pattern for "Timestamp".
			/// </summary>
			public virtual PropertyQueryBuilder<T1> Timestamp
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "Timestamp", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			/// <summary>
			/// Follows the same pattern for "Message".
			/// </summary>
			public virtual PropertyQueryBuilder<T1> Message
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "Message", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			/// <summary>
			/// The identifier is built as an IdQueryBuilder named "Id", on the owner's unchanged
			/// path.
			/// </summary>
			public virtual IdQueryBuilder<T1> Id
			{
				get
				{
					string path = associationPath;

					var qb = new IdQueryBuilder<T1>(null, "Id", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}
		}

		/// <summary>
		/// Root for AuditLogEntry queries, with T1 fixed to AuditLogEntry.
		/// </summary>
		[System.CLSCompliant(false)]
		public class Root_Query_AuditLogEntry : Query_AuditLogEntry<AuditLogEntry>
		{
		}
		#endregion

		#region State token for Pridavex.Model.AVFeature
		[System.CLSCompliant(false)]
		public partial class Query_AVFeature<T1> : QueryBuilder<T1>
		{


			/// <summary>
			/// Root form of the AVFeature builder: no parent, the name "this" and a null path.
			/// </summary>
			public Query_AVFeature()
					: this(null, "this", null)
			{
			}

			/// <summary>
			/// Nested form, used when another builder reaches AVFeature through a path.
			/// </summary>
			public Query_AVFeature(QueryBuilder<T1> parent, string name, string associationPath)
					: base(parent, name, associationPath)
			{
			}

			/// <summary>
			/// Four-argument form carrying the back-tracking choice to the base builder.
			/// </summary>
			public Query_AVFeature(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
					: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{
			}

			/// <summary>
			/// This is the first of a long run of scalar getters that differ only in the member
			/// name string. Each one returns a new builder on the owner's unchanged path.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> InstallStatus
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "InstallStatus", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> UpgradeStatus
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "UpgradeStatus", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> TargetInstallStatus
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "TargetInstallStatus", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> AVClientVersion
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "AVClientVersion", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> APIVersion
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "APIVersion", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> PridavexAVVersion
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "PridavexAVVersion", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> LastScan
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "LastScan", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> SignaturePublishTime
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "SignaturePublishTime", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> SignatureVersion
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "SignatureVersion", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			/// <summary>
			/// Kept as its own builder, separate from SignatureVersion, because the name string
			/// alone decides which member the condition refers to.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> SignatureVersionNumber
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "SignatureVersionNumber", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> LicenseNumber
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "LicenseNumber", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> LicenseExpirationDate
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "LicenseExpirationDate", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> EnableFileMonitor
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "EnableFileMonitor", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> EnableMailMonitor
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "EnableMailMonitor", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> EnableLinkScanner
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "EnableLinkScanner", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> EnableWebShield
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "EnableWebShield", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> ProtectionStatus
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "ProtectionStatus", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> FileMonitorStatus
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "FileMonitorStatus", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> MailMonitorStatus
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "MailMonitorStatus", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> LinkScannerStatus
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "LinkScannerStatus", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> WebShieldStatus
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "WebShieldStatus", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> RebootNeeded
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "RebootNeeded", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> IsActivated
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "IsActivated", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> GeneratedInstallString
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "GeneratedInstallString", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			/// <summary>
			/// The underscore is part of the member name and is passed as written. The string must
			/// match the AVFeature member exactly.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> GeneratedInstallString_Exchange
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "GeneratedInstallString_Exchange", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> ProfilePasswordEnabled
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "ProfilePasswordEnabled", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			/// <summary>
			/// Follows the same scalar pattern for "ProfilePassword": a fresh builder, same path,
			/// flag copied.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> ProfilePassword
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "ProfilePassword", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> PromptUserBeforeInstall
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "PromptUserBeforeInstall", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> LoadedProfileVersion
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "LoadedProfileVersion", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> EnableLogCollection
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "EnableLogCollection", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> MarkedForThreatProcessingTimestamp
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "MarkedForThreatProcessingTimestamp", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> InstalledOn
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "InstalledOn", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> UpgradedOn
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "UpgradedOn", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			/// <summary>
			/// Separate from APIVersion in the same way that SignatureVersionNumber is separate
			/// from SignatureVersion.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> APIVersionNumber
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "APIVersionNumber", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> AutoExtendLicense
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "AutoExtendLicense", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> UpdatesEnabled
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "UpdatesEnabled", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> NotifyEnabled
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "NotifyEnabled", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> NotifyEmail
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "NotifyEmail", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			public virtual PropertyQueryBuilder<T1> NotifyExpireDays
			{
				get
				{
					string path = associationPath;

					var qb = new PropertyQueryBuilder<T1>(null, "NotifyExpireDays", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			/// <summary>
			/// Here AgentId is built as an IdQueryBuilder, as it is on AgentStats.
			/// </summary>
			public virtual IdQueryBuilder<T1> AgentId
			{
				get
				{
					string path = associationPath;

					var qb = new IdQueryBuilder<T1>(null, "AgentId", path);
					qb.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;

					return qb;
				}
			}

			/// <summary>
			/// Profile and LoadedProfile are both typed Query_AVProfile, but they get different
			/// paths (".Profile" and ".LoadedProfile" from a root). This keeps conditions on one
			/// from being applied to the other.
			/// </summary>
			public virtual Where.Query_AVProfile<T1> Profile
			{
				get
				{
					string path = associationPath;

					path += ".Profile";

					var q = new Where.Query_AVProfile<T1>(
							null,
							"Profile",
							path,
							true);
					q.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return q;
				}
			}

			/// <summary>
			/// Worked example: from Root-level AVFeature, associationPath is null, so the path is
			/// ".LoadedProfile".
			/// </summary>
			public virtual Where.Query_AVProfile<T1> LoadedProfile
			{
				get
				{
					string path = associationPath;

					path += ".LoadedProfile";

					var q = new Where.Query_AVProfile<T1>(
							null,
							"LoadedProfile",
							path,
							true);
					q.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return q;
				}
			}

			/// <summary>
			/// Moves the path to ".AVManager" under the owner and returns a builder typed for that
			/// association.
			/// </summary>
			public virtual Where.Query_AVManager<T1> AVManager
			{
				get
				{
					string path = associationPath;

					path += ".AVManager";

					var q = new Where.Query_AVManager<T1>(
							null,
							"AVManager",
							path,
							true);
					q.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return q;
				}
			}

			/// <summary>
			/// Four getters return Query_User. InstalledBy, InstallStartedBy, UpgradedBy and
			/// UpgradeStartedBy differ only in the path segment and name, which is what keeps each
			/// user association apart.
			/// </summary>
			public virtual Where.Query_User<T1> InstalledBy
			{
				get
				{
					string path = associationPath;

					path += ".InstalledBy";

					var q = new Where.Query_User<T1>(
							null,
							"InstalledBy",
							path,
							true);
					q.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return q;
				}
			}

			/// <summary>
			/// Builds the path with ".InstallStartedBy" as its segment, so it never matches the
			/// ".InstalledBy" path.
			/// </summary>
			public virtual Where.Query_User<T1> InstallStartedBy
			{
				get
				{
					string path = associationPath;

					path += ".InstallStartedBy";

					var q = new Where.Query_User<T1>(
							null,
							"InstallStartedBy",
							path,
							true);
					q.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return q;
				}
			}

			public virtual Where.Query_User<T1> UpgradedBy
			{
				get
				{
					string path = associationPath;

					path += ".UpgradedBy";

					var q = new Where.Query_User<T1>(
							null,
							"UpgradedBy",
							path,
							true);
					q.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return q;
				}
			}

			public virtual Where.Query_User<T1> UpgradeStartedBy
			{
				get
				{
					string path = associationPath;

					path += ".UpgradeStartedBy";

					var q = new Where.Query_User<T1>(
							null,
							"UpgradeStartedBy",
							path,
							true);
					q.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return q;
				}
			}

			/// <summary>
			/// Same Agent association as on Application and AgentStats: the path is extended with
			/// ".Agent" and back-tracking is set to true.
			/// </summary>
			public virtual Where.Query_Agent<T1> Agent
			{
				get
				{
					string path = associationPath;

					path += ".Agent";

					var q = new Where.Query_Agent<T1>(
							null,
							"Agent",
							path,
							true);
					q.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return q;
				}
			}


			/// <summary>
			/// Unlike the scalar and association getters, the collection getters pass this as the
			/// parent. ShouldSkipJoinOnIdEquality is not copied here; the element builder created
			/// by With() sets that flag itself.
			/// </summary>
			public virtual Query_Collection_SeatLicenses SeatLicenses
			{
				get
				{
					string path = associationPath;
					// Worked example: from a root AVFeature builder the collection path is
					// ".SeatLicenses". With() later builds on that path.
					path += ".SeatLicenses";
					return new Query_Collection_SeatLicenses(
						this, "SeatLicenses", path);
				}
			}

			/// <summary>
			/// Built the same way as SeatLicenses, with the path segment ".Events".
			/// </summary>
			public virtual Query_Collection_Events Events
			{
				get
				{
					string path = associationPath;
					path += ".Events";
					return new Query_Collection_Events(
						this, "Events", path);
				}
			}

			/// <summary>
			/// Built the same way, with the path segment ".AlarmSets".
			/// </summary>
			public virtual Query_Collection_AlarmSets AlarmSets
			{
				get
				{
					string path = associationPath;
					path += ".AlarmSets";
					return new Query_Collection_AlarmSets(
						this, "AlarmSets", path);
				}
			}

			/// <summary>
			/// Built the same way, with the path segment ".HistoricalThreats".
			/// </summary>
			public virtual Query_Collection_HistoricalThreats HistoricalThreats
			{
				get
				{
					string path = associationPath;
					path += ".HistoricalThreats";
					return new Query_Collection_HistoricalThreats(
						this, "HistoricalThreats", path);
				}
			}

			/// <summary>
			/// A member-group getter. It keeps the owner's associationPath unchanged and only adds
			/// this as the parent and "Exchange" as the name, so the group's members are addressed
			/// on the same AVFeature path.
			/// </summary>
			public virtual Query_Exchange<T1> Exchange
			{
				get
				{
					return new Query_Exchange<T1>(this,
						"Exchange", associationPath);
				}
			}

			/// <summary>
			/// Same pattern as Exchange: the owner's path is unchanged and this is the parent.
			/// </summary>
			public virtual Query_FullScan<T1> FullScan
			{
				get
				{
					return new Query_FullScan<T1>(this,
						"FullScan", associationPath);
				}
			}

			/// <summary>
			/// Same pattern as Exchange, with the name "InstallProgress".
			/// </summary>
			public virtual Query_InstallProgress<T1> InstallProgress
			{
				get
				{
					return new Query_InstallProgress<T1>(this,
						"InstallProgress", associationPath);
				}
			}

			public virtual Query_ConfigurationProgress<T1> ConfigurationProgress
			{
				get
				{
					return new Query_ConfigurationProgress<T1>(this,
						"ConfigurationProgress", associationPath);
				}
			}

			public virtual Query_EnableDisableFileMonitorProgress<T1> EnableDisableFileMonitorProgress
			{
				get
				{
					return new Query_EnableDisableFileMonitorProgress<T1>(this,
						"EnableDisableFileMonitorProgress", associationPath);
				}
			}

			public virtual Query_EnableDisableMailMonitorProgress<T1> EnableDisableMailMonitorProgress
			{
				get
				{
					return new Query_EnableDisableMailMonitorProgress<T1>(this,
						"EnableDisableMailMonitorProgress", associationPath);
				}
			}

			public virtual Query_EnableDisableLinkScannerProgress<T1> EnableDisableLinkScannerProgress
			{
				get
				{
					return new Query_EnableDisableLinkScannerProgress<T1>(this,
						"EnableDisableLinkScannerProgress", associationPath);
				}
			}

			public virtual Query_EnableDisableWebShieldProgress<T1> EnableDisableWebShieldProgress
			{
				get
				{
					return new Query_EnableDisableWebShieldProgress<T1>(this,
						"EnableDisableWebShieldProgress", associationPath);
				}
			}

			/// <summary>
			/// Same pattern as Exchange, with the name "VaultSyncProgress".
			/// </summary>
			public virtual Query_VaultSyncProgress<T1> VaultSyncProgress
			{
				get
				{
					return new Query_VaultSyncProgress<T1>(this,
						"VaultSyncProgress", associationPath);
				}
			}

			public virtual Query_EmptyVaultProgress<T1> EmptyVaultProgress
			{
				get
				{
					return new Query_EmptyVaultProgress<T1>(this,
						"EmptyVaultProgress", associationPath);
				}
			}

			public virtual Query_LogSettings<T1> LogSettings
			{
				get
				{
					return new Query_LogSettings<T1>(this,
						"LogSettings", associationPath);
				}
			}

			public virtual Query_Updater<T1> Updater
			{
				get
				{
					return new Query_Updater<T1>(this,
						"Updater", associationPath);
				}
			}

			public virtual Query_Installer<T1> Installer
			{
				get
				{
					return new Query_Installer<T1>(this,
						"Installer", associationPath);
				}
			}

			/// <summary>
			/// The last of the group getters. Each group getter passes associationPath without
			/// adding a segment.
			/// </summary>
			public virtual Query_InstallOptions<T1> InstallOptions
			{
				get
				{
					return new Query_InstallOptions<T1>(this,
						"InstallOptions", associationPath);
				}
			}

			#region CollectionMember Query_Collection_SeatLicenses
			[System.CLSCompliant(false)]
			public partial class Query_Collection_SeatLicenses : CollectionQueryBuilder<T1>
			{
				/// <summary>
				/// Takes the parent, name and path given by the SeatLicenses getter and passes them
				/// to the collection base.
				/// </summary>
				public Query_Collection_SeatLicenses(QueryBuilder<T1> parent, string name, string associationPath)
						: base(parent, name, associationPath)
				{
				}
				/// <summary>
				/// Opens a condition on the elements of the collection. Each call returns a new
				/// builder, so conditions started from separate With() calls are built on separate
				/// objects.
				/// </summary>
				public virtual Where.Query_SeatLicense<T1> With()
				{

					// Passes this collection builder as the parent, together with its own name and
					// path. The element builder therefore refers to the same ".SeatLicenses" path
					// that the getter built.
					var qb = new Where.Query_SeatLicense<T1>(
							this,
							myName,
							associationPath);
					// Sets an inner join, so only rows that have matching seat licenses take part
					// in the query.
					qb.joinType = JoinType.InnerJoin;
					// Leaves the fetch strategy at NHibernate's default instead of forcing eager
					// or lazy loading.
					qb.fetchMode = FetchMode.Default;
					// Set to true on every element builder, regardless of the owner's value, which
					// the collection getter did not copy.
					qb.ShouldSkipJoinOnIdEquality = true;

					// Returns the element builder for the caller to chain conditions on.
					return qb;
				}
			}
			#endregion
		}
		#endregion
	}
}
