/*
 * Supplies typed, chainable builders for writing query conditions over antivirus-related entities.
 * Each entity type has a generic builder class whose getters hand out a new PropertyQueryBuilder
 * or IdQueryBuilder for one mapped property name, stamped with the builder's association path and
 * its ShouldSkipJoinOnIdEquality flag. Getters for a related entity return another entity builder
 * whose path has ".AVFeature" appended and whose backtrack-on-equality flag is set, so conditions
 * can be written across that association. The Root_ classes fix the generic parameter to a
 * concrete entity type, so a query can start from a parameterless object. No getter caches
 * anything: state moves only by copying the path and flag from the builder being read into the
 * builder it returns.
 */
using NHibernate.Linq;
using System;
using System.CodeDom.Compiler;
using NHibernate;
using NHibernate.Criterion;
using Pridavex.Model.Query;

namespace Pridavex.Model.Query
{
	public partial class Where
	{
		public partial class Query_AVFeature<T1> : QueryBuilder<T1>
		{
			public partial class Query_InstallOptions<T17> : QueryBuilder<T17>
			{
				/// <summary>
				/// Every getter in this nested builder prefixes the property with "InstallOptions."
				/// and leaves the association path unchanged. The condition therefore targets a
				/// dotted member under the enclosing feature rather than a new association. For
				/// example, UserName yields the name "InstallOptions.UserName" on whatever path the
				/// feature builder carries. The returned builder is typed by T17, not by the outer
				/// T1, and each access makes a new instance.
				/// </summary>
				public virtual PropertyQueryBuilder<T17> UserName { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.UserName", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				public virtual PropertyQueryBuilder<T17> UseCompanyName { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.UseCompanyName", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				public virtual PropertyQueryBuilder<T17> CompanyName { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.CompanyName", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				public virtual PropertyQueryBuilder<T17> UseTargetDirectory { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.UseTargetDirectory", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				public virtual PropertyQueryBuilder<T17> TargetDirectory { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.TargetDirectory", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				/// <summary>
				/// Like its neighbours, this getter passes null as the parent. The returned builder
				/// is not linked back to this one through that argument; only the path string and
				/// the skip flag are carried over.
				/// </summary>
				public virtual PropertyQueryBuilder<T17> KillRunningApps { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.KillRunningApps", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				public virtual PropertyQueryBuilder<T17> Reboot { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.Reboot", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				public virtual PropertyQueryBuilder<T17> Toolbar { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.Toolbar", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				public virtual PropertyQueryBuilder<T17> OfficeComponent { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.OfficeComponent", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				public virtual PropertyQueryBuilder<T17> EmailScanner { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.EmailScanner", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				public virtual PropertyQueryBuilder<T17> Firewall { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.Firewall", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				public virtual PropertyQueryBuilder<T17> Antispam { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.Antispam", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				public virtual PropertyQueryBuilder<T17> LinkScanner { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.LinkScanner", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				public virtual PropertyQueryBuilder<T17> SurfShield { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.SurfShield", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				public virtual PropertyQueryBuilder<T17> WebShield { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.WebShield", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				public virtual PropertyQueryBuilder<T17> SearchShield { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.SearchShield", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				public virtual PropertyQueryBuilder<T17> ShellExtension { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.ShellExtension", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				public virtual PropertyQueryBuilder<T17> RunScriptBeforeInstall { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.RunScriptBeforeInstall", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				public virtual PropertyQueryBuilder<T17> RunScriptAfterInstall { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.RunScriptAfterInstall", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				/// <summary>
				/// Script identifiers are exposed as ordinary property builders, not through
				/// IdQueryBuilder. They get whatever comparisons PropertyQueryBuilder offers, not
				/// the ones used for Id and AgentId elsewhere in this code.
				/// </summary>
				public virtual PropertyQueryBuilder<T17> PreInstallScriptId { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.PreInstallScriptId", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				public virtual PropertyQueryBuilder<T17> PostInstallScriptId { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.PostInstallScriptId", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				public virtual PropertyQueryBuilder<T17> HideAVGInterface { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.HideAVGInterface", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				public virtual PropertyQueryBuilder<T17> IDProtection { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.IDProtection", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
				/// <summary>
				/// The name string is passed on unchanged, so it must match the mapped member
				/// exactly. Renaming only the C# getter leaves the queried name as it is, and
				/// editing only the string changes what is queried.
				/// </summary>
				public virtual PropertyQueryBuilder<T17> ExchangeComponent { get { var path = this.associationPath; return new PropertyQueryBuilder<T17>(null, "InstallOptions.ExchangeComponent", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			}
		}
		
		/// <summary>
		/// Binds T1 to the AVFeature entity so a feature query can start with new
		/// Root_Query_AVFeature() without naming the generic argument. It adds no members of its
		/// own. CLSCompliant(false) takes the type out of CLS compliance checking.
		/// </summary>
		[CLSCompliant(false)]public class Root_Query_AVFeature : Pridavex.Model.Query.Where.Query_AVFeature<Pridavex.Model.Antivirus.AVFeature> {}
		
		/// <summary>
		/// Builds conditions on client events. T1 is the query's entity type, and every property
		/// and nested builder this class hands out keeps that same T1. Conditions reached through
		/// AVFeature therefore still belong to the event query.
		/// </summary>
		[CLSCompliant(false)]
		public class Query_AVClientEvent<T1> : QueryBuilder<T1>
		{
			/// <summary>
			/// Starting point for a top-level query: no parent, the name "this" and a null
			/// association path, which the getters below copy or extend.
			/// </summary>
			public Query_AVClientEvent() : this(null, "this", null) {}
			
			/// <summary>
			/// Used when this builder is reached from another builder; parent, name and path go
			/// straight to QueryBuilder.
			/// </summary>
			public Query_AVClientEvent(QueryBuilder<T1> parent, string name, string associationPath):base(parent, name, associationPath) {}
			/// <summary>
			/// Association getters in this code call this form with the flag set to true; the flag
			/// is passed to the base unchanged.
			/// </summary>
			public Query_AVClientEvent(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality):base(parent, name, associationPath, backTrackAssociationOnEquality) {}
	
			/// <summary>
			/// Plain properties keep the current path as is and add no prefix. From a root builder,
			/// TimeUTC is named "TimeUTC" with the root's path; from a nested builder the same name
			/// sits under that builder's path.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> TimeUTC { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "TimeUTC", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> Code { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "Code", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> CodeText { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "CodeText", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> Message1 { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "Message1", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> Message2 { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "Message2", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> Message3 { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "Message3", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> Message4 { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "Message4", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> Processed { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "Processed", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			
			/// <summary>
			/// Id gets an IdQueryBuilder instead of a PropertyQueryBuilder, giving
			/// identifier-specific conditions. It shares the path and skip flag the same way as the
			/// other getters.
			/// </summary>
			public virtual IdQueryBuilder<T1> Id { get { var path = this.associationPath; return new IdQueryBuilder<T1>(null, "Id", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			/// <summary>
			/// Unlike plain properties, this getter extends the path. If associationPath holds the
			/// null passed by the default constructor, C# string concatenation gives ".AVFeature";
			/// from a path "x" it gives "x.AVFeature". The feature builder is created with
			/// backtrack-on-equality true and inherits the skip flag. A chain such as
			/// root.AVFeature.Id therefore keeps the event's T1 while targeting the related
			/// feature.
			/// </summary>
			public virtual Pridavex.Model.Query.Where.Query_AVFeature<T1> AVFeature { get { var path = this.associationPath; path = path + ".AVFeature"; return new Pridavex.Model.Query.Where.Query_AVFeature<T1>(null, "AVFeature", path, true) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
		}
		
		/// <summary>
		/// Fixes T1 to the client event entity. Its implicit default constructor runs the
		/// parameterless one above, so the query starts at "this" with no parent and a null path.
		/// </summary>
		[CLSCompliant(false)]public class Root_Query_AVClientEvent : Pridavex.Model.Query.Where.Query_AVClientEvent<Pridavex.Model.Antivirus.AVClientEvent> {}
		
		/// <summary>
		/// Builds conditions on log settings, shaped like the event builder: value properties, one
		/// identifier builder and one association to AVFeature.
		/// </summary>
		[CLSCompliant(false)]
		public class Query_AVLogSettings<T1> : QueryBuilder<T1>
		{
			public Query_AVLogSettings() : this(null, "this", null) {}
			
			public Query_AVLogSettings(QueryBuilder<T1> parent, string name, string associationPath):base(parent, name, associationPath) {}
			public Query_AVLogSettings(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality):base(parent, name, associationPath, backTrackAssociationOnEquality) {}
	
			public virtual PropertyQueryBuilder<T1> EnableLogProcessing { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "EnableLogProcessing", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> FailureAudit { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "FailureAudit", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> Info { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "Info", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			/// <summary>
			/// MonitorLogExpirationDays and ThreatLogExpirationDays query under their own names,
			/// while ScanLogExpirationDays below does not.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> MonitorLogExpirationDays { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "MonitorLogExpirationDays", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			/// <summary>
			/// The C# name and the queried name differ here: ScanLogExpirationDays builds a
			/// condition on "LogExpirationDays". Anyone searching by the queried string has to look
			/// for that name.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> ScanLogExpirationDays { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "LogExpirationDays", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> SuccessAudit { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "SuccessAudit", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> ThreatLogExpirationDays { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "ThreatLogExpirationDays", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> Warning { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "Warning", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			
			/// <summary>
			/// AgentId is the only identifier getter on this builder, built with IdQueryBuilder.
			/// There is no Id getter here, so identifier conditions on log settings go through
			/// AgentId.
			/// </summary>
			public virtual IdQueryBuilder<T1> AgentId { get { var path = this.associationPath; return new IdQueryBuilder<T1>(null, "AgentId", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			/// <summary>
			/// Same association step as on client events. The path gains ".AVFeature" and the
			/// feature builder is created with the backtrack flag true, keeping T1 as the log
			/// settings query type.
			/// </summary>
			public virtual Pridavex.Model.Query.Where.Query_AVFeature<T1> AVFeature { get { var path = this.associationPath; path = path + ".AVFeature"; return new Pridavex.Model.Query.Where.Query_AVFeature<T1>(null, "AVFeature", path, true) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
		}
		
		/// <summary>
		/// Root form of the log settings builder, with T1 fixed to the log settings entity and the
		/// same default start as the other roots.
		/// </summary>
		[CLSCompliant(false)]public class Root_Query_AVLogSettings : Pridavex.Model.Query.Where.Query_AVLogSettings<Pridavex.Model.Antivirus.AVLogSettings> {}
		
		[CLSCompliant(false)]
		public partial class Query_AVManager<T1> : QueryBuilder<T1>
		{
			/// <summary>
			/// Query_AVManager is partial, so other parts of the class can add members. This
			/// constructor starts it at "this" with no parent and a null path, like the other
			/// builders.
			/// </summary>
			public Query_AVManager() : this(null, "this", null) {}
			
			public Query_AVManager(QueryBuilder<T1> parent, string name, string associationPath):base(parent, name, associationPath) {}
			/// <summary>
			/// Mirrors the four-argument constructors of the other builders and forwards the
			/// backtrack flag to the base unchanged.
			/// </summary>
			public Query_AVManager(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality):base(parent, name, associationPath, backTrackAssociationOnEquality) {}
	
			/// <summary>
			/// In this part of the class, every getter is a plain property builder on the current
			/// path; there is no identifier or association getter here.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> Name { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "Name", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> AVClientVersion { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "AVClientVersion", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> APIVersion { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "APIVersion", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> PridavexAVVersion { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "PridavexAVVersion", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			/// <summary>
			/// Whatever the stored type, each getter returns the same PropertyQueryBuilder type
			/// carrying only a name and path. Matching the values in a condition to the mapped
			/// property's type is left to the caller.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> LastUpdateTime { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "LastUpdateTime", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> SignatureVersion { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "SignatureVersion", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> SignaturePublishTime { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "SignaturePublishTime", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> SignatureHash { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "SignatureHash", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> UpdatesPerHour { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "UpdatesPerHour", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> ExchangeLicSynchTime { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "ExchangeLicSynchTime", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			/// <summary>
			/// Each access builds a new object with the skip flag as it stands at that moment.
			/// Storing the result and reusing it gives the same name and path as calling the getter
			/// again, but not a later change of the flag.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> LicenseNumber { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "LicenseNumber", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> LicenseExpirationDate { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "LicenseExpirationDate", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> LicenseUsedCount { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "LicenseUsedCount", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> LicenseSyncTime { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "LicenseSyncTime", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> MailboxDaysUsed { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "MailboxDaysUsed", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> MailboxesProtected { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "MailboxesProtected", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> ProcessBatchLastCompletedAt { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "ProcessBatchLastCompletedAt", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> CheckForUpdatesLastCompletedAt { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "CheckForUpdatesLastCompletedAt", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> LatestMajorClientVersion { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "LatestMajorClientVersion", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> ClientEventBatchSize { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "ClientEventBatchSize", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			/// <summary>
			/// Getters are virtual, so a subclass can override one to change the name or path it
			/// produces; the Root_ classes shown override none.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> LicenseType { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "LicenseType", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> AVGInstallerVersion { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "AVGInstallerVersion", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> AVGX64InstallerVersion { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "AVGX64InstallerVersion", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> DownloadingAVGInstallerVersion { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "DownloadingAVGInstallerVersion", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> DownloadingAVGX64InstallerVersion { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "DownloadingAVGX64InstallerVersion", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> InstallerDownloadStatus { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "InstallerDownloadStatus", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> InstallerDownloadTimeStamp { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "InstallerDownloadTimeStamp", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			/// <summary>
			/// The X64 and Exchange status and timestamp getters repeat the pattern of the plain
			/// installer pair. Their strings differ only in those parts, so any edit has to keep
			/// the exact mapped name.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> InstallerX64DownloadStatus { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "InstallerX64DownloadStatus", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> InstallerX64DownloadTimeStamp { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "InstallerX64DownloadTimeStamp", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> ExchangeInstallerDownloadStatus { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "ExchangeInstallerDownloadStatus", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> ExchangeInstallerDownloadTimeStamp { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "ExchangeInstallerDownloadTimeStamp", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> ExchangeX64InstallerDownloadStatus { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "ExchangeX64InstallerDownloadStatus", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			public virtual PropertyQueryBuilder<T1> ExchangeX64InstallerDownloadTimeStamp { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "ExchangeX64InstallerDownloadTimeStamp", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			/// <summary>
			/// APIVersionNumber is queried under its own string, separate from APIVersion above;
			/// the two getters do not share a name.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> APIVersionNumber { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "APIVersionNumber", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
			/// <summary>
			/// Like the others, this getter copies ShouldSkipJoinOnIdEquality from this builder
			/// into the new one. Setting that flag on the manager builder before reading a getter
			/// affects the returned builder; setting it afterwards does not.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> CheckForConflictApps { get { var path = this.associationPath; return new PropertyQueryBuilder<T1>(null, "CheckForConflictApps", path) { ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality }; } }
		}
	}
}
