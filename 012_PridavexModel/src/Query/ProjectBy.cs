namespace Pridavex.Model.Query
{
	using System;
	using System.CodeDom.Compiler;
	using NHibernate;
	using NHibernate.Criterion;
	using NHibernate.SqlCommand;
	using NHibernate.Type;
	using PropertyProjection = NHibernate.Criterion.PropertyProjection;
	using SQLFunction = NHibernate.Dialect.Function.ISQLFunction;

	/// <summary>
	///	This is a generated class.
	/// This class is used to create <see cref="NHibernate.Criterion.IProjection"/> for the query for
	/// the specified entities in the Db.
	/// This structured class will hold the property's name as a constant so you even have intellisense
	/// on which properties were created for the mapped entities without having to open the *.hbm.xml
	/// files to see the name of the properties.
	///	</summary>
	[GeneratedCode( "NHibernate.Query.Generator", "1.0.0.0" )]
	public class ProjectBy
	{
		/// <summary> Returns a rowcount projection.</summary>
		public static IProjection RowCount
		{
			get { return Projections.RowCount(); }
		}

		/// <summary> Returns a id projection.</summary>
		public static IProjection Id
		{
			get { return Projections.Id(); }
		}

		/// <summary> Returns a distinct projection. </summary>
		/// <param name="projection"><see cref="NHibernate.Criterion.IProjection"/> </param>
		public static IProjection Distinct( IProjection projection )
		{
			return Projections.Distinct( projection );
		}

		/// <summary> Returns a SQL projection. Supports custom SQL expressions</summary>
		/// <param name="sql"><see cref="String"/> containing custom SQL</param>
		/// <param name="aliases"><see cref="String"/> array indicating aliases</param>
		/// <param name="types"><see cref="IType"/> array indicating types</param>
		public static IProjection SqlProjection( string sql, string[] aliases, IType[] types )
		{
			return Projections.SqlProjection( sql, aliases, types );
		}

		/// <summary> Returns a SQL group by projection. Supports custom SQL expressions</summary>
		/// <param name="sql"><see cref="String"/> containing custom SQL</param>
		/// <param name="groupBy"><see cref="String"/> containing the group by SQL</param>
		/// <param name="aliases"><see cref="String"/> array indicating aliases</param>
		/// <param name="types"><see cref="IType"/> array indicating types</param>
		public static IProjection SqlGroupByProjection( string sql, string groupBy, string[] aliases, IType[] types )
		{
			return Projections.SqlGroupProjection( sql, groupBy, aliases, types );
		}

		#region Nested type: Agent

		[CLSCompliant( false )]
		public class Agent
		{
			/// <summary> Returns a projection for the property "FullName".</summary>
			public static PropertyProjectionBuilder FullName
			{
				get { return new PropertyProjectionBuilder( "FullName" ); }
			}

			/// <summary> Returns a projection for the property "DisplayName".</summary>
			public static PropertyProjectionBuilder DisplayName
			{
				get { return new PropertyProjectionBuilder( "DisplayName" ); }
			}

			/// <summary> Returns a projection for the property "GroupName".</summary>
			public static PropertyProjectionBuilder GroupName
			{
				get { return new PropertyProjectionBuilder( "GroupName" ); }
			}

			/// <summary> Returns a projection for the property "Name".</summary>
			public static PropertyProjectionBuilder Name
			{
				get { return new PropertyProjectionBuilder( "Name" ); }
			}

			/// <summary> Returns a projection for the property "PartitionId".</summary>
			public static PropertyProjectionBuilder PartitionId
			{
				get { return new PropertyProjectionBuilder( "PartitionId" ); }
			}

			/// <summary> Returns a projection for the property "MachGroupGuid".</summary>
			public static PropertyProjectionBuilder MachGroupGuid
			{
				get { return new PropertyProjectionBuilder( "MachGroupGuid" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: AgentGroup

		[CLSCompliant( false )]
		public class AgentGroup
		{
			/// <summary> Returns a projection for the property "Name".</summary>
			public static PropertyProjectionBuilder Name
			{
				get { return new PropertyProjectionBuilder( "Name" ); }
			}
		}

		#endregion

		#region Nested type: AgentSettings

		[CLSCompliant( false )]
		public class AgentSettings
		{
			/// <summary> Returns a projection for the property "Version".</summary>
			public static PropertyProjectionBuilder Version
			{
				get { return new PropertyProjectionBuilder( "Version" ); }
			}

			/// <summary> Returns a projection for the property "TempDir".</summary>
			public static PropertyProjectionBuilder TempDir
			{
				get { return new PropertyProjectionBuilder( "TempDir" ); }
			}

			/// <summary> Returns a projection for the property "TimezoneOffset".</summary>
			public static PropertyProjectionBuilder TimezoneOffset
			{
				get { return new PropertyProjectionBuilder( "TimezoneOffset" ); }
			}

			/// <summary> Returns a projection for the property "ExchangeInstalled".</summary>
			public static PropertyProjectionBuilder ExchangeInstalled
			{
				get { return new PropertyProjectionBuilder( "ExchangeInstalled" ); }
			}

			/// <summary> Returns a projection for the property "ExchangeMailboxCount".</summary>
			public static PropertyProjectionBuilder ExchangeMailboxCount
			{
				get { return new PropertyProjectionBuilder( "ExchangeMailboxCount" ); }
			}

			/// <summary> Returns a projection for the property "Suspended".</summary>
			public static PropertyProjectionBuilder Suspended
			{
				get { return new PropertyProjectionBuilder( "Suspended" ); }
			}

			/// <summary> Returns a projection for the property "ShowTooltip".</summary>
			public static PropertyProjectionBuilder ShowTooltip
			{
				get { return new PropertyProjectionBuilder( "ShowTooltip" ); }
			}

			/// <summary> Returns a projection for the property "TooltipNotes".</summary>
			public static PropertyProjectionBuilder TooltipNotes
			{
				get { return new PropertyProjectionBuilder( "TooltipNotes" ); }
			}

			/// <summary> Returns a projection for the property "AgentId".</summary>
			public static PropertyProjectionBuilder AgentId
			{
				get { return new PropertyProjectionBuilder( "AgentId" ); }
			}
		}

		#endregion

		#region Nested type: AgentStats

		[CLSCompliant( false )]
		public class AgentStats
		{
			/// <summary> Returns a projection for the property "ConnectionState".</summary>
			public static PropertyProjectionBuilder ConnectionState
			{
				get { return new PropertyProjectionBuilder( "ConnectionState" ); }
			}

			/// <summary> Returns a projection for the property "IsIdle".</summary>
			public static PropertyProjectionBuilder IsIdle
			{
				get { return new PropertyProjectionBuilder( "IsIdle" ); }
			}

			/// <summary> Returns a projection for the property "IdleTime".</summary>
			public static PropertyProjectionBuilder IdleTime
			{
				get { return new PropertyProjectionBuilder( "IdleTime" ); }
			}

			/// <summary> Returns a projection for the property "OfflineTime".</summary>
			public static PropertyProjectionBuilder OfflineTime
			{
				get { return new PropertyProjectionBuilder( "OfflineTime" ); }
			}

			/// <summary> Returns a projection for the property "AgentId".</summary>
			public static PropertyProjectionBuilder AgentId
			{
				get { return new PropertyProjectionBuilder( "AgentId" ); }
			}
		}

		#endregion

		#region Nested type: Application

		[CLSCompliant( false )]
		public class Application
		{
			/// <summary> Returns a projection for the property "AgentId".</summary>
			public static PropertyProjectionBuilder AgentId
			{
				get { return new PropertyProjectionBuilder( "AgentId" ); }
			}

			/// <summary> Returns a projection for the property "Version".</summary>
			public static PropertyProjectionBuilder Version
			{
				get { return new PropertyProjectionBuilder( "Version" ); }
			}

			/// <summary> Returns a projection for the property "Manufacturer".</summary>
			public static PropertyProjectionBuilder Manufacturer
			{
				get { return new PropertyProjectionBuilder( "Manufacturer" ); }
			}

			/// <summary> Returns a projection for the property "LastAudit".</summary>
			public static PropertyProjectionBuilder LastAudit
			{
				get { return new PropertyProjectionBuilder( "LastAudit" ); }
			}

			/// <summary> Returns a projection for the property "ProductType".</summary>
			public static PropertyProjectionBuilder ProductType
			{
				get { return new PropertyProjectionBuilder( "ProductType" ); }
			}

			/// <summary> Returns a projection for the property "ExecutableName".</summary>
			public static PropertyProjectionBuilder ExecutableName
			{
				get { return new PropertyProjectionBuilder( "dummy.ExecutableName" ); }
			}
		}

		#endregion

		#region Nested type: AuditLogEntry

		[CLSCompliant( false )]
		public class AuditLogEntry
		{
			/// <summary> Returns a projection for the property "Username".</summary>
			public static PropertyProjectionBuilder Username
			{
				get { return new PropertyProjectionBuilder( "Username" ); }
			}

			/// <summary> Returns a projection for the property "Timestamp".</summary>
			public static PropertyProjectionBuilder Timestamp
			{
				get { return new PropertyProjectionBuilder( "Timestamp" ); }
			}

			/// <summary> Returns a projection for the property "Message".</summary>
			public static PropertyProjectionBuilder Message
			{
				get { return new PropertyProjectionBuilder( "Message" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static NumericPropertyProjectionBuilder Id
			{
				get { return new NumericPropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: AVFeature

		[CLSCompliant( false )]
		public class AVFeature
		{
			/// <summary> Returns a projection for the property "InstallStatus".</summary>
			public static PropertyProjectionBuilder InstallStatus
			{
				get { return new PropertyProjectionBuilder( "InstallStatus" ); }
			}

			/// <summary> Returns a projection for the property "UpgradeStatus".</summary>
			public static PropertyProjectionBuilder UpgradeStatus
			{
				get { return new PropertyProjectionBuilder( "UpgradeStatus" ); }
			}

			/// <summary> Returns a projection for the property "TargetInstallStatus".</summary>
			public static PropertyProjectionBuilder TargetInstallStatus
			{
				get { return new PropertyProjectionBuilder( "TargetInstallStatus" ); }
			}

			/// <summary> Returns a projection for the property "AVClientVersion".</summary>
			public static PropertyProjectionBuilder AVClientVersion
			{
				get { return new PropertyProjectionBuilder( "AVClientVersion" ); }
			}

			/// <summary> Returns a projection for the property "APIVersion".</summary>
			public static PropertyProjectionBuilder APIVersion
			{
				get { return new PropertyProjectionBuilder( "APIVersion" ); }
			}

			/// <summary> Returns a projection for the property "PridavexAVVersion".</summary>
			public static PropertyProjectionBuilder PridavexAVVersion
			{
				get { return new PropertyProjectionBuilder( "PridavexAVVersion" ); }
			}

			/// <summary> Returns a projection for the property "LastScan".</summary>
			public static PropertyProjectionBuilder LastScan
			{
				get { return new PropertyProjectionBuilder( "LastScan" ); }
			}

			/// <summary> Returns a projection for the property "SignaturePublishTime".</summary>
			public static PropertyProjectionBuilder SignaturePublishTime
			{
				get { return new PropertyProjectionBuilder( "SignaturePublishTime" ); }
			}

			/// <summary> Returns a projection for the property "SignatureVersion".</summary>
			public static PropertyProjectionBuilder SignatureVersion
			{
				get { return new PropertyProjectionBuilder( "SignatureVersion" ); }
			}

			/// <summary> Returns a projection for the property "SignatureVersionNumber".</summary>
			public static PropertyProjectionBuilder SignatureVersionNumber
			{
				get { return new PropertyProjectionBuilder( "SignatureVersionNumber" ); }
			}

			/// <summary> Returns a projection for the property "LicenseNumber".</summary>
			public static PropertyProjectionBuilder LicenseNumber
			{
				get { return new PropertyProjectionBuilder( "LicenseNumber" ); }
			}

			/// <summary> Returns a projection for the property "LicenseExpirationDate".</summary>
			public static PropertyProjectionBuilder LicenseExpirationDate
			{
				get { return new PropertyProjectionBuilder( "LicenseExpirationDate" ); }
			}

			/// <summary> Returns a projection for the property "EnableFileMonitor".</summary>
			public static PropertyProjectionBuilder EnableFileMonitor
			{
				get { return new PropertyProjectionBuilder( "EnableFileMonitor" ); }
			}

			/// <summary> Returns a projection for the property "EnableMailMonitor".</summary>
			public static PropertyProjectionBuilder EnableMailMonitor
			{
				get { return new PropertyProjectionBuilder( "EnableMailMonitor" ); }
			}

			/// <summary> Returns a projection for the property "EnableLinkScanner".</summary>
			public static PropertyProjectionBuilder EnableLinkScanner
			{
				get { return new PropertyProjectionBuilder( "EnableLinkScanner" ); }
			}

			/// <summary> Returns a projection for the property "EnableWebShield".</summary>
			public static PropertyProjectionBuilder EnableWebShield
			{
				get { return new PropertyProjectionBuilder( "EnableWebShield" ); }
			}

			/// <summary> Returns a projection for the property "ProtectionStatus".</summary>
			public static PropertyProjectionBuilder ProtectionStatus
			{
				get { return new PropertyProjectionBuilder( "ProtectionStatus" ); }
			}

			/// <summary> Returns a projection for the property "FileMonitorStatus".</summary>
			public static PropertyProjectionBuilder FileMonitorStatus
			{
				get { return new PropertyProjectionBuilder( "FileMonitorStatus" ); }
			}

			/// <summary> Returns a projection for the property "MailMonitorStatus".</summary>
			public static PropertyProjectionBuilder MailMonitorStatus
			{
				get { return new PropertyProjectionBuilder( "MailMonitorStatus" ); }
			}

			/// <summary> Returns a projection for the property "LinkScannerStatus".</summary>
			public static PropertyProjectionBuilder LinkScannerStatus
			{
				get { return new PropertyProjectionBuilder( "LinkScannerStatus" ); }
			}

			/// <summary> Returns a projection for the property "WebShieldStatus".</summary>
			public static PropertyProjectionBuilder WebShieldStatus
			{
				get { return new PropertyProjectionBuilder( "WebShieldStatus" ); }
			}

			/// <summary> Returns a projection for the property "RebootNeeded".</summary>
			public static PropertyProjectionBuilder RebootNeeded
			{
				get { return new PropertyProjectionBuilder( "RebootNeeded" ); }
			}

			/// <summary> Returns a projection for the property "IsActivated".</summary>
			public static PropertyProjectionBuilder IsActivated
			{
				get { return new PropertyProjectionBuilder( "IsActivated" ); }
			}

			/// <summary> Returns a projection for the property "GeneratedInstallString".</summary>
			public static PropertyProjectionBuilder GeneratedInstallString
			{
				get { return new PropertyProjectionBuilder( "GeneratedInstallString" ); }
			}

			/// <summary> Returns a projection for the property "GeneratedInstallString_Exchange".</summary>
			public static PropertyProjectionBuilder GeneratedInstallString_Exchange
			{
				get { return new PropertyProjectionBuilder( "GeneratedInstallString_Exchange" ); }
			}

			/// <summary> Returns a projection for the property "ProfilePasswordEnabled".</summary>
			public static PropertyProjectionBuilder ProfilePasswordEnabled
			{
				get { return new PropertyProjectionBuilder( "ProfilePasswordEnabled" ); }
			}

			/// <summary> Returns a projection for the property "ProfilePassword".</summary>
			public static PropertyProjectionBuilder ProfilePassword
			{
				get { return new PropertyProjectionBuilder( "ProfilePassword" ); }
			}

			/// <summary> Returns a projection for the property "PromptUserBeforeInstall".</summary>
			public static PropertyProjectionBuilder PromptUserBeforeInstall
			{
				get { return new PropertyProjectionBuilder( "PromptUserBeforeInstall" ); }
			}

			/// <summary> Returns a projection for the property "LoadedProfileVersion".</summary>
			public static PropertyProjectionBuilder LoadedProfileVersion
			{
				get { return new PropertyProjectionBuilder( "LoadedProfileVersion" ); }
			}

			/// <summary> Returns a projection for the property "EnableLogCollection".</summary>
			public static PropertyProjectionBuilder EnableLogCollection
			{
				get { return new PropertyProjectionBuilder( "EnableLogCollection" ); }
			}

			/// <summary> Returns a projection for the property "MarkedForThreatProcessingTimestamp".</summary>
			public static PropertyProjectionBuilder MarkedForThreatProcessingTimestamp
			{
				get { return new PropertyProjectionBuilder( "MarkedForThreatProcessingTimestamp" ); }
			}

			/// <summary> Returns a projection for the property "InstalledOn".</summary>
			public static PropertyProjectionBuilder InstalledOn
			{
				get { return new PropertyProjectionBuilder( "InstalledOn" ); }
			}

			/// <summary> Returns a projection for the property "UpgradedOn".</summary>
			public static PropertyProjectionBuilder UpgradedOn
			{
				get { return new PropertyProjectionBuilder( "UpgradedOn" ); }
			}

			/// <summary> Returns a projection for the property "APIVersionNumber".</summary>
			public static PropertyProjectionBuilder APIVersionNumber
			{
				get { return new PropertyProjectionBuilder( "APIVersionNumber" ); }
			}

			/// <summary> Returns a projection for the property "AutoExtendLicense".</summary>
			public static PropertyProjectionBuilder AutoExtendLicense
			{
				get { return new PropertyProjectionBuilder( "AutoExtendLicense" ); }
			}

			/// <summary> Returns a projection for the property "UpdatesEnabled".</summary>
			public static PropertyProjectionBuilder UpdatesEnabled
			{
				get { return new PropertyProjectionBuilder( "UpdatesEnabled" ); }
			}

			/// <summary> Returns a projection for the property "NotifyEnabled".</summary>
			public static PropertyProjectionBuilder NotifyEnabled
			{
				get { return new PropertyProjectionBuilder( "NotifyEnabled" ); }
			}

			/// <summary> Returns a projection for the property "NotifyEmail".</summary>
			public static PropertyProjectionBuilder NotifyEmail
			{
				get { return new PropertyProjectionBuilder( "NotifyEmail" ); }
			}

			/// <summary> Returns a projection for the property "NotifyExpireDays".</summary>
			public static PropertyProjectionBuilder NotifyExpireDays
			{
				get { return new PropertyProjectionBuilder( "NotifyExpireDays" ); }
			}

			/// <summary> Returns a projection for the property "AgentId".</summary>
			public static PropertyProjectionBuilder AgentId
			{
				get { return new PropertyProjectionBuilder( "AgentId" ); }
			}

			#region Nested type: Exchange

			[CLSCompliant( false )]
			public class Exchange
			{
				/// <summary> Returns a projection for the property "Exchange.InstallStatus".</summary>
				public static PropertyProjectionBuilder InstallStatus
				{
					get { return new PropertyProjectionBuilder( "Exchange.InstallStatus" ); }
				}

				/// <summary> Returns a projection for the property "Exchange.TargetInstallStatus".</summary>
				public static PropertyProjectionBuilder TargetInstallStatus
				{
					get { return new PropertyProjectionBuilder( "Exchange.TargetInstallStatus" ); }
				}

				/// <summary> Returns a projection for the property "Exchange.Status".</summary>
				public static PropertyProjectionBuilder Status
				{
					get { return new PropertyProjectionBuilder( "Exchange.Status" ); }
				}

				/// <summary> Returns a projection for the property "Exchange.Version".</summary>
				public static PropertyProjectionBuilder Version
				{
					get { return new PropertyProjectionBuilder( "Exchange.Version" ); }
				}

				#region Nested type: InstallProgress

				[CLSCompliant( false )]
				public class InstallProgress
				{
					/// <summary> Returns a projection for the property "Exchange.InstallProgress.Status".</summary>
					public static PropertyProjectionBuilder Status
					{
						get { return new PropertyProjectionBuilder( "Exchange.InstallProgress.Status" ); }
					}

					/// <summary> Returns a projection for the property "Exchange.InstallProgress.Timestamp".</summary>
					public static PropertyProjectionBuilder Timestamp
					{
						get { return new PropertyProjectionBuilder( "Exchange.InstallProgress.Timestamp" ); }
					}
				}

				#endregion
			}

			#endregion

			#region Nested type: FullScan

			[CLSCompliant( false )]
			public class FullScan
			{
				/// <summary> Returns a projection for the property "FullScan.BeganAt".</summary>
				public static PropertyProjectionBuilder BeganAt
				{
					get { return new PropertyProjectionBuilder( "FullScan.BeganAt" ); }
				}

				/// <summary> Returns a projection for the property "FullScan.EndedAt".</summary>
				public static PropertyProjectionBuilder EndedAt
				{
					get { return new PropertyProjectionBuilder( "FullScan.EndedAt" ); }
				}

				/// <summary> Returns a projection for the property "FullScan.Status".</summary>
				public static PropertyProjectionBuilder Status
				{
					get { return new PropertyProjectionBuilder( "FullScan.Status" ); }
				}
			}

			#endregion

			#region Nested type: InstallProgress

			[CLSCompliant( false )]
			public class InstallProgress
			{
				/// <summary> Returns a projection for the property "InstallProgress.Status".</summary>
				public static PropertyProjectionBuilder Status
				{
					get { return new PropertyProjectionBuilder( "InstallProgress.Status" ); }
				}

				/// <summary> Returns a projection for the property "InstallProgress.Timestamp".</summary>
				public static PropertyProjectionBuilder Timestamp
				{
					get { return new PropertyProjectionBuilder( "InstallProgress.Timestamp" ); }
				}
			}

			#endregion

			#region Nested type: ConfigurationProgress

			[CLSCompliant( false )]
			public class ConfigurationProgress
			{
				/// <summary> Returns a projection for the property "ConfigurationProgress.Status".</summary>
				public static PropertyProjectionBuilder Status
				{
					get { return new PropertyProjectionBuilder( "ConfigurationProgress.Status" ); }
				}

				/// <summary> Returns a projection for the property "ConfigurationProgress.Timestamp".</summary>
				public static PropertyProjectionBuilder Timestamp
				{
					get { return new PropertyProjectionBuilder( "ConfigurationProgress.Timestamp" ); }
				}
			}

			#endregion

			#region Nested type: EnableDisableFileMonitorProgress

			[CLSCompliant( false )]
			public class EnableDisableFileMonitorProgress
			{
				/// <summary> Returns a projection for the property "EnableDisableFileMonitorProgress.Status".</summary>
				public static PropertyProjectionBuilder Status
				{
					get { return new PropertyProjectionBuilder( "EnableDisableFileMonitorProgress.Status" ); }
				}

				/// <summary> Returns a projection for the property "EnableDisableFileMonitorProgress.Timestamp".</summary>
				public static PropertyProjectionBuilder Timestamp
				{
					get { return new PropertyProjectionBuilder( "EnableDisableFileMonitorProgress.Timestamp" ); }
				}
			}

			#endregion

			#region Nested type: EnableDisableMailMonitorProgress

			[CLSCompliant( false )]
			public class EnableDisableMailMonitorProgress
			{
				/// <summary> Returns a projection for the property "EnableDisableMailMonitorProgress.Status".</summary>
				public static PropertyProjectionBuilder Status
				{
					get { return new PropertyProjectionBuilder( "EnableDisableMailMonitorProgress.Status" ); }
				}

				/// <summary> Returns a projection for the property "EnableDisableMailMonitorProgress.Timestamp".</summary>
				public static PropertyProjectionBuilder Timestamp
				{
					get { return new PropertyProjectionBuilder( "EnableDisableMailMonitorProgress.Timestamp" ); }
				}
			}

			#endregion

			#region Nested type: EnableDisableLinkScannerProgress

			[CLSCompliant( false )]
			public class EnableDisableLinkScannerProgress
			{
				/// <summary> Returns a projection for the property "EnableDisableLinkScannerProgress.Status".</summary>
				public static PropertyProjectionBuilder Status
				{
					get { return new PropertyProjectionBuilder( "EnableDisableLinkScannerProgress.Status" ); }
				}

				/// <summary> Returns a projection for the property "EnableDisableLinkScannerProgress.Timestamp".</summary>
				public static PropertyProjectionBuilder Timestamp
				{
					get { return new PropertyProjectionBuilder( "EnableDisableLinkScannerProgress.Timestamp" ); }
				}
			}

			#endregion

			#region Nested type: EnableDisableWebShieldProgress

			[CLSCompliant( false )]
			public class EnableDisableWebShieldProgress
			{
				/// <summary> Returns a projection for the property "EnableDisableWebShieldProgress.Status".</summary>
				public static PropertyProjectionBuilder Status
				{
					get { return new PropertyProjectionBuilder( "EnableDisableWebShieldProgress.Status" ); }
				}

				/// <summary> Returns a projection for the property "EnableDisableWebShieldProgress.Timestamp".</summary>
				public static PropertyProjectionBuilder Timestamp
				{
					get { return new PropertyProjectionBuilder( "EnableDisableWebShieldProgress.Timestamp" ); }
				}
			}

			#endregion

			#region Nested type: VaultSyncProgress

			[CLSCompliant( false )]
			public class VaultSyncProgress
			{
				/// <summary> Returns a projection for the property "VaultSyncProgress.Status".</summary>
				public static PropertyProjectionBuilder Status
				{
					get { return new PropertyProjectionBuilder( "VaultSyncProgress.Status" ); }
				}

				/// <summary> Returns a projection for the property "VaultSyncProgress.Timestamp".</summary>
				public static PropertyProjectionBuilder Timestamp
				{
					get { return new PropertyProjectionBuilder( "VaultSyncProgress.Timestamp" ); }
				}
			}

			#endregion

			#region Nested type: EmptyVaultProgress

			[CLSCompliant( false )]
			public class EmptyVaultProgress
			{
				/// <summary> Returns a projection for the property "EmptyVaultProgress.Status".</summary>
				public static PropertyProjectionBuilder Status
				{
					get { return new PropertyProjectionBuilder( "EmptyVaultProgress.Status" ); }
				}

				/// <summary> Returns a projection for the property "EmptyVaultProgress.Timestamp".</summary>
				public static PropertyProjectionBuilder Timestamp
				{
					get { return new PropertyProjectionBuilder( "EmptyVaultProgress.Timestamp" ); }
				}
			}

			#endregion

			#region Nested type: LogSettings

			[CLSCompliant( false )]
			public class LogSettings
			{
				/// <summary> Returns a projection for the property "LogSettings.LogExpirationDays".</summary>
				public static PropertyProjectionBuilder LogExpirationDays
				{
					get { return new PropertyProjectionBuilder( "LogSettings.LogExpirationDays" ); }
				}
			}

			#endregion

			#region Nested type: Updater

			[CLSCompliant( false )]
			public class Updater
			{
				/// <summary> Returns a projection for the property "Updater.RequestUpdateAt".</summary>
				public static PropertyProjectionBuilder RequestUpdateAt
				{
					get { return new PropertyProjectionBuilder( "Updater.RequestUpdateAt" ); }
				}

				/// <summary> Returns a projection for the property "Updater.LastUpdateTime".</summary>
				public static PropertyProjectionBuilder LastUpdateTime
				{
					get { return new PropertyProjectionBuilder( "Updater.LastUpdateTime" ); }
				}

				/// <summary> Returns a projection for the property "Updater.UpdateSource".</summary>
				public static PropertyProjectionBuilder UpdateSource
				{
					get { return new PropertyProjectionBuilder( "Updater.UpdateSource" ); }
				}

				/// <summary> Returns a projection for the property "Updater.LastUpdateAttemptSource".</summary>
				public static PropertyProjectionBuilder LastUpdateAttemptSource
				{
					get { return new PropertyProjectionBuilder( "Updater.LastUpdateAttemptSource" ); }
				}

				#region Nested type: UpdateProgress

				[CLSCompliant( false )]
				public class UpdateProgress
				{
					/// <summary> Returns a projection for the property "Updater.UpdateProgress.Status".</summary>
					public static PropertyProjectionBuilder Status
					{
						get { return new PropertyProjectionBuilder( "Updater.UpdateProgress.Status" ); }
					}

					/// <summary> Returns a projection for the property "Updater.UpdateProgress.Timestamp".</summary>
					public static PropertyProjectionBuilder Timestamp
					{
						get { return new PropertyProjectionBuilder( "Updater.UpdateProgress.Timestamp" ); }
					}
				}

				#endregion
			}

			#endregion

			#region Nested type: Installer

			[CLSCompliant( false )]
			public class Installer
			{
				/// <summary> Returns a projection for the property "Installer.FailureReason".</summary>
				public static PropertyProjectionBuilder FailureReason
				{
					get { return new PropertyProjectionBuilder( "Installer.FailureReason" ); }
				}
			}

			#endregion

			#region Nested type: InstallOptions

			[CLSCompliant( false )]
			public class InstallOptions
			{
				/// <summary> Returns a projection for the property "InstallOptions.UseUserName".</summary>
				public static PropertyProjectionBuilder UseUserName
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.UseUserName" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.UserName".</summary>
				public static PropertyProjectionBuilder UserName
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.UserName" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.UseCompanyName".</summary>
				public static PropertyProjectionBuilder UseCompanyName
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.UseCompanyName" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.CompanyName".</summary>
				public static PropertyProjectionBuilder CompanyName
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.CompanyName" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.UseTargetDirectory".</summary>
				public static PropertyProjectionBuilder UseTargetDirectory
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.UseTargetDirectory" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.TargetDirectory".</summary>
				public static PropertyProjectionBuilder TargetDirectory
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.TargetDirectory" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.KillRunningApps".</summary>
				public static PropertyProjectionBuilder KillRunningApps
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.KillRunningApps" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.Reboot".</summary>
				public static PropertyProjectionBuilder Reboot
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.Reboot" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.Toolbar".</summary>
				public static PropertyProjectionBuilder Toolbar
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.Toolbar" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.OfficeComponent".</summary>
				public static PropertyProjectionBuilder OfficeComponent
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.OfficeComponent" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.EmailScanner".</summary>
				public static PropertyProjectionBuilder EmailScanner
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.EmailScanner" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.Firewall".</summary>
				public static PropertyProjectionBuilder Firewall
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.Firewall" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.Antispam".</summary>
				public static PropertyProjectionBuilder Antispam
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.Antispam" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.LinkScanner".</summary>
				public static PropertyProjectionBuilder LinkScanner
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.LinkScanner" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.SurfShield".</summary>
				public static PropertyProjectionBuilder SurfShield
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.SurfShield" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.WebShield".</summary>
				public static PropertyProjectionBuilder WebShield
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.WebShield" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.SearchShield".</summary>
				public static PropertyProjectionBuilder SearchShield
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.SearchShield" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.ShellExtension".</summary>
				public static PropertyProjectionBuilder ShellExtension
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.ShellExtension" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.RunScriptBeforeInstall".</summary>
				public static PropertyProjectionBuilder RunScriptBeforeInstall
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.RunScriptBeforeInstall" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.RunScriptAfterInstall".</summary>
				public static PropertyProjectionBuilder RunScriptAfterInstall
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.RunScriptAfterInstall" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.PreInstallScriptId".</summary>
				public static PropertyProjectionBuilder PreInstallScriptId
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.PreInstallScriptId" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.PostInstallScriptId".</summary>
				public static PropertyProjectionBuilder PostInstallScriptId
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.PostInstallScriptId" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.HideAVGInterface".</summary>
				public static PropertyProjectionBuilder HideAVGInterface
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.HideAVGInterface" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.IDProtection".</summary>
				public static PropertyProjectionBuilder IDProtection
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.IDProtection" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.ExchangeComponent".</summary>
				public static PropertyProjectionBuilder ExchangeComponent
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.ExchangeComponent" ); }
				}
			}

			#endregion
		}

		#endregion

		#region Nested type: AVClientEvent

		[CLSCompliant( false )]
		public class AVClientEvent
		{
			/// <summary> Returns a projection for the property "TimeUTC".</summary>
			public static PropertyProjectionBuilder TimeUTC
			{
				get { return new PropertyProjectionBuilder( "TimeUTC" ); }
			}

			/// <summary> Returns a projection for the property "Code".</summary>
			public static PropertyProjectionBuilder Code
			{
				get { return new PropertyProjectionBuilder( "Code" ); }
			}

			/// <summary> Returns a projection for the property "CodeText".</summary>
			public static PropertyProjectionBuilder CodeText
			{
				get { return new PropertyProjectionBuilder( "CodeText" ); }
			}

			/// <summary> Returns a projection for the property "Message1".</summary>
			public static PropertyProjectionBuilder Message1
			{
				get { return new PropertyProjectionBuilder( "Message1" ); }
			}

			/// <summary> Returns a projection for the property "Message2".</summary>
			public static PropertyProjectionBuilder Message2
			{
				get { return new PropertyProjectionBuilder( "Message2" ); }
			}

			/// <summary> Returns a projection for the property "Message3".</summary>
			public static PropertyProjectionBuilder Message3
			{
				get { return new PropertyProjectionBuilder( "Message3" ); }
			}

			/// <summary> Returns a projection for the property "Message4".</summary>
			public static PropertyProjectionBuilder Message4
			{
				get { return new PropertyProjectionBuilder( "Message4" ); }
			}

			/// <summary> Returns a projection for the property "Processed".</summary>
			public static PropertyProjectionBuilder Processed
			{
				get { return new PropertyProjectionBuilder( "Processed" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: AVLogSettings

		[CLSCompliant( false )]
		public class AVLogSettings
		{
			/// <summary> Returns a projection for the property "EnableLogProcessing".</summary>
			public static PropertyProjectionBuilder EnableLogProcessing
			{
				get { return new PropertyProjectionBuilder( "EnableLogProcessing" ); }
			}

			/// <summary> Returns a projection for the property "FailureAudit".</summary>
			public static PropertyProjectionBuilder FailureAudit
			{
				get { return new PropertyProjectionBuilder( "FailureAudit" ); }
			}

			/// <summary> Returns a projection for the property "Info".</summary>
			public static PropertyProjectionBuilder Info
			{
				get { return new PropertyProjectionBuilder( "Info" ); }
			}

			/// <summary> Returns a projection for the property "MonitorLogExpirationDays".</summary>
			public static PropertyProjectionBuilder MonitorLogExpirationDays
			{
				get { return new PropertyProjectionBuilder( "MonitorLogExpirationDays" ); }
			}

			/// <summary> Returns a projection for the property "ScanLogExpirationDays".</summary>
			public static PropertyProjectionBuilder ScanLogExpirationDays
			{
				get { return new PropertyProjectionBuilder( "LogExpirationDays" ); }
			}

			/// <summary> Returns a projection for the property "SuccessAudit".</summary>
			public static PropertyProjectionBuilder SuccessAudit
			{
				get { return new PropertyProjectionBuilder( "SuccessAudit" ); }
			}

			/// <summary> Returns a projection for the property "ThreatLogExpirationDays".</summary>
			public static PropertyProjectionBuilder ThreatLogExpirationDays
			{
				get { return new PropertyProjectionBuilder( "ThreatLogExpirationDays" ); }
			}

			/// <summary> Returns a projection for the property "Warning".</summary>
			public static PropertyProjectionBuilder Warning
			{
				get { return new PropertyProjectionBuilder( "Warning" ); }
			}

			/// <summary> Returns a projection for the property "AgentId".</summary>
			public static PropertyProjectionBuilder AgentId
			{
				get { return new PropertyProjectionBuilder( "AgentId" ); }
			}
		}

		#endregion

		#region Nested type: AVManager

		[CLSCompliant( false )]
		public class AVManager
		{
			/// <summary> Returns a projection for the property "Name".</summary>
			public static PropertyProjectionBuilder Name
			{
				get { return new PropertyProjectionBuilder( "Name" ); }
			}

			/// <summary> Returns a projection for the property "AVClientVersion".</summary>
			public static PropertyProjectionBuilder AVClientVersion
			{
				get { return new PropertyProjectionBuilder( "AVClientVersion" ); }
			}

			/// <summary> Returns a projection for the property "APIVersion".</summary>
			public static PropertyProjectionBuilder APIVersion
			{
				get { return new PropertyProjectionBuilder( "APIVersion" ); }
			}

			/// <summary> Returns a projection for the property "PridavexAVVersion".</summary>
			public static PropertyProjectionBuilder PridavexAVVersion
			{
				get { return new PropertyProjectionBuilder( "PridavexAVVersion" ); }
			}

			/// <summary> Returns a projection for the property "LastUpdateTime".</summary>
			public static PropertyProjectionBuilder LastUpdateTime
			{
				get { return new PropertyProjectionBuilder( "LastUpdateTime" ); }
			}

			/// <summary> Returns a projection for the property "SignatureVersion".</summary>
			public static PropertyProjectionBuilder SignatureVersion
			{
				get { return new PropertyProjectionBuilder( "SignatureVersion" ); }
			}

			/// <summary> Returns a projection for the property "SignaturePublishTime".</summary>
			public static PropertyProjectionBuilder SignaturePublishTime
			{
				get { return new PropertyProjectionBuilder( "SignaturePublishTime" ); }
			}

			/// <summary> Returns a projection for the property "SignatureHash".</summary>
			public static PropertyProjectionBuilder SignatureHash
			{
				get { return new PropertyProjectionBuilder( "SignatureHash" ); }
			}

			/// <summary> Returns a projection for the property "UpdatesPerHour".</summary>
			public static PropertyProjectionBuilder UpdatesPerHour
			{
				get { return new PropertyProjectionBuilder( "UpdatesPerHour" ); }
			}

			/// <summary> Returns a projection for the property "ExchangeLicSynchTime".</summary>
			public static PropertyProjectionBuilder ExchangeLicSynchTime
			{
				get { return new PropertyProjectionBuilder( "ExchangeLicSynchTime" ); }
			}

			/// <summary> Returns a projection for the property "LicenseNumber".</summary>
			public static PropertyProjectionBuilder LicenseNumber
			{
				get { return new PropertyProjectionBuilder( "LicenseNumber" ); }
			}

			/// <summary> Returns a projection for the property "LicenseExpirationDate".</summary>
			public static PropertyProjectionBuilder LicenseExpirationDate
			{
				get { return new PropertyProjectionBuilder( "LicenseExpirationDate" ); }
			}

			/// <summary> Returns a projection for the property "LicenseUsedCount".</summary>
			public static PropertyProjectionBuilder LicenseUsedCount
			{
				get { return new PropertyProjectionBuilder( "LicenseUsedCount" ); }
			}

			/// <summary> Returns a projection for the property "LicenseSyncTime".</summary>
			public static PropertyProjectionBuilder LicenseSyncTime
			{
				get { return new PropertyProjectionBuilder( "LicenseSyncTime" ); }
			}

			/// <summary> Returns a projection for the property "MailboxDaysUsed".</summary>
			public static PropertyProjectionBuilder MailboxDaysUsed
			{
				get { return new PropertyProjectionBuilder( "MailboxDaysUsed" ); }
			}

			/// <summary> Returns a projection for the property "MailboxesProtected".</summary>
			public static PropertyProjectionBuilder MailboxesProtected
			{
				get { return new PropertyProjectionBuilder( "MailboxesProtected" ); }
			}

			/// <summary> Returns a projection for the property "ProcessBatchLastCompletedAt".</summary>
			public static PropertyProjectionBuilder ProcessBatchLastCompletedAt
			{
				get { return new PropertyProjectionBuilder( "ProcessBatchLastCompletedAt" ); }
			}

			/// <summary> Returns a projection for the property "CheckForUpdatesLastCompletedAt".</summary>
			public static PropertyProjectionBuilder CheckForUpdatesLastCompletedAt
			{
				get { return new PropertyProjectionBuilder( "CheckForUpdatesLastCompletedAt" ); }
			}

			/// <summary> Returns a projection for the property "LatestMajorClientVersion".</summary>
			public static PropertyProjectionBuilder LatestMajorClientVersion
			{
				get { return new PropertyProjectionBuilder( "LatestMajorClientVersion" ); }
			}

			/// <summary> Returns a projection for the property "ClientEventBatchSize".</summary>
			public static PropertyProjectionBuilder ClientEventBatchSize
			{
				get { return new PropertyProjectionBuilder( "ClientEventBatchSize" ); }
			}

			/// <summary> Returns a projection for the property "LicenseType".</summary>
			public static PropertyProjectionBuilder LicenseType
			{
				get { return new PropertyProjectionBuilder( "LicenseType" ); }
			}

			/// <summary> Returns a projection for the property "AVGInstallerVersion".</summary>
			public static PropertyProjectionBuilder AVGInstallerVersion
			{
				get { return new PropertyProjectionBuilder( "AVGInstallerVersion" ); }
			}

			/// <summary> Returns a projection for the property "AVGX64InstallerVersion".</summary>
			public static PropertyProjectionBuilder AVGX64InstallerVersion
			{
				get { return new PropertyProjectionBuilder( "AVGX64InstallerVersion" ); }
			}

			/// <summary> Returns a projection for the property "DownloadingAVGInstallerVersion".</summary>
			public static PropertyProjectionBuilder DownloadingAVGInstallerVersion
			{
				get { return new PropertyProjectionBuilder( "DownloadingAVGInstallerVersion" ); }
			}

			/// <summary> Returns a projection for the property "DownloadingAVGX64InstallerVersion".</summary>
			public static PropertyProjectionBuilder DownloadingAVGX64InstallerVersion
			{
				get { return new PropertyProjectionBuilder( "DownloadingAVGX64InstallerVersion" ); }
			}

			/// <summary> Returns a projection for the property "InstallerDownloadStatus".</summary>
			public static PropertyProjectionBuilder InstallerDownloadStatus
			{
				get { return new PropertyProjectionBuilder( "InstallerDownloadStatus" ); }
			}

			/// <summary> Returns a projection for the property "InstallerDownloadTimeStamp".</summary>
			public static PropertyProjectionBuilder InstallerDownloadTimeStamp
			{
				get { return new PropertyProjectionBuilder( "InstallerDownloadTimeStamp" ); }
			}

			/// <summary> Returns a projection for the property "InstallerX64DownloadStatus".</summary>
			public static PropertyProjectionBuilder InstallerX64DownloadStatus
			{
				get { return new PropertyProjectionBuilder( "InstallerX64DownloadStatus" ); }
			}

			/// <summary> Returns a projection for the property "InstallerX64DownloadTimeStamp".</summary>
			public static PropertyProjectionBuilder InstallerX64DownloadTimeStamp
			{
				get { return new PropertyProjectionBuilder( "InstallerX64DownloadTimeStamp" ); }
			}

			/// <summary> Returns a projection for the property "ExchangeInstallerDownloadStatus".</summary>
			public static PropertyProjectionBuilder ExchangeInstallerDownloadStatus
			{
				get { return new PropertyProjectionBuilder( "ExchangeInstallerDownloadStatus" ); }
			}

			/// <summary> Returns a projection for the property "ExchangeInstallerDownloadTimeStamp".</summary>
			public static PropertyProjectionBuilder ExchangeInstallerDownloadTimeStamp
			{
				get { return new PropertyProjectionBuilder( "ExchangeInstallerDownloadTimeStamp" ); }
			}

			/// <summary> Returns a projection for the property "ExchangeX64InstallerDownloadStatus".</summary>
			public static PropertyProjectionBuilder ExchangeX64InstallerDownloadStatus
			{
				get { return new PropertyProjectionBuilder( "ExchangeX64InstallerDownloadStatus" ); }
			}

			/// <summary> Returns a projection for the property "ExchangeX64InstallerDownloadTimeStamp".</summary>
			public static PropertyProjectionBuilder ExchangeX64InstallerDownloadTimeStamp
			{
				get { return new PropertyProjectionBuilder( "ExchangeX64InstallerDownloadTimeStamp" ); }
			}

			/// <summary> Returns a projection for the property "APIVersionNumber".</summary>
			public static PropertyProjectionBuilder APIVersionNumber
			{
				get { return new PropertyProjectionBuilder( "APIVersionNumber" ); }
			}

			/// <summary> Returns a projection for the property "CheckForConflictApps".</summary>
			public static PropertyProjectionBuilder CheckForConflictApps
			{
				get { return new PropertyProjectionBuilder( "CheckForConflictApps" ); }
			}

			/// <summary> Returns a projection for the property "CheckForNewInstaller".</summary>
			public static PropertyProjectionBuilder CheckForNewInstaller
			{
				get { return new PropertyProjectionBuilder( "CheckForNewInstaller" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}

			#region Nested type: UserPromptSettings

			[CLSCompliant( false )]
			public class UserPromptSettings
			{
				/// <summary> Returns a projection for the property "UserPromptSettings.Enable".</summary>
				public static PropertyProjectionBuilder Enable
				{
					get { return new PropertyProjectionBuilder( "UserPromptSettings.Enable" ); }
				}

				/// <summary> Returns a projection for the property "UserPromptSettings.RetryInterval".</summary>
				public static PropertyProjectionBuilder RetryInterval
				{
					get { return new PropertyProjectionBuilder( "UserPromptSettings.RetryInterval" ); }
				}

				/// <summary> Returns a projection for the property "UserPromptSettings.Question".</summary>
				public static PropertyProjectionBuilder Question
				{
					get { return new PropertyProjectionBuilder( "UserPromptSettings.Question" ); }
				}

				/// <summary> Returns a projection for the property "UserPromptSettings.YesMessage".</summary>
				public static PropertyProjectionBuilder YesMessage
				{
					get { return new PropertyProjectionBuilder( "UserPromptSettings.YesMessage" ); }
				}

				/// <summary> Returns a projection for the property "UserPromptSettings.NoMessage".</summary>
				public static PropertyProjectionBuilder NoMessage
				{
					get { return new PropertyProjectionBuilder( "UserPromptSettings.NoMessage" ); }
				}
			}

			#endregion

			#region Nested type: InstallOptions

			[CLSCompliant( false )]
			public class InstallOptions
			{
				/// <summary> Returns a projection for the property "InstallOptions.GeneratedInstallString".</summary>
				public static PropertyProjectionBuilder GeneratedInstallString
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.GeneratedInstallString" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.UseUserName".</summary>
				public static PropertyProjectionBuilder UseUserName
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.UseUserName" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.UserName".</summary>
				public static PropertyProjectionBuilder UserName
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.UserName" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.UseCompanyName".</summary>
				public static PropertyProjectionBuilder UseCompanyName
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.UseCompanyName" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.CompanyName".</summary>
				public static PropertyProjectionBuilder CompanyName
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.CompanyName" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.UseTargetDirectory".</summary>
				public static PropertyProjectionBuilder UseTargetDirectory
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.UseTargetDirectory" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.TargetDirectory".</summary>
				public static PropertyProjectionBuilder TargetDirectory
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.TargetDirectory" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.KillRunningApps".</summary>
				public static PropertyProjectionBuilder KillRunningApps
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.KillRunningApps" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.Reboot".</summary>
				public static PropertyProjectionBuilder Reboot
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.Reboot" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.Toolbar".</summary>
				public static PropertyProjectionBuilder Toolbar
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.Toolbar" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.OfficeComponent".</summary>
				public static PropertyProjectionBuilder OfficeComponent
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.OfficeComponent" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.EmailScanner".</summary>
				public static PropertyProjectionBuilder EmailScanner
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.EmailScanner" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.Firewall".</summary>
				public static PropertyProjectionBuilder Firewall
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.Firewall" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.Antispam".</summary>
				public static PropertyProjectionBuilder Antispam
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.Antispam" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.LinkScanner".</summary>
				public static PropertyProjectionBuilder LinkScanner
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.LinkScanner" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.SurfShield".</summary>
				public static PropertyProjectionBuilder SurfShield
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.SurfShield" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.WebShield".</summary>
				public static PropertyProjectionBuilder WebShield
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.WebShield" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.SearchShield".</summary>
				public static PropertyProjectionBuilder SearchShield
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.SearchShield" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.ShellExtension".</summary>
				public static PropertyProjectionBuilder ShellExtension
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.ShellExtension" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.RunScriptBeforeInstall".</summary>
				public static PropertyProjectionBuilder RunScriptBeforeInstall
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.RunScriptBeforeInstall" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.RunScriptAfterInstall".</summary>
				public static PropertyProjectionBuilder RunScriptAfterInstall
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.RunScriptAfterInstall" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.PreInstallScriptId".</summary>
				public static PropertyProjectionBuilder PreInstallScriptId
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.PreInstallScriptId" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.PostInstallScriptId".</summary>
				public static PropertyProjectionBuilder PostInstallScriptId
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.PostInstallScriptId" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.HideAVGInterface".</summary>
				public static PropertyProjectionBuilder HideAVGInterface
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.HideAVGInterface" ); }
				}
			}

			#endregion
		}

		#endregion

		#region Nested type: AVProfile

		[CLSCompliant( false )]
		public class AVProfile
		{
			/// <summary> Returns a projection for the property "Version".</summary>
			public static PropertyProjectionBuilder Version
			{
				get { return new PropertyProjectionBuilder( "Version" ); }
			}

			/// <summary> Returns a projection for the property "Name".</summary>
			public static PropertyProjectionBuilder Name
			{
				get { return new PropertyProjectionBuilder( "Name" ); }
			}

			/// <summary> Returns a projection for the property "Deleted".</summary>
			public static PropertyProjectionBuilder Deleted
			{
				get { return new PropertyProjectionBuilder( "Deleted" ); }
			}

			/// <summary> Returns a projection for the property "Locked".</summary>
			public static PropertyProjectionBuilder Locked
			{
				get { return new PropertyProjectionBuilder( "Locked" ); }
			}

			/// <summary> Returns a projection for the property "EnableUserResidentShieldControl".</summary>
			public static PropertyProjectionBuilder EnableUserResidentShieldControl
			{
				get { return new PropertyProjectionBuilder( "EnableUserResidentShieldControl" ); }
			}

			/// <summary> Returns a projection for the property "UpdateSource".</summary>
			public static PropertyProjectionBuilder UpdateSource
			{
				get { return new PropertyProjectionBuilder( "UpdateSource" ); }
			}

			/// <summary> Returns a projection for the property "SilentDeleteCookies".</summary>
			public static PropertyProjectionBuilder SilentDeleteCookies
			{
				get { return new PropertyProjectionBuilder( "SilentDeleteCookies" ); }
			}

			/// <summary> Returns a projection for the property "TELSAVIAVersion".</summary>
			public static PropertyProjectionBuilder TELSAVIAVersion
			{
				get { return new PropertyProjectionBuilder( "TELSAVIAVersion" ); }
			}

			/// <summary> Returns a projection for the property "GUIPassword".</summary>
			public static PropertyProjectionBuilder GUIPassword
			{
				get { return new PropertyProjectionBuilder( "GUIPassword" ); }
			}

			/// <summary> Returns a projection for the property "EnableGUIPassword".</summary>
			public static PropertyProjectionBuilder EnableGUIPassword
			{
				get { return new PropertyProjectionBuilder( "EnableGUIPassword" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}

			#region Nested type: QuarantineSettings

			[CLSCompliant( false )]
			public class QuarantineSettings
			{
				/// <summary> Returns a projection for the property "QuarantineSettings.MaxSizePercentageOfDisk".</summary>
				public static PropertyProjectionBuilder MaxSizePercentageOfDisk
				{
					get { return new PropertyProjectionBuilder( "QuarantineSettings.MaxSizePercentageOfDisk" ); }
				}

				/// <summary> Returns a projection for the property "QuarantineSettings.MinimumMBPreserveOnDisk".</summary>
				public static PropertyProjectionBuilder MinimumMBPreserveOnDisk
				{
					get { return new PropertyProjectionBuilder( "QuarantineSettings.MinimumMBPreserveOnDisk" ); }
				}

				/// <summary> Returns a projection for the property "QuarantineSettings.EnableAutoFileDeletion".</summary>
				public static PropertyProjectionBuilder EnableAutoFileDeletion
				{
					get { return new PropertyProjectionBuilder( "QuarantineSettings.EnableAutoFileDeletion" ); }
				}

				/// <summary> Returns a projection for the property "QuarantineSettings.DaysBeforeDeletion".</summary>
				public static PropertyProjectionBuilder DaysBeforeDeletion
				{
					get { return new PropertyProjectionBuilder( "QuarantineSettings.DaysBeforeDeletion" ); }
				}

				/// <summary> Returns a projection for the property "QuarantineSettings.MaxNumberOfFiles".</summary>
				public static PropertyProjectionBuilder MaxNumberOfFiles
				{
					get { return new PropertyProjectionBuilder( "QuarantineSettings.MaxNumberOfFiles" ); }
				}

				/// <summary> Returns a projection for the property "QuarantineSettings.EnableMaxSizeLimit".</summary>
				public static PropertyProjectionBuilder EnableMaxSizeLimit
				{
					get { return new PropertyProjectionBuilder( "QuarantineSettings.EnableMaxSizeLimit" ); }
				}
			}

			#endregion

			#region Nested type: ExchangeSettings

			[CLSCompliant( false )]
			public class ExchangeSettings
			{
				/// <summary> Returns a projection for the property "ExchangeSettings.BackgroundScanning".</summary>
				public static PropertyProjectionBuilder BackgroundScanning
				{
					get { return new PropertyProjectionBuilder( "ExchangeSettings.BackgroundScanning" ); }
				}

				/// <summary> Returns a projection for the property "ExchangeSettings.ProactiveScanning".</summary>
				public static PropertyProjectionBuilder ProactiveScanning
				{
					get { return new PropertyProjectionBuilder( "ExchangeSettings.ProactiveScanning" ); }
				}

				/// <summary> Returns a projection for the property "ExchangeSettings.ScanRTF".</summary>
				public static PropertyProjectionBuilder ScanRTF
				{
					get { return new PropertyProjectionBuilder( "ExchangeSettings.ScanRTF" ); }
				}

				/// <summary> Returns a projection for the property "ExchangeSettings.Enable".</summary>
				public static PropertyProjectionBuilder Enable
				{
					get { return new PropertyProjectionBuilder( "ExchangeSettings.Enable" ); }
				}

				/// <summary> Returns a projection for the property "ExchangeSettings.ScanTimeout".</summary>
				public static PropertyProjectionBuilder ScanTimeout
				{
					get { return new PropertyProjectionBuilder( "ExchangeSettings.ScanTimeout" ); }
				}

				/// <summary> Returns a projection for the property "ExchangeSettings.ScanningThreads".</summary>
				public static PropertyProjectionBuilder ScanningThreads
				{
					get { return new PropertyProjectionBuilder( "ExchangeSettings.ScanningThreads" ); }
				}

				/// <summary> Returns a projection for the property "ExchangeSettings.DeleteInfectedMessages".</summary>
				public static PropertyProjectionBuilder DeleteInfectedMessages
				{
					get { return new PropertyProjectionBuilder( "ExchangeSettings.DeleteInfectedMessages" ); }
				}

				/// <summary> Returns a projection for the property "ExchangeSettings.CertificationText".</summary>
				public static PropertyProjectionBuilder CertificationText
				{
					get { return new PropertyProjectionBuilder( "ExchangeSettings.CertificationText" ); }
				}

				/// <summary> Returns a projection for the property "ExchangeSettings.EnableCertificationText".</summary>
				public static PropertyProjectionBuilder EnableCertificationText
				{
					get { return new PropertyProjectionBuilder( "ExchangeSettings.EnableCertificationText" ); }
				}
			}

			#endregion

			#region Nested type: NotificationSettings

			[CLSCompliant( false )]
			public class NotificationSettings
			{
				/// <summary> Returns a projection for the property "NotificationSettings.Enable".</summary>
				public static PropertyProjectionBuilder Enable
				{
					get { return new PropertyProjectionBuilder( "NotificationSettings.Enable" ); }
				}

				/// <summary> Returns a projection for the property "NotificationSettings.Update".</summary>
				public static PropertyProjectionBuilder Update
				{
					get { return new PropertyProjectionBuilder( "NotificationSettings.Update" ); }
				}

				/// <summary> Returns a projection for the property "NotificationSettings.Scanning".</summary>
				public static PropertyProjectionBuilder Scanning
				{
					get { return new PropertyProjectionBuilder( "NotificationSettings.Scanning" ); }
				}

				/// <summary> Returns a projection for the property "NotificationSettings.ResidentShield".</summary>
				public static PropertyProjectionBuilder ResidentShield
				{
					get { return new PropertyProjectionBuilder( "NotificationSettings.ResidentShield" ); }
				}

				/// <summary> Returns a projection for the property "NotificationSettings.ComponentStateChanges".</summary>
				public static PropertyProjectionBuilder ComponentStateChanges
				{
					get { return new PropertyProjectionBuilder( "NotificationSettings.ComponentStateChanges" ); }
				}

				/// <summary> Returns a projection for the property "NotificationSettings.Firewall".</summary>
				public static PropertyProjectionBuilder Firewall
				{
					get { return new PropertyProjectionBuilder( "NotificationSettings.Firewall" ); }
				}

				/// <summary> Returns a projection for the property "NotificationSettings.EmailScanner".</summary>
				public static PropertyProjectionBuilder EmailScanner
				{
					get { return new PropertyProjectionBuilder( "NotificationSettings.EmailScanner" ); }
				}
			}

			#endregion
		}

		#endregion

		#region Nested type: AVFileMonitorSettings

		[CLSCompliant( false )]
		public class AVFileMonitorSettings
		{
			/// <summary> Returns a projection for the property "IncludeFloppyDrives".</summary>
			public static PropertyProjectionBuilder IncludeFloppyDrives
			{
				get { return new PropertyProjectionBuilder( "IncludeFloppyDrives" ); }
			}

			/// <summary> Returns a projection for the property "UseHeuristicAnalysis".</summary>
			public static PropertyProjectionBuilder UseHeuristicAnalysis
			{
				get { return new PropertyProjectionBuilder( "UseHeuristicAnalysis" ); }
			}

			/// <summary> Returns a projection for the property "AutoHeal".</summary>
			public static PropertyProjectionBuilder AutoHeal
			{
				get { return new PropertyProjectionBuilder( "AutoHeal" ); }
			}

			/// <summary> Returns a projection for the property "Enable".</summary>
			public static PropertyProjectionBuilder Enable
			{
				get { return new PropertyProjectionBuilder( "Enable" ); }
			}

			/// <summary> Returns a projection for the property "IncludeFilesWithNoExtension".</summary>
			public static PropertyProjectionBuilder IncludeFilesWithNoExtension
			{
				get { return new PropertyProjectionBuilder( "IncludeFilesWithNoExtension" ); }
			}

			/// <summary> Returns a projection for the property "ScanOnClose".</summary>
			public static PropertyProjectionBuilder ScanOnClose
			{
				get { return new PropertyProjectionBuilder( "ScanOnClose" ); }
			}

			/// <summary> Returns a projection for the property "IncludePotentiallyUnwantedPrograms".</summary>
			public static PropertyProjectionBuilder IncludePotentiallyUnwantedPrograms
			{
				get { return new PropertyProjectionBuilder( "IncludePotentiallyUnwantedPrograms" ); }
			}

			/// <summary> Returns a projection for the property "IncludeCookies".</summary>
			public static PropertyProjectionBuilder IncludeCookies
			{
				get { return new PropertyProjectionBuilder( "IncludeCookies" ); }
			}

			/// <summary> Returns a projection for the property "ScanInfectableFilesOnly".</summary>
			public static PropertyProjectionBuilder ScanInfectableFilesOnly
			{
				get { return new PropertyProjectionBuilder( "ScanInfectableFilesOnly" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: AVScanSettings

		[CLSCompliant( false )]
		public class AVScanSettings
		{
			/// <summary> Returns a projection for the property "ScanPriorityLevel".</summary>
			public static PropertyProjectionBuilder ScanPriorityLevel
			{
				get { return new PropertyProjectionBuilder( "ScanPriorityLevel" ); }
			}

			/// <summary> Returns a projection for the property "ScanInfectableFilesOnly".</summary>
			public static PropertyProjectionBuilder ScanInfectableFilesOnly
			{
				get { return new PropertyProjectionBuilder( "ScanInfectableFilesOnly" ); }
			}

			/// <summary> Returns a projection for the property "ScanSystemAreaFirst".</summary>
			public static PropertyProjectionBuilder ScanSystemAreaFirst
			{
				get { return new PropertyProjectionBuilder( "ScanSystemAreaFirst" ); }
			}

			/// <summary> Returns a projection for the property "UseHeuristicAnalysis".</summary>
			public static PropertyProjectionBuilder UseHeuristicAnalysis
			{
				get { return new PropertyProjectionBuilder( "UseHeuristicAnalysis" ); }
			}

			/// <summary> Returns a projection for the property "IncludeArchives".</summary>
			public static PropertyProjectionBuilder IncludeArchives
			{
				get { return new PropertyProjectionBuilder( "IncludeArchives" ); }
			}

			/// <summary> Returns a projection for the property "IncludeCookies".</summary>
			public static PropertyProjectionBuilder IncludeCookies
			{
				get { return new PropertyProjectionBuilder( "IncludeCookies" ); }
			}

			/// <summary> Returns a projection for the property "ScanForRootkits".</summary>
			public static PropertyProjectionBuilder ScanForRootkits
			{
				get { return new PropertyProjectionBuilder( "ScanForRootkits" ); }
			}

			/// <summary> Returns a projection for the property "ScanPotentiallyUnwantedPrograms".</summary>
			public static PropertyProjectionBuilder ScanPotentiallyUnwantedPrograms
			{
				get { return new PropertyProjectionBuilder( "ScanPotentiallyUnwantedPrograms" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: AVUpdateSettings

		[CLSCompliant( false )]
		public class AVUpdateSettings
		{
			/// <summary> Returns a projection for the property "ProxyMode".</summary>
			public static PropertyProjectionBuilder ProxyMode
			{
				get { return new PropertyProjectionBuilder( "ProxyMode" ); }
			}

			/// <summary> Returns a projection for the property "ProxyType".</summary>
			public static PropertyProjectionBuilder ProxyType
			{
				get { return new PropertyProjectionBuilder( "ProxyType" ); }
			}

			/// <summary> Returns a projection for the property "ProxyBrowser".</summary>
			public static PropertyProjectionBuilder ProxyBrowser
			{
				get { return new PropertyProjectionBuilder( "ProxyBrowser" ); }
			}

			/// <summary> Returns a projection for the property "ProxyScript".</summary>
			public static PropertyProjectionBuilder ProxyScript
			{
				get { return new PropertyProjectionBuilder( "ProxyScript" ); }
			}

			/// <summary> Returns a projection for the property "ProxyServerName".</summary>
			public static PropertyProjectionBuilder ProxyServerName
			{
				get { return new PropertyProjectionBuilder( "ProxyServerName" ); }
			}

			/// <summary> Returns a projection for the property "ProxyServerPort".</summary>
			public static PropertyProjectionBuilder ProxyServerPort
			{
				get { return new PropertyProjectionBuilder( "ProxyServerPort" ); }
			}

			/// <summary> Returns a projection for the property "ProxyServerAuthenticationEnabled".</summary>
			public static PropertyProjectionBuilder ProxyServerAuthenticationEnabled
			{
				get { return new PropertyProjectionBuilder( "ProxyServerAuthenticationEnabled" ); }
			}

			/// <summary> Returns a projection for the property "ProxyServerUsername".</summary>
			public static PropertyProjectionBuilder ProxyServerUsername
			{
				get { return new PropertyProjectionBuilder( "ProxyServerUsername" ); }
			}

			/// <summary> Returns a projection for the property "ProxyServerPassword".</summary>
			public static PropertyProjectionBuilder ProxyServerPassword
			{
				get { return new PropertyProjectionBuilder( "ProxyServerPassword" ); }
			}

			/// <summary> Returns a projection for the property "ProxyServerAuthenticationType".</summary>
			public static PropertyProjectionBuilder ProxyServerAuthenticationType
			{
				get { return new PropertyProjectionBuilder( "ProxyServerAuthenticationType" ); }
			}

			/// <summary> Returns a projection for the property "UpdateUrlName".</summary>
			public static PropertyProjectionBuilder UpdateUrlName
			{
				get { return new PropertyProjectionBuilder( "UpdateUrlName" ); }
			}

			/// <summary> Returns a projection for the property "UpdateUrl".</summary>
			public static PropertyProjectionBuilder UpdateUrl
			{
				get { return new PropertyProjectionBuilder( "UpdateUrl" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: AVThreat

		[CLSCompliant( false )]
		public class AVThreat
		{
			/// <summary> Returns a projection for the property "AgentId".</summary>
			public static PropertyProjectionBuilder AgentId
			{
				get { return new PropertyProjectionBuilder( "AgentId" ); }
			}

			/// <summary> Returns a projection for the property "ThreatPath".</summary>
			public static PropertyProjectionBuilder ThreatPath
			{
				get { return new PropertyProjectionBuilder( "ThreatPath" ); }
			}

			/// <summary> Returns a projection for the property "ThreatName".</summary>
			public static PropertyProjectionBuilder ThreatName
			{
				get { return new PropertyProjectionBuilder( "ThreatName" ); }
			}

			/// <summary> Returns a projection for the property "IsVaultSyncItem".</summary>
			public static PropertyProjectionBuilder IsVaultSyncItem
			{
				get { return new PropertyProjectionBuilder( "IsVaultSyncItem" ); }
			}

			/// <summary> Returns a projection for the property "Unused".</summary>
			public static PropertyProjectionBuilder Unused
			{
				get { return new PropertyProjectionBuilder( "Unused" ); }
			}

			/// <summary> Returns a projection for the property "ResolutionAction".</summary>
			public static PropertyProjectionBuilder ResolutionAction
			{
				get { return new PropertyProjectionBuilder( "ResolutionAction" ); }
			}

			/// <summary> Returns a projection for the property "ActionProgressTimestamp".</summary>
			public static PropertyProjectionBuilder ActionProgressTimestamp
			{
				get { return new PropertyProjectionBuilder( "ActionProgressTimestamp" ); }
			}

			/// <summary> Returns a projection for the property "FirstDetectedAt".</summary>
			public static PropertyProjectionBuilder FirstDetectedAt
			{
				get { return new PropertyProjectionBuilder( "FirstDetectedAt" ); }
			}

			/// <summary> Returns a projection for the property "LastDetectedAt".</summary>
			public static PropertyProjectionBuilder LastDetectedAt
			{
				get { return new PropertyProjectionBuilder( "LastDetectedAt" ); }
			}

			/// <summary> Returns a projection for the property "ActionProgressStatus".</summary>
			public static PropertyProjectionBuilder ActionProgressStatus
			{
				get { return new PropertyProjectionBuilder( "ActionProgressStatus" ); }
			}

			/// <summary> Returns a projection for the property "Quarantined".</summary>
			public static PropertyProjectionBuilder Quarantined
			{
				get { return new PropertyProjectionBuilder( "Quarantined" ); }
			}

			/// <summary> Returns a projection for the property "Source".</summary>
			public static PropertyProjectionBuilder Source
			{
				get { return new PropertyProjectionBuilder( "Source" ); }
			}

			/// <summary> Returns a projection for the property "CheckSum".</summary>
			public static PropertyProjectionBuilder CheckSum
			{
				get { return new PropertyProjectionBuilder( "CheckSum" ); }
			}

			/// <summary> Returns a projection for the property "Size".</summary>
			public static PropertyProjectionBuilder Size
			{
				get { return new PropertyProjectionBuilder( "Size" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: ConfigAuditLogEntry

		[CLSCompliant( false )]
		public class ConfigAuditLogEntry
		{
			/// <summary> Returns a projection for the property "AgentId".</summary>
			public static PropertyProjectionBuilder AgentId
			{
				get { return new PropertyProjectionBuilder( "AgentId" ); }
			}

			/// <summary> Returns a projection for the property "Timestamp".</summary>
			public static PropertyProjectionBuilder Timestamp
			{
				get { return new PropertyProjectionBuilder( "Timestamp" ); }
			}

			/// <summary> Returns a projection for the property "Message".</summary>
			public static PropertyProjectionBuilder Message
			{
				get { return new PropertyProjectionBuilder( "Message" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static NumericPropertyProjectionBuilder Id
			{
				get { return new NumericPropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: Job

		[CLSCompliant( false )]
		public class Job
		{
			/// <summary> Returns a projection for the property "JobAuthorUsername".</summary>
			public static PropertyProjectionBuilder JobAuthorUsername
			{
				get { return new PropertyProjectionBuilder( "JobAuthorUsername" ); }
			}

			/// <summary> Returns a projection for the property "ScriptId".</summary>
			public static PropertyProjectionBuilder ScriptId
			{
				get { return new PropertyProjectionBuilder( "ScriptId" ); }
			}

			/// <summary> Returns a projection for the property "VerboseLogging".</summary>
			public static PropertyProjectionBuilder VerboseLogging
			{
				get { return new PropertyProjectionBuilder( "VerboseLogging" ); }
			}

			/// <summary> Returns a projection for the property "JobName".</summary>
			public static PropertyProjectionBuilder JobName
			{
				get { return new PropertyProjectionBuilder( "JobName" ); }
			}

			/// <summary> Returns a projection for the property "ProxiedForAgentId".</summary>
			public static PropertyProjectionBuilder ProxiedForAgentId
			{
				get { return new PropertyProjectionBuilder( "ProxiedForAgentId" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}

			#region Nested type: Schedule

			[CLSCompliant( false )]
			public class Schedule
			{
				/// <summary> Returns a projection for the property "Schedule.ExecutionTime".</summary>
				public static PropertyProjectionBuilder ExecutionTime
				{
					get { return new PropertyProjectionBuilder( "Schedule.ExecutionTime" ); }
				}

				/// <summary> Returns a projection for the property "Schedule.RunCount".</summary>
				public static PropertyProjectionBuilder RunCount
				{
					get { return new PropertyProjectionBuilder( "Schedule.RunCount" ); }
				}

				/// <summary> Returns a projection for the property "Schedule.SecondsToWaitForAgent".</summary>
				public static PropertyProjectionBuilder SecondsToWaitForAgent
				{
					get { return new PropertyProjectionBuilder( "Schedule.SecondsToWaitForAgent" ); }
				}

				/// <summary> Returns a projection for the property "Schedule.MonthPeriod".</summary>
				public static PropertyProjectionBuilder MonthPeriod
				{
					get { return new PropertyProjectionBuilder( "Schedule.MonthPeriod" ); }
				}

				/// <summary> Returns a projection for the property "Schedule.SecondPeriod".</summary>
				public static PropertyProjectionBuilder SecondPeriod
				{
					get { return new PropertyProjectionBuilder( "Schedule.SecondPeriod" ); }
				}
			}

			#endregion
		}

		#endregion

		#region Nested type: AlertTemplate

		[CLSCompliant( false )]
		public class AlertTemplate
		{
			/// <summary> Returns a projection for the property "Subject".</summary>
			public static PropertyProjectionBuilder Subject
			{
				get { return new PropertyProjectionBuilder( "Subject" ); }
			}

			/// <summary> Returns a projection for the property "Body".</summary>
			public static PropertyProjectionBuilder Body
			{
				get { return new PropertyProjectionBuilder( "Body" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static NumericPropertyProjectionBuilder Id
			{
				get { return new NumericPropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: AlertTemplateDefault

		[CLSCompliant( false )]
		public class AlertTemplateDefault
		{
			/// <summary> Returns a projection for the property "Subject".</summary>
			public static PropertyProjectionBuilder Subject
			{
				get { return new PropertyProjectionBuilder( "Subject" ); }
			}

			/// <summary> Returns a projection for the property "Body".</summary>
			public static PropertyProjectionBuilder Body
			{
				get { return new PropertyProjectionBuilder( "Body" ); }
			}

			/// <summary> Returns a projection for the property "Title".</summary>
			public static PropertyProjectionBuilder Title
			{
				get { return new PropertyProjectionBuilder( "Title" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static NumericPropertyProjectionBuilder Id
			{
				get { return new NumericPropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: LicenseByGroup

		[CLSCompliant( false )]
		public class LicenseByGroup
		{
			/// <summary> Returns a projection for the property "PartitionId".</summary>
			public static PropertyProjectionBuilder PartitionId
			{
				get { return new PropertyProjectionBuilder( "PartitionId" ); }
			}

			/// <summary> Returns a projection for the property "LicenseType".</summary>
			public static PropertyProjectionBuilder LicenseType
			{
				get { return new PropertyProjectionBuilder( "LicenseType" ); }
			}

			/// <summary> Returns a projection for the property "MaxSeat".</summary>
			public static PropertyProjectionBuilder MaxSeat
			{
				get { return new PropertyProjectionBuilder( "MaxSeat" ); }
			}

			/// <summary> Returns a projection for the property "MachGroupGuid".</summary>
			public static PropertyProjectionBuilder MachGroupGuid
			{
				get { return new PropertyProjectionBuilder( "MachGroupGuid" ); }
			}

			/// <summary> Returns a projection for the property "GroupId".</summary>
			public static PropertyProjectionBuilder GroupId
			{
				get { return new PropertyProjectionBuilder( "GroupId" ); }
			}
		}

		#endregion

		#region Nested type: PatchFeature

		[CLSCompliant( false )]
		public class PatchFeature
		{
			/// <summary> Returns a projection for the property "InstallSourceMethod".</summary>
			public static PropertyProjectionBuilder InstallSourceMethod
			{
				get { return new PropertyProjectionBuilder( "InstallSourceMethod" ); }
			}

			/// <summary> Returns a projection for the property "InstallSourceUNCPath".</summary>
			public static PropertyProjectionBuilder InstallSourceUNCPath
			{
				get { return new PropertyProjectionBuilder( "InstallSourceUNCPath" ); }
			}

			/// <summary> Returns a projection for the property "InstallSourceLocalPath".</summary>
			public static PropertyProjectionBuilder InstallSourceLocalPath
			{
				get { return new PropertyProjectionBuilder( "InstallSourceLocalPath" ); }
			}

			/// <summary> Returns a projection for the property "UseInternetSourceFallback".</summary>
			public static PropertyProjectionBuilder UseInternetSourceFallback
			{
				get { return new PropertyProjectionBuilder( "UseInternetSourceFallback" ); }
			}

			/// <summary> Returns a projection for the property "AgentId".</summary>
			public static PropertyProjectionBuilder AgentId
			{
				get { return new PropertyProjectionBuilder( "AgentId" ); }
			}
		}

		#endregion

		#region Nested type: ProfileShareSettings

		[CLSCompliant( false )]
		public class ProfileShareSettings
		{
			/// <summary> Returns a projection for the property "OwnerId".</summary>
			public static PropertyProjectionBuilder OwnerId
			{
				get { return new PropertyProjectionBuilder( "OwnerId" ); }
			}

			/// <summary> Returns a projection for the property "ShareAll".</summary>
			public static PropertyProjectionBuilder ShareAll
			{
				get { return new PropertyProjectionBuilder( "ShareAll" ); }
			}

			/// <summary> Returns a projection for the property "ReadWrite".</summary>
			public static PropertyProjectionBuilder ReadWrite
			{
				get { return new PropertyProjectionBuilder( "ReadWrite" ); }
			}

			/// <summary> Returns a projection for the property "ProfileId".</summary>
			public static NumericPropertyProjectionBuilder ProfileId
			{
				get { return new NumericPropertyProjectionBuilder( "ProfileId" ); }
			}
		}

		#endregion

		#region Nested type: Script

		[CLSCompliant( false )]
		public class Script
		{
			/// <summary> Returns a projection for the property "Name".</summary>
			public static PropertyProjectionBuilder Name
			{
				get { return new PropertyProjectionBuilder( "Name" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: ScriptAction

		[CLSCompliant( false )]
		public class ScriptAction
		{
			/// <summary> Returns a projection for the property "ContinueOnFailure".</summary>
			public static PropertyProjectionBuilder ContinueOnFailure
			{
				get { return new PropertyProjectionBuilder( "ContinueOnFailure" ); }
			}

			/// <summary> Returns a projection for the property "StepName".</summary>
			public static PropertyProjectionBuilder StepName
			{
				get { return new PropertyProjectionBuilder( "StepName" ); }
			}

			/// <summary> Returns a projection for the property "IsElseAction".</summary>
			public static PropertyProjectionBuilder IsElseAction
			{
				get { return new PropertyProjectionBuilder( "IsElseAction" ); }
			}

			/// <summary> Returns a projection for the property "OSTypeNum".</summary>
			public static PropertyProjectionBuilder OSTypeNum
			{
				get { return new PropertyProjectionBuilder( "OSTypeNum" ); }
			}

			/// <summary> Returns a projection for the property "ActionType".</summary>
			public static PropertyProjectionBuilder ActionType
			{
				get { return new PropertyProjectionBuilder( "ActionType" ); }
			}

			/// <summary> Returns a projection for the property "StepNumber".</summary>
			public static PropertyProjectionBuilder StepNumber
			{
				get { return new PropertyProjectionBuilder( "StepNumber" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static NumericPropertyProjectionBuilder Id
			{
				get { return new NumericPropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: DefineConstant

		[CLSCompliant( false )]
		public class DefineConstant : ScriptAction
		{
			/// <summary> Returns a projection for the property "VariableType".</summary>
			public static PropertyProjectionBuilder VariableType
			{
				get { return new PropertyProjectionBuilder( "VariableType" ); }
			}

			/// <summary> Returns a projection for the property "VariableName".</summary>
			public static PropertyProjectionBuilder VariableName
			{
				get { return new PropertyProjectionBuilder( "VariableName" ); }
			}

			/// <summary> Returns a projection for the property "Value".</summary>
			public static PropertyProjectionBuilder Value
			{
				get { return new PropertyProjectionBuilder( "Value" ); }
			}
		}

		#endregion

		#region Nested type: DefineAgentTempDirectoryPath

		[CLSCompliant( false )]
		public class DefineAgentTempDirectoryPath : ScriptAction
		{
			/// <summary> Returns a projection for the property "VariableType".</summary>
			public static PropertyProjectionBuilder VariableType
			{
				get { return new PropertyProjectionBuilder( "VariableType" ); }
			}

			/// <summary> Returns a projection for the property "VariableName".</summary>
			public static PropertyProjectionBuilder VariableName
			{
				get { return new PropertyProjectionBuilder( "VariableName" ); }
			}
		}

		#endregion

		#region Nested type: DefineAgentInstallDirectoryPath

		[CLSCompliant( false )]
		public class DefineAgentInstallDirectoryPath : ScriptAction
		{
			/// <summary> Returns a projection for the property "VariableType".</summary>
			public static PropertyProjectionBuilder VariableType
			{
				get { return new PropertyProjectionBuilder( "VariableType" ); }
			}

			/// <summary> Returns a projection for the property "VariableName".</summary>
			public static PropertyProjectionBuilder VariableName
			{
				get { return new PropertyProjectionBuilder( "VariableName" ); }
			}
		}

		#endregion

		#region Nested type: DefineAgentName

		[CLSCompliant( false )]
		public class DefineAgentName : ScriptAction
		{
			/// <summary> Returns a projection for the property "VariableType".</summary>
			public static PropertyProjectionBuilder VariableType
			{
				get { return new PropertyProjectionBuilder( "VariableType" ); }
			}

			/// <summary> Returns a projection for the property "VariableName".</summary>
			public static PropertyProjectionBuilder VariableName
			{
				get { return new PropertyProjectionBuilder( "VariableName" ); }
			}
		}

		#endregion

		#region Nested type: DefineRegistryValue

		[CLSCompliant( false )]
		public class DefineRegistryValue : ScriptAction
		{
			/// <summary> Returns a projection for the property "VariableType".</summary>
			public static PropertyProjectionBuilder VariableType
			{
				get { return new PropertyProjectionBuilder( "VariableType" ); }
			}

			/// <summary> Returns a projection for the property "VariableName".</summary>
			public static PropertyProjectionBuilder VariableName
			{
				get { return new PropertyProjectionBuilder( "VariableName" ); }
			}

			/// <summary> Returns a projection for the property "RegKey".</summary>
			public static PropertyProjectionBuilder RegKey
			{
				get { return new PropertyProjectionBuilder( "RegKey" ); }
			}
		}

		#endregion

		#region Nested type: DeleteRegistryValue

		[CLSCompliant( false )]
		public class DeleteRegistryValue : ScriptAction
		{
			/// <summary> Returns a projection for the property "RegKey".</summary>
			public static PropertyProjectionBuilder RegKey
			{
				get { return new PropertyProjectionBuilder( "RegKey" ); }
			}
		}

		#endregion

		#region Nested type: ExecuteSqlCommand

		[CLSCompliant( false )]
		public class ExecuteSqlCommand : ScriptAction
		{
			/// <summary> Returns a projection for the property "VariableType".</summary>
			public static PropertyProjectionBuilder VariableType
			{
				get { return new PropertyProjectionBuilder( "VariableType" ); }
			}

			/// <summary> Returns a projection for the property "VariableName".</summary>
			public static PropertyProjectionBuilder VariableName
			{
				get { return new PropertyProjectionBuilder( "VariableName" ); }
			}

			/// <summary> Returns a projection for the property "Param2".</summary>
			public static PropertyProjectionBuilder Param2
			{
				get { return new PropertyProjectionBuilder( "Param2" ); }
			}
		}

		#endregion

		#region Nested type: ExecuteFile

		[CLSCompliant( false )]
		public class ExecuteFile : ScriptAction
		{
			/// <summary> Returns a projection for the property "ExecutableFile".</summary>
			public static PropertyProjectionBuilder ExecutableFile
			{
				get { return new PropertyProjectionBuilder( "ExecutableFile" ); }
			}

			/// <summary> Returns a projection for the property "Arguments".</summary>
			public static PropertyProjectionBuilder Arguments
			{
				get { return new PropertyProjectionBuilder( "Arguments" ); }
			}

			/// <summary> Returns a projection for the property "Param3".</summary>
			public static PropertyProjectionBuilder Param3
			{
				get { return new PropertyProjectionBuilder( "Param3" ); }
			}
		}

		#endregion

		#region Nested type: ExecuteDLL

		[CLSCompliant( false )]
		public class ExecuteDLL : ScriptAction
		{
			/// <summary> Returns a projection for the property "DLLFile".</summary>
			public static PropertyProjectionBuilder DLLFile
			{
				get { return new PropertyProjectionBuilder( "DLLFile" ); }
			}

			/// <summary> Returns a projection for the property "Arguments".</summary>
			public static PropertyProjectionBuilder Arguments
			{
				get { return new PropertyProjectionBuilder( "Arguments" ); }
			}

			/// <summary> Returns a projection for the property "Param3".</summary>
			public static PropertyProjectionBuilder Param3
			{
				get { return new PropertyProjectionBuilder( "Param3" ); }
			}
		}

		#endregion

		#region Nested type: WriteFile

		[CLSCompliant( false )]
		public class WriteFile : ScriptAction
		{
			/// <summary> Returns a projection for the property "SourcePath".</summary>
			public static PropertyProjectionBuilder SourcePath
			{
				get { return new PropertyProjectionBuilder( "SourcePath" ); }
			}

			/// <summary> Returns a projection for the property "TargetPath".</summary>
			public static PropertyProjectionBuilder TargetPath
			{
				get { return new PropertyProjectionBuilder( "TargetPath" ); }
			}
		}

		#endregion

		#region Nested type: DeleteFile

		[CLSCompliant( false )]
		public class DeleteFile : ScriptAction
		{
			/// <summary> Returns a projection for the property "TargetPath".</summary>
			public static PropertyProjectionBuilder TargetPath
			{
				get { return new PropertyProjectionBuilder( "TargetPath" ); }
			}
		}

		#endregion

		#region Nested type: WriteDirectory

		[CLSCompliant( false )]
		public class WriteDirectory : ScriptAction
		{
			/// <summary> Returns a projection for the property "SourcePath".</summary>
			public static PropertyProjectionBuilder SourcePath
			{
				get { return new PropertyProjectionBuilder( "SourcePath" ); }
			}

			/// <summary> Returns a projection for the property "TargetPath".</summary>
			public static PropertyProjectionBuilder TargetPath
			{
				get { return new PropertyProjectionBuilder( "TargetPath" ); }
			}
		}

		#endregion

		#region Nested type: SetRegistryValue

		[CLSCompliant( false )]
		public class SetRegistryValue : ScriptAction
		{
			/// <summary> Returns a projection for the property "RegKey".</summary>
			public static PropertyProjectionBuilder RegKey
			{
				get { return new PropertyProjectionBuilder( "RegKey" ); }
			}

			/// <summary> Returns a projection for the property "Value".</summary>
			public static PropertyProjectionBuilder Value
			{
				get { return new PropertyProjectionBuilder( "Value" ); }
			}

			/// <summary> Returns a projection for the property "Param3".</summary>
			public static PropertyProjectionBuilder Param3
			{
				get { return new PropertyProjectionBuilder( "Param3" ); }
			}
		}

		#endregion

		#region Nested type: ScheduleScript

		[CLSCompliant( false )]
		public class ScheduleScript : ScriptAction
		{
			/// <summary> Returns a projection for the property "Delay".</summary>
			public static PropertyProjectionBuilder Delay
			{
				get { return new PropertyProjectionBuilder( "Delay" ); }
			}
		}

		#endregion

		#region Nested type: ExecuteScript

		[CLSCompliant( false )]
		public class ExecuteScript : ScriptAction
		{
			/// <summary> Returns a projection for the property "Param2".</summary>
			public static PropertyProjectionBuilder Param2
			{
				get { return new PropertyProjectionBuilder( "Param2" ); }
			}

			/// <summary> Returns a projection for the property "DelayUnit".</summary>
			public static PropertyProjectionBuilder DelayUnit
			{
				get { return new PropertyProjectionBuilder( "DelayUnit" ); }
			}
		}

		#endregion

		#region Nested type: ConditionalStatement

		[CLSCompliant( false )]
		public class ConditionalStatement : ScriptAction
		{
			/// <summary> Returns a projection for the property "Param2".</summary>
			public static PropertyProjectionBuilder Param2
			{
				get { return new PropertyProjectionBuilder( "Param2" ); }
			}

			/// <summary> Returns a projection for the property "DelayUnit".</summary>
			public static PropertyProjectionBuilder DelayUnit
			{
				get { return new PropertyProjectionBuilder( "DelayUnit" ); }
			}
		}

		#endregion

		#region Nested type: Pause

		[CLSCompliant( false )]
		public class Pause : ScriptAction
		{
			/// <summary> Returns a projection for the property "SecondsDuration".</summary>
			public static PropertyProjectionBuilder SecondsDuration
			{
				get { return new PropertyProjectionBuilder( "SecondsDuration" ); }
			}
		}

		#endregion

		#region Nested type: GetUrl

		[CLSCompliant( false )]
		public class GetUrl : ScriptAction
		{
			/// <summary> Returns a projection for the property "Url".</summary>
			public static PropertyProjectionBuilder Url
			{
				get { return new PropertyProjectionBuilder( "Url" ); }
			}

			/// <summary> Returns a projection for the property "TargetPath".</summary>
			public static PropertyProjectionBuilder TargetPath
			{
				get { return new PropertyProjectionBuilder( "TargetPath" ); }
			}
		}

		#endregion

		#region Nested type: UndefinedScriptAction

		[CLSCompliant( false )]
		public class UndefinedScriptAction : ScriptAction
		{
			/// <summary> Returns a projection for the property "Param1".</summary>
			public static PropertyProjectionBuilder Param1
			{
				get { return new PropertyProjectionBuilder( "Param1" ); }
			}

			/// <summary> Returns a projection for the property "Param2".</summary>
			public static PropertyProjectionBuilder Param2
			{
				get { return new PropertyProjectionBuilder( "Param2" ); }
			}

			/// <summary> Returns a projection for the property "Param3".</summary>
			public static PropertyProjectionBuilder Param3
			{
				get { return new PropertyProjectionBuilder( "Param3" ); }
			}
		}

		#endregion

		#region Nested type: ExecuteShellCommand

		[CLSCompliant( false )]
		public class ExecuteShellCommand : ScriptAction
		{
			/// <summary> Returns a projection for the property "Command".</summary>
			public static PropertyProjectionBuilder Command
			{
				get { return new PropertyProjectionBuilder( "Command" ); }
			}

			/// <summary> Returns a projection for the property "Param2".</summary>
			public static PropertyProjectionBuilder Param2
			{
				get { return new PropertyProjectionBuilder( "Param2" ); }
			}
		}

		#endregion

		#region Nested type: ScriptCallbackPage

		[CLSCompliant( false )]
		public class ScriptCallbackPage
		{
			/// <summary> Returns a projection for the property "CallbackOn".</summary>
			public static PropertyProjectionBuilder CallbackOn
			{
				get { return new PropertyProjectionBuilder( "CallbackOn" ); }
			}

			/// <summary> Returns a projection for the property "Page".</summary>
			public static PropertyProjectionBuilder Page
			{
				get { return new PropertyProjectionBuilder( "Page" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static NumericPropertyProjectionBuilder Id
			{
				get { return new NumericPropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: ScriptIfCondition

		[CLSCompliant( false )]
		public class ScriptIfCondition
		{
			/// <summary> Returns a projection for the property "Comparator".</summary>
			public static PropertyProjectionBuilder Comparator
			{
				get { return new PropertyProjectionBuilder( "Comparator" ); }
			}

			/// <summary> Returns a projection for the property "CompareToValue".</summary>
			public static PropertyProjectionBuilder CompareToValue
			{
				get { return new PropertyProjectionBuilder( "CompareToValue" ); }
			}

			/// <summary> Returns a projection for the property "Param1".</summary>
			public static PropertyProjectionBuilder Param1
			{
				get { return new PropertyProjectionBuilder( "Param1" ); }
			}

			/// <summary> Returns a projection for the property "Param2".</summary>
			public static PropertyProjectionBuilder Param2
			{
				get { return new PropertyProjectionBuilder( "Param2" ); }
			}

			/// <summary> Returns a projection for the property "Param3".</summary>
			public static PropertyProjectionBuilder Param3
			{
				get { return new PropertyProjectionBuilder( "Param3" ); }
			}

			/// <summary> Returns a projection for the property "ScriptId".</summary>
			public static NumericPropertyProjectionBuilder ScriptId
			{
				get { return new NumericPropertyProjectionBuilder( "ScriptId" ); }
			}
		}

		#endregion

		#region Nested type: ScriptStatus

		[CLSCompliant( false )]
		public class ScriptStatus
		{
			/// <summary> Returns a projection for the property "JobAuthorUserName".</summary>
			public static PropertyProjectionBuilder JobAuthorUserName
			{
				get { return new PropertyProjectionBuilder( "JobAuthorUserName" ); }
			}

			/// <summary> Returns a projection for the property "LastExecutionTime".</summary>
			public static PropertyProjectionBuilder LastExecutionTime
			{
				get { return new PropertyProjectionBuilder( "LastExecutionTime" ); }
			}

			/// <summary> Returns a projection for the property "Successful".</summary>
			public static PropertyProjectionBuilder Successful
			{
				get { return new PropertyProjectionBuilder( "Successful" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: SeatLicense

		[CLSCompliant( false )]
		public class SeatLicense
		{
			/// <summary> Returns a projection for the property "Effective".</summary>
			public static PropertyProjectionBuilder Effective
			{
				get { return new PropertyProjectionBuilder( "Effective" ); }
			}

			/// <summary> Returns a projection for the property "CheckSum".</summary>
			public static PropertyProjectionBuilder CheckSum
			{
				get { return new PropertyProjectionBuilder( "CheckSum" ); }
			}

			/// <summary> Returns a projection for the property "LicenseStatus".</summary>
			public static PropertyProjectionBuilder LicenseStatus
			{
				get { return new PropertyProjectionBuilder( "LicenseStatus" ); }
			}

			/// <summary> Returns a projection for the property "ReleasedOn".</summary>
			public static PropertyProjectionBuilder ReleasedOn
			{
				get { return new PropertyProjectionBuilder( "ReleasedOn" ); }
			}

			/// <summary> Returns a projection for the property "PartitionId".</summary>
			public static PropertyProjectionBuilder PartitionId
			{
				get { return new PropertyProjectionBuilder( "PartitionId" ); }
			}

			/// <summary> Returns a projection for the property "WasPartial".</summary>
			public static PropertyProjectionBuilder WasPartial
			{
				get { return new PropertyProjectionBuilder( "WasPartial" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: SystemTrayMenuItem

		[CLSCompliant( false )]
		public class SystemTrayMenuItem
		{
			/// <summary> Returns a projection for the property "Index".</summary>
			public static PropertyProjectionBuilder Index
			{
				get { return new PropertyProjectionBuilder( "Index" ); }
			}

			/// <summary> Returns a projection for the property "Label".</summary>
			public static PropertyProjectionBuilder Label
			{
				get { return new PropertyProjectionBuilder( "Label" ); }
			}

			/// <summary> Returns a projection for the property "Target".</summary>
			public static PropertyProjectionBuilder Target
			{
				get { return new PropertyProjectionBuilder( "Target" ); }
			}

			/// <summary> Returns a projection for the property "ActionType".</summary>
			public static PropertyProjectionBuilder ActionType
			{
				get { return new PropertyProjectionBuilder( "ActionType" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static NumericPropertyProjectionBuilder Id
			{
				get { return new NumericPropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: User

		[CLSCompliant( false )]
		public class User
		{
			/// <summary> Returns a projection for the property "Name".</summary>
			public static PropertyProjectionBuilder Name
			{
				get { return new PropertyProjectionBuilder( "Name" ); }
			}

			/// <summary> Returns a projection for the property "IsMasterAdmin".</summary>
			public static PropertyProjectionBuilder IsMasterAdmin
			{
				get { return new PropertyProjectionBuilder( "IsMasterAdmin" ); }
			}

			/// <summary> Returns a projection for the property "SessionId".</summary>
			public static PropertyProjectionBuilder SessionId
			{
				get { return new PropertyProjectionBuilder( "SessionId" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: UserGroup

		[CLSCompliant( false )]
		public class UserGroup
		{
			/// <summary> Returns a projection for the property "Name".</summary>
			public static PropertyProjectionBuilder Name
			{
				get { return new PropertyProjectionBuilder( "Name" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: AVHistoricalThreat

		[CLSCompliant( false )]
		public class AVHistoricalThreat
		{
			/// <summary> Returns a projection for the property "AgentId".</summary>
			public static PropertyProjectionBuilder AgentId
			{
				get { return new PropertyProjectionBuilder( "AgentId" ); }
			}

			/// <summary> Returns a projection for the property "ThreatPath".</summary>
			public static PropertyProjectionBuilder ThreatPath
			{
				get { return new PropertyProjectionBuilder( "ThreatPath" ); }
			}

			/// <summary> Returns a projection for the property "ThreatName".</summary>
			public static PropertyProjectionBuilder ThreatName
			{
				get { return new PropertyProjectionBuilder( "ThreatName" ); }
			}

			/// <summary> Returns a projection for the property "ResolutionAction".</summary>
			public static PropertyProjectionBuilder ResolutionAction
			{
				get { return new PropertyProjectionBuilder( "ResolutionAction" ); }
			}

			/// <summary> Returns a projection for the property "ActionProgressTimestamp".</summary>
			public static PropertyProjectionBuilder ActionProgressTimestamp
			{
				get { return new PropertyProjectionBuilder( "ActionProgressTimestamp" ); }
			}

			/// <summary> Returns a projection for the property "FirstDetectedAt".</summary>
			public static PropertyProjectionBuilder FirstDetectedAt
			{
				get { return new PropertyProjectionBuilder( "FirstDetectedAt" ); }
			}

			/// <summary> Returns a projection for the property "LastDetectedAt".</summary>
			public static PropertyProjectionBuilder LastDetectedAt
			{
				get { return new PropertyProjectionBuilder( "LastDetectedAt" ); }
			}

			/// <summary> Returns a projection for the property "ActionProgressStatus".</summary>
			public static PropertyProjectionBuilder ActionProgressStatus
			{
				get { return new PropertyProjectionBuilder( "ActionProgressStatus" ); }
			}

			/// <summary> Returns a projection for the property "Quarantined".</summary>
			public static PropertyProjectionBuilder Quarantined
			{
				get { return new PropertyProjectionBuilder( "Quarantined" ); }
			}

			/// <summary> Returns a projection for the property "Source".</summary>
			public static PropertyProjectionBuilder Source
			{
				get { return new PropertyProjectionBuilder( "Source" ); }
			}

			/// <summary> Returns a projection for the property "CheckSum".</summary>
			public static PropertyProjectionBuilder CheckSum
			{
				get { return new PropertyProjectionBuilder( "CheckSum" ); }
			}

			/// <summary> Returns a projection for the property "Size".</summary>
			public static PropertyProjectionBuilder Size
			{
				get { return new PropertyProjectionBuilder( "Size" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: PridavexProperty

		[CLSCompliant( false )]
		public class PridavexProperty
		{
			/// <summary> Returns a projection for the property "TempValue".</summary>
			public static PropertyProjectionBuilder TempValue
			{
				get { return new PropertyProjectionBuilder( "TempValue" ); }
			}

			/// <summary> Returns a projection for the property "ExpireTemp".</summary>
			public static PropertyProjectionBuilder ExpireTemp
			{
				get { return new PropertyProjectionBuilder( "ExpireTemp" ); }
			}

			/// <summary> Returns a projection for the property "TempName".</summary>
			public static PropertyProjectionBuilder TempName
			{
				get { return new PropertyProjectionBuilder( "TempName" ); }
			}
		}

		#endregion

		#region Nested type: AVAlarmSet

		[CLSCompliant( false )]
		public class AVAlarmSet
		{
			/// <summary> Returns a projection for the property "Name".</summary>
			public static PropertyProjectionBuilder Name
			{
				get { return new PropertyProjectionBuilder( "Name" ); }
			}

			/// <summary> Returns a projection for the property "NotUpdatedDays".</summary>
			public static PropertyProjectionBuilder NotUpdatedDays
			{
				get { return new PropertyProjectionBuilder( "NotUpdatedDays" ); }
			}

			/// <summary> Returns a projection for the property "IgnoreAdditionalAlarmMinutes".</summary>
			public static PropertyProjectionBuilder IgnoreAdditionalAlarmMinutes
			{
				get { return new PropertyProjectionBuilder( "IgnoreAdditionalAlarmMinutes" ); }
			}

			/// <summary> Returns a projection for the property "ShareAll".</summary>
			public static PropertyProjectionBuilder ShareAll
			{
				get { return new PropertyProjectionBuilder( "ShareAll" ); }
			}

			/// <summary> Returns a projection for the property "ReadWrite".</summary>
			public static PropertyProjectionBuilder ReadWrite
			{
				get { return new PropertyProjectionBuilder( "ReadWrite" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: AVAlarmSetAssignment

		[CLSCompliant( false )]
		public class AVAlarmSetAssignment
		{
			/// <summary> Returns a projection for the property "CreateAlarm".</summary>
			public static PropertyProjectionBuilder CreateAlarm
			{
				get { return new PropertyProjectionBuilder( "CreateAlarm" ); }
			}

			/// <summary> Returns a projection for the property "SendEmail".</summary>
			public static PropertyProjectionBuilder SendEmail
			{
				get { return new PropertyProjectionBuilder( "SendEmail" ); }
			}

			/// <summary> Returns a projection for the property "EmailRecipients".</summary>
			public static PropertyProjectionBuilder EmailRecipients
			{
				get { return new PropertyProjectionBuilder( "EmailRecipients" ); }
			}

			/// <summary> Returns a projection for the property "CreateTicket".</summary>
			public static PropertyProjectionBuilder CreateTicket
			{
				get { return new PropertyProjectionBuilder( "CreateTicket" ); }
			}

			/// <summary> Returns a projection for the property "RunScript".</summary>
			public static PropertyProjectionBuilder RunScript
			{
				get { return new PropertyProjectionBuilder( "RunScript" ); }
			}

			/// <summary> Returns a projection for the property "NotUpdatedDays".</summary>
			public static PropertyProjectionBuilder NotUpdatedDays
			{
				get { return new PropertyProjectionBuilder( "NotUpdatedDays" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: AVAlert

		[CLSCompliant( false )]
		public class AVAlert
		{
			/// <summary> Returns a projection for the property "AlarmType".</summary>
			public static PropertyProjectionBuilder AlarmType
			{
				get { return new PropertyProjectionBuilder( "AlarmType" ); }
			}

			/// <summary> Returns a projection for the property "LastAlertTime".</summary>
			public static PropertyProjectionBuilder LastAlertTime
			{
				get { return new PropertyProjectionBuilder( "LastAlertTime" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: AVConflictingApp

		[CLSCompliant( false )]
		public class AVConflictingApp
		{
			/// <summary> Returns a projection for the property "ExecutableName".</summary>
			public static PropertyProjectionBuilder ExecutableName
			{
				get { return new PropertyProjectionBuilder( "ExecutableName" ); }
			}

			/// <summary> Returns a projection for the property "AVManagerId".</summary>
			public static PropertyProjectionBuilder AVManagerId
			{
				get { return new PropertyProjectionBuilder( "AVManagerId" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: AVExchangeLogMessage

		[CLSCompliant( false )]
		public class AVExchangeLogMessage
		{
			/// <summary> Returns a projection for the property "Day".</summary>
			public static PropertyProjectionBuilder Day
			{
				get { return new PropertyProjectionBuilder( "Day" ); }
			}

			/// <summary> Returns a projection for the property "EventTime".</summary>
			public static PropertyProjectionBuilder EventTime
			{
				get { return new PropertyProjectionBuilder( "EventTime" ); }
			}

			/// <summary> Returns a projection for the property "MailboxCount".</summary>
			public static PropertyProjectionBuilder MailboxCount
			{
				get { return new PropertyProjectionBuilder( "MailboxCount" ); }
			}

			/// <summary> Returns a projection for the property "RunningTotal".</summary>
			public static PropertyProjectionBuilder RunningTotal
			{
				get { return new PropertyProjectionBuilder( "RunningTotal" ); }
			}

			/// <summary> Returns a projection for the property "Status".</summary>
			public static PropertyProjectionBuilder Status
			{
				get { return new PropertyProjectionBuilder( "Status" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: BatchUpdate

		[CLSCompliant( false )]
		public class BatchUpdate
		{
			/// <summary> Returns a projection for the property "ProcessId".</summary>
			public static PropertyProjectionBuilder ProcessId
			{
				get { return new PropertyProjectionBuilder( "ProcessId" ); }
			}

			/// <summary> Returns a projection for the property "AsyncTimeout".</summary>
			public static PropertyProjectionBuilder AsyncTimeout
			{
				get { return new PropertyProjectionBuilder( "AsyncTimeout" ); }
			}

			/// <summary> Returns a projection for the property "KillTimeout".</summary>
			public static PropertyProjectionBuilder KillTimeout
			{
				get { return new PropertyProjectionBuilder( "KillTimeout" ); }
			}

			/// <summary> Returns a projection for the property "EndpointsAffected".</summary>
			public static PropertyProjectionBuilder EndpointsAffected
			{
				get { return new PropertyProjectionBuilder( "EndpointsAffected" ); }
			}

			/// <summary> Returns a projection for the property "EndTime".</summary>
			public static PropertyProjectionBuilder EndTime
			{
				get { return new PropertyProjectionBuilder( "EndTime" ); }
			}

			/// <summary> Returns a projection for the property "ProgressStatus".</summary>
			public static PropertyProjectionBuilder ProgressStatus
			{
				get { return new PropertyProjectionBuilder( "ProgressStatus" ); }
			}

			/// <summary> Returns a projection for the property "StartTime".</summary>
			public static PropertyProjectionBuilder StartTime
			{
				get { return new PropertyProjectionBuilder( "StartTime" ); }
			}

			/// <summary> Returns a projection for the property "OldManifestHash".</summary>
			public static PropertyProjectionBuilder OldManifestHash
			{
				get { return new PropertyProjectionBuilder( "OldManifestHash" ); }
			}

			/// <summary> Returns a projection for the property "OldProgramVersion".</summary>
			public static PropertyProjectionBuilder OldProgramVersion
			{
				get { return new PropertyProjectionBuilder( "OldProgramVersion" ); }
			}

			/// <summary> Returns a projection for the property "OldSignatureVersion".</summary>
			public static PropertyProjectionBuilder OldSignatureVersion
			{
				get { return new PropertyProjectionBuilder( "OldSignatureVersion" ); }
			}

			/// <summary> Returns a projection for the property "NewManifestHash".</summary>
			public static PropertyProjectionBuilder NewManifestHash
			{
				get { return new PropertyProjectionBuilder( "NewManifestHash" ); }
			}

			/// <summary> Returns a projection for the property "NewProgramVersion".</summary>
			public static PropertyProjectionBuilder NewProgramVersion
			{
				get { return new PropertyProjectionBuilder( "NewProgramVersion" ); }
			}

			/// <summary> Returns a projection for the property "NewSignatureVersion".</summary>
			public static PropertyProjectionBuilder NewSignatureVersion
			{
				get { return new PropertyProjectionBuilder( "NewSignatureVersion" ); }
			}

			/// <summary> Returns a projection for the property "Message".</summary>
			public static PropertyProjectionBuilder Message
			{
				get { return new PropertyProjectionBuilder( "Message" ); }
			}

			/// <summary> Returns a projection for the property "UpdateFolder".</summary>
			public static PropertyProjectionBuilder UpdateFolder
			{
				get { return new PropertyProjectionBuilder( "UpdateFolder" ); }
			}

			/// <summary> Returns a projection for the property "RetriedEndpoints".</summary>
			public static PropertyProjectionBuilder RetriedEndpoints
			{
				get { return new PropertyProjectionBuilder( "RetriedEndpoints" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static NumericPropertyProjectionBuilder Id
			{
				get { return new NumericPropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: DashletConfig

		[CLSCompliant( false )]
		public class DashletConfig
		{
			/// <summary> Returns a projection for the property "MachineFilter".</summary>
			public static PropertyProjectionBuilder MachineFilter
			{
				get { return new PropertyProjectionBuilder( "MachineFilter" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static NumericPropertyProjectionBuilder Id
			{
				get { return new NumericPropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: TELSAVIAUserSettings

		[CLSCompliant( false )]
		public class TELSAVIAUserSettings
		{
			/// <summary> Returns a projection for the property "DefaultProfile".</summary>
			public static PropertyProjectionBuilder DefaultProfile
			{
				get { return new PropertyProjectionBuilder( "DefaultProfile" ); }
			}

			/// <summary> Returns a projection for the property "UserId".</summary>
			public static NumericPropertyProjectionBuilder UserId
			{
				get { return new NumericPropertyProjectionBuilder( "UserId" ); }
			}

			#region Nested type: EventFilter

			[CLSCompliant( false )]
			public class EventFilter
			{
				/// <summary> Returns a projection for the property "EventFilter.EnableConfigure".</summary>
				public static PropertyProjectionBuilder EnableConfigure
				{
					get { return new PropertyProjectionBuilder( "EventFilter.EnableConfigure" ); }
				}

				/// <summary> Returns a projection for the property "EventFilter.EnableInstall".</summary>
				public static PropertyProjectionBuilder EnableInstall
				{
					get { return new PropertyProjectionBuilder( "EventFilter.EnableInstall" ); }
				}

				/// <summary> Returns a projection for the property "EventFilter.EnableUpdate".</summary>
				public static PropertyProjectionBuilder EnableUpdate
				{
					get { return new PropertyProjectionBuilder( "EventFilter.EnableUpdate" ); }
				}

				/// <summary> Returns a projection for the property "EventFilter.EnableEngine".</summary>
				public static PropertyProjectionBuilder EnableEngine
				{
					get { return new PropertyProjectionBuilder( "EventFilter.EnableEngine" ); }
				}

				/// <summary> Returns a projection for the property "EventFilter.EnableMonitor".</summary>
				public static PropertyProjectionBuilder EnableMonitor
				{
					get { return new PropertyProjectionBuilder( "EventFilter.EnableMonitor" ); }
				}

				/// <summary> Returns a projection for the property "EventFilter.EnableScan".</summary>
				public static PropertyProjectionBuilder EnableScan
				{
					get { return new PropertyProjectionBuilder( "EventFilter.EnableScan" ); }
				}

				/// <summary> Returns a projection for the property "EventFilter.EnableThreat".</summary>
				public static PropertyProjectionBuilder EnableThreat
				{
					get { return new PropertyProjectionBuilder( "EventFilter.EnableThreat" ); }
				}

				/// <summary> Returns a projection for the property "EventFilter.AgentName".</summary>
				public static PropertyProjectionBuilder AgentName
				{
					get { return new PropertyProjectionBuilder( "EventFilter.AgentName" ); }
				}

				/// <summary> Returns a projection for the property "EventFilter.AgentKey".</summary>
				public static PropertyProjectionBuilder AgentKey
				{
					get { return new PropertyProjectionBuilder( "EventFilter.AgentKey" ); }
				}

				/// <summary> Returns a projection for the property "EventFilter.MinDate".</summary>
				public static PropertyProjectionBuilder MinDate
				{
					get { return new PropertyProjectionBuilder( "EventFilter.MinDate" ); }
				}

				/// <summary> Returns a projection for the property "EventFilter.MaxDate".</summary>
				public static PropertyProjectionBuilder MaxDate
				{
					get { return new PropertyProjectionBuilder( "EventFilter.MaxDate" ); }
				}

				/// <summary> Returns a projection for the property "EventFilter.Message".</summary>
				public static PropertyProjectionBuilder Message
				{
					get { return new PropertyProjectionBuilder( "EventFilter.Message" ); }
				}
			}

			#endregion

			#region Nested type: ThreatFilter

			[CLSCompliant( false )]
			public class ThreatFilter
			{
				/// <summary> Returns a projection for the property "ThreatFilter.AgentName".</summary>
				public static PropertyProjectionBuilder AgentName
				{
					get { return new PropertyProjectionBuilder( "ThreatFilter.AgentName" ); }
				}

				/// <summary> Returns a projection for the property "ThreatFilter.ThreatName".</summary>
				public static PropertyProjectionBuilder ThreatName
				{
					get { return new PropertyProjectionBuilder( "ThreatFilter.ThreatName" ); }
				}

				/// <summary> Returns a projection for the property "ThreatFilter.ThreatPath".</summary>
				public static PropertyProjectionBuilder ThreatPath
				{
					get { return new PropertyProjectionBuilder( "ThreatFilter.ThreatPath" ); }
				}

				/// <summary> Returns a projection for the property "ThreatFilter.MinDate".</summary>
				public static PropertyProjectionBuilder MinDate
				{
					get { return new PropertyProjectionBuilder( "ThreatFilter.MinDate" ); }
				}

				/// <summary> Returns a projection for the property "ThreatFilter.MaxDate".</summary>
				public static PropertyProjectionBuilder MaxDate
				{
					get { return new PropertyProjectionBuilder( "ThreatFilter.MaxDate" ); }
				}

				/// <summary> Returns a projection for the property "ThreatFilter.EnableNoneAction".</summary>
				public static PropertyProjectionBuilder EnableNoneAction
				{
					get { return new PropertyProjectionBuilder( "ThreatFilter.EnableNoneAction" ); }
				}

				/// <summary> Returns a projection for the property "ThreatFilter.EnableCleanAction".</summary>
				public static PropertyProjectionBuilder EnableCleanAction
				{
					get { return new PropertyProjectionBuilder( "ThreatFilter.EnableCleanAction" ); }
				}

				/// <summary> Returns a projection for the property "ThreatFilter.EnableRestoreAction".</summary>
				public static PropertyProjectionBuilder EnableRestoreAction
				{
					get { return new PropertyProjectionBuilder( "ThreatFilter.EnableRestoreAction" ); }
				}

				/// <summary> Returns a projection for the property "ThreatFilter.EnableDeleteAction".</summary>
				public static PropertyProjectionBuilder EnableDeleteAction
				{
					get { return new PropertyProjectionBuilder( "ThreatFilter.EnableDeleteAction" ); }
				}

				/// <summary> Returns a projection for the property "ThreatFilter.EnablePurgeAction".</summary>
				public static PropertyProjectionBuilder EnablePurgeAction
				{
					get { return new PropertyProjectionBuilder( "ThreatFilter.EnablePurgeAction" ); }
				}

				/// <summary> Returns a projection for the property "ThreatFilter.EnablePendingAction".</summary>
				public static PropertyProjectionBuilder EnablePendingAction
				{
					get { return new PropertyProjectionBuilder( "ThreatFilter.EnablePendingAction" ); }
				}

				/// <summary> Returns a projection for the property "ThreatFilter.EnableFailedAction".</summary>
				public static PropertyProjectionBuilder EnableFailedAction
				{
					get { return new PropertyProjectionBuilder( "ThreatFilter.EnableFailedAction" ); }
				}

				/// <summary> Returns a projection for the property "ThreatFilter.EnableCompletedAction".</summary>
				public static PropertyProjectionBuilder EnableCompletedAction
				{
					get { return new PropertyProjectionBuilder( "ThreatFilter.EnableCompletedAction" ); }
				}

				/// <summary> Returns a projection for the property "ThreatFilter.EnableUnknownSource".</summary>
				public static PropertyProjectionBuilder EnableUnknownSource
				{
					get { return new PropertyProjectionBuilder( "ThreatFilter.EnableUnknownSource" ); }
				}

				/// <summary> Returns a projection for the property "ThreatFilter.EnableEmailServerSource".</summary>
				public static PropertyProjectionBuilder EnableEmailServerSource
				{
					get { return new PropertyProjectionBuilder( "ThreatFilter.EnableEmailServerSource" ); }
				}

				/// <summary> Returns a projection for the property "ThreatFilter.EnableAntispySource".</summary>
				public static PropertyProjectionBuilder EnableAntispySource
				{
					get { return new PropertyProjectionBuilder( "ThreatFilter.EnableAntispySource" ); }
				}

				/// <summary> Returns a projection for the property "ThreatFilter.EnableAntivirusSource".</summary>
				public static PropertyProjectionBuilder EnableAntivirusSource
				{
					get { return new PropertyProjectionBuilder( "ThreatFilter.EnableAntivirusSource" ); }
				}
			}

			#endregion

			#region Nested type: InstallOptions

			[CLSCompliant( false )]
			public class InstallOptions
			{
				/// <summary> Returns a projection for the property "InstallOptions.GeneratedInstallString".</summary>
				public static PropertyProjectionBuilder GeneratedInstallString
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.GeneratedInstallString" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.GeneratedInstallString_Exchange".</summary>
				public static PropertyProjectionBuilder GeneratedInstallString_Exchange
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.GeneratedInstallString_Exchange" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.UseUserName".</summary>
				public static PropertyProjectionBuilder UseUserName
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.UseUserName" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.UserName".</summary>
				public static PropertyProjectionBuilder UserName
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.UserName" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.UseCompanyName".</summary>
				public static PropertyProjectionBuilder UseCompanyName
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.UseCompanyName" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.CompanyName".</summary>
				public static PropertyProjectionBuilder CompanyName
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.CompanyName" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.UseTargetDirectory".</summary>
				public static PropertyProjectionBuilder UseTargetDirectory
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.UseTargetDirectory" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.TargetDirectory".</summary>
				public static PropertyProjectionBuilder TargetDirectory
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.TargetDirectory" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.KillRunningApps".</summary>
				public static PropertyProjectionBuilder KillRunningApps
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.KillRunningApps" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.KillWindowsDefender".</summary>
				public static PropertyProjectionBuilder KillWindowsDefender
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.KillWindowsDefender" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.Reboot".</summary>
				public static PropertyProjectionBuilder Reboot
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.Reboot" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.Toolbar".</summary>
				public static PropertyProjectionBuilder Toolbar
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.Toolbar" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.OfficeComponent".</summary>
				public static PropertyProjectionBuilder OfficeComponent
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.OfficeComponent" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.EmailScanner".</summary>
				public static PropertyProjectionBuilder EmailScanner
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.EmailScanner" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.Firewall".</summary>
				public static PropertyProjectionBuilder Firewall
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.Firewall" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.Antispam".</summary>
				public static PropertyProjectionBuilder Antispam
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.Antispam" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.LinkScanner".</summary>
				public static PropertyProjectionBuilder LinkScanner
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.LinkScanner" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.SurfShield".</summary>
				public static PropertyProjectionBuilder SurfShield
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.SurfShield" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.WebShield".</summary>
				public static PropertyProjectionBuilder WebShield
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.WebShield" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.SearchShield".</summary>
				public static PropertyProjectionBuilder SearchShield
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.SearchShield" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.ShellExtension".</summary>
				public static PropertyProjectionBuilder ShellExtension
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.ShellExtension" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.IDProtection".</summary>
				public static PropertyProjectionBuilder IDProtection
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.IDProtection" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.ExchangeComponent".</summary>
				public static PropertyProjectionBuilder ExchangeComponent
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.ExchangeComponent" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.SharepointComponent".</summary>
				public static PropertyProjectionBuilder SharepointComponent
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.SharepointComponent" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.RunScriptBeforeInstall".</summary>
				public static PropertyProjectionBuilder RunScriptBeforeInstall
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.RunScriptBeforeInstall" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.RunScriptAfterInstall".</summary>
				public static PropertyProjectionBuilder RunScriptAfterInstall
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.RunScriptAfterInstall" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.PreInstallScriptId".</summary>
				public static PropertyProjectionBuilder PreInstallScriptId
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.PreInstallScriptId" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.PostInstallScriptId".</summary>
				public static PropertyProjectionBuilder PostInstallScriptId
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.PostInstallScriptId" ); }
				}

				/// <summary> Returns a projection for the property "InstallOptions.HideAVGInterface".</summary>
				public static PropertyProjectionBuilder HideAVGInterface
				{
					get { return new PropertyProjectionBuilder( "InstallOptions.HideAVGInterface" ); }
				}
			}

			#endregion
		}

		#endregion

		#region Nested type: MonitorAlarm

		[CLSCompliant( false )]
		public class MonitorAlarm
		{
			/// <summary> Returns a projection for the property "MonitorType".</summary>
			public static PropertyProjectionBuilder MonitorType
			{
				get { return new PropertyProjectionBuilder( "MonitorType" ); }
			}

			/// <summary> Returns a projection for the property "AdminId".</summary>
			public static PropertyProjectionBuilder AdminId
			{
				get { return new PropertyProjectionBuilder( "AdminId" ); }
			}

			/// <summary> Returns a projection for the property "Message".</summary>
			public static PropertyProjectionBuilder Message
			{
				get { return new PropertyProjectionBuilder( "Message" ); }
			}

			/// <summary> Returns a projection for the property "EventDateTime".</summary>
			public static PropertyProjectionBuilder EventDateTime
			{
				get { return new PropertyProjectionBuilder( "EventDateTime" ); }
			}

			/// <summary> Returns a projection for the property "AlarmType".</summary>
			public static PropertyProjectionBuilder AlarmType
			{
				get { return new PropertyProjectionBuilder( "AlarmType" ); }
			}

			/// <summary> Returns a projection for the property "AlertSubject".</summary>
			public static PropertyProjectionBuilder AlertSubject
			{
				get { return new PropertyProjectionBuilder( "AlertSubject" ); }
			}

			/// <summary> Returns a projection for the property "EventType".</summary>
			public static PropertyProjectionBuilder EventType
			{
				get { return new PropertyProjectionBuilder( "EventType" ); }
			}

			/// <summary> Returns a projection for the property "AlertEmail".</summary>
			public static PropertyProjectionBuilder AlertEmail
			{
				get { return new PropertyProjectionBuilder( "AlertEmail" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: MonitorAlarmState

		[CLSCompliant( false )]
		public class MonitorAlarmState
		{
			/// <summary> Returns a projection for the property "Name".</summary>
			public static PropertyProjectionBuilder Name
			{
				get { return new PropertyProjectionBuilder( "Name" ); }
			}

			/// <summary> Returns a projection for the property "Description".</summary>
			public static PropertyProjectionBuilder Description
			{
				get { return new PropertyProjectionBuilder( "Description" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: MonitorCollection

		[CLSCompliant( false )]
		public class MonitorCollection
		{
			/// <summary> Returns a projection for the property "Description".</summary>
			public static PropertyProjectionBuilder Description
			{
				get { return new PropertyProjectionBuilder( "Description" ); }
			}

			/// <summary> Returns a projection for the property "Note".</summary>
			public static PropertyProjectionBuilder Note
			{
				get { return new PropertyProjectionBuilder( "Note" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: MonitorSuspend

		[CLSCompliant( false )]
		public class MonitorSuspend
		{
			/// <summary> Returns a projection for the property "StartSuspend".</summary>
			public static PropertyProjectionBuilder StartSuspend
			{
				get { return new PropertyProjectionBuilder( "StartSuspend" ); }
			}

			/// <summary> Returns a projection for the property "EndSuspend".</summary>
			public static PropertyProjectionBuilder EndSuspend
			{
				get { return new PropertyProjectionBuilder( "EndSuspend" ); }
			}

			/// <summary> Returns a projection for the property "RecurInterval".</summary>
			public static PropertyProjectionBuilder RecurInterval
			{
				get { return new PropertyProjectionBuilder( "RecurInterval" ); }
			}

			/// <summary> Returns a projection for the property "RecurMonth".</summary>
			public static PropertyProjectionBuilder RecurMonth
			{
				get { return new PropertyProjectionBuilder( "RecurMonth" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: SessionFilterSettings

		[CLSCompliant( false )]
		public class SessionFilterSettings
		{
			/// <summary> Returns a projection for the property "AgentName".</summary>
			public static PropertyProjectionBuilder AgentName
			{
				get { return new PropertyProjectionBuilder( "AgentName" ); }
			}

			/// <summary> Returns a projection for the property "GroupName".</summary>
			public static PropertyProjectionBuilder GroupName
			{
				get { return new PropertyProjectionBuilder( "GroupName" ); }
			}

			/// <summary> Returns a projection for the property "MaximumRows".</summary>
			public static PropertyProjectionBuilder MaximumRows
			{
				get { return new PropertyProjectionBuilder( "MaximumRows" ); }
			}

			/// <summary> Returns a projection for the property "StartRowIndex".</summary>
			public static PropertyProjectionBuilder StartRowIndex
			{
				get { return new PropertyProjectionBuilder( "StartRowIndex" ); }
			}

			/// <summary> Returns a projection for the property "ViewId".</summary>
			public static PropertyProjectionBuilder ViewId
			{
				get { return new PropertyProjectionBuilder( "ViewId" ); }
			}

			/// <summary> Returns a projection for the property "ViewName".</summary>
			public static PropertyProjectionBuilder ViewName
			{
				get { return new PropertyProjectionBuilder( "ViewName" ); }
			}

			/// <summary> Returns a projection for the property "ViewChangedDate".</summary>
			public static PropertyProjectionBuilder ViewChangedDate
			{
				get { return new PropertyProjectionBuilder( "ViewChangedDate" ); }
			}

			/// <summary> Returns a projection for the property "UserId".</summary>
			public static PropertyProjectionBuilder UserId
			{
				get { return new PropertyProjectionBuilder( "UserId" ); }
			}
		}

		#endregion

		#region Nested type: SystemInfo

		[CLSCompliant( false )]
		public class SystemInfo
		{
			/// <summary> Returns a projection for the property "OsType".</summary>
			public static PropertyProjectionBuilder OsType
			{
				get { return new PropertyProjectionBuilder( "OsType" ); }
			}

			/// <summary> Returns a projection for the property "OsInfo".</summary>
			public static PropertyProjectionBuilder OsInfo
			{
				get { return new PropertyProjectionBuilder( "OsInfo" ); }
			}

			/// <summary> Returns a projection for the property "ServicePackLevel".</summary>
			public static PropertyProjectionBuilder ServicePackLevel
			{
				get { return new PropertyProjectionBuilder( "ServicePackLevel" ); }
			}

			/// <summary> Returns a projection for the property "LoginName".</summary>
			public static PropertyProjectionBuilder LoginName
			{
				get { return new PropertyProjectionBuilder( "LoginName" ); }
			}

			/// <summary> Returns a projection for the property "CpuArch".</summary>
			public static PropertyProjectionBuilder CpuArch
			{
				get { return new PropertyProjectionBuilder( "CpuArch" ); }
			}

			/// <summary> Returns a projection for the property "AgentId".</summary>
			public static PropertyProjectionBuilder AgentId
			{
				get { return new PropertyProjectionBuilder( "AgentId" ); }
			}
		}

		#endregion

		#region Nested type: Ticket

		[CLSCompliant( false )]
		public class Ticket
		{
			/// <summary> Returns a projection for the property "Summary".</summary>
			public static PropertyProjectionBuilder Summary
			{
				get { return new PropertyProjectionBuilder( "Summary" ); }
			}

			/// <summary> Returns a projection for the property "EmailAddr".</summary>
			public static PropertyProjectionBuilder EmailAddr
			{
				get { return new PropertyProjectionBuilder( "EmailAddr" ); }
			}

			/// <summary> Returns a projection for the property "Creator".</summary>
			public static PropertyProjectionBuilder Creator
			{
				get { return new PropertyProjectionBuilder( "Creator" ); }
			}

			/// <summary> Returns a projection for the property "DueDate".</summary>
			public static PropertyProjectionBuilder DueDate
			{
				get { return new PropertyProjectionBuilder( "DueDate" ); }
			}

			/// <summary> Returns a projection for the property "LastNoteTime".</summary>
			public static PropertyProjectionBuilder LastNoteTime
			{
				get { return new PropertyProjectionBuilder( "LastNoteTime" ); }
			}

			/// <summary> Returns a projection for the property "Id".</summary>
			public static PropertyProjectionBuilder Id
			{
				get { return new PropertyProjectionBuilder( "Id" ); }
			}
		}

		#endregion

		#region Nested type: TicketDescription

		[CLSCompliant( false )]
		public class TicketDescription
		{
			/// <summary> Returns a projection for the property "Description".</summary>
			public static PropertyProjectionBuilder Description
			{
				get { return new PropertyProjectionBuilder( "Description" ); }
			}

			/// <summary> Returns a projection for the property "AdminOnly".</summary>
			public static PropertyProjectionBuilder AdminOnly
			{
				get { return new PropertyProjectionBuilder( "AdminOnly" ); }
			}

			/// <summary> Returns a projection for the property "NoteTime".</summary>
			public static PropertyProjectionBuilder NoteTime
			{
				get { return new PropertyProjectionBuilder( "dummy.NoteTime" ); }
			}

			/// <summary> Returns a projection for the property "Author".</summary>
			public static PropertyProjectionBuilder Author
			{
				get { return new PropertyProjectionBuilder( "dummy.Author" ); }
			}
		}

		#endregion
	}
}
