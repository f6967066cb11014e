namespace Pridavex.Model.Query
{
	using System;
	
	using NHibernate;
	using NHibernate.SqlCommand;
	
	using Pridavex.Model;
	
	/// <summary>
	/// Provides type safe, refactor friendly way to construct queries using native C# syntax.
	/// Requires Source Generator that generates the required helper methods from mapping files.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NHibernate.Query.Generator", "1.0.0.0")]
	public partial class Where
	{
		#region Root Query Builders
		
			[CLSCompliant(false)]
			public static Where.Root_Query_Agent Agent
			{
				get
				{
					return new Where.Root_Query_Agent();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_AgentGroup AgentGroup
			{
				get
				{
					return new Where.Root_Query_AgentGroup();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_AgentSettings AgentSettings
			{
				get
				{
					return new Where.Root_Query_AgentSettings();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_AgentStats AgentStats
			{
				get
				{
					return new Where.Root_Query_AgentStats();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_Application Application
			{
				get
				{
					return new Where.Root_Query_Application();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_AuditLogEntry AuditLogEntry
			{
				get
				{
					return new Where.Root_Query_AuditLogEntry();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_AVFeature AVFeature
			{
				get
				{
					return new Where.Root_Query_AVFeature();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_AVClientEvent AVClientEvent
			{
				get
				{
					return new Where.Root_Query_AVClientEvent();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_AVLogSettings AVLogSettings
			{
				get
				{
					return new Where.Root_Query_AVLogSettings();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_AVManager AVManager
			{
				get
				{
					return new Where.Root_Query_AVManager();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_AVProfile AVProfile
			{
				get
				{
					return new Where.Root_Query_AVProfile();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_AVFileMonitorSettings AVFileMonitorSettings
			{
				get
				{
					return new Where.Root_Query_AVFileMonitorSettings();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_AVScanSettings AVScanSettings
			{
				get
				{
					return new Where.Root_Query_AVScanSettings();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_AVUpdateSettings AVUpdateSettings
			{
				get
				{
					return new Where.Root_Query_AVUpdateSettings();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_AVThreat AVThreat
			{
				get
				{
					return new Where.Root_Query_AVThreat();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_ConfigAuditLogEntry ConfigAuditLogEntry
			{
				get
				{
					return new Where.Root_Query_ConfigAuditLogEntry();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_Job Job
			{
				get
				{
					return new Where.Root_Query_Job();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_AlertTemplate AlertTemplate
			{
				get
				{
					return new Where.Root_Query_AlertTemplate();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_AlertTemplateDefault AlertTemplateDefault
			{
				get
				{
					return new Where.Root_Query_AlertTemplateDefault();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_LicenseByGroup LicenseByGroup
			{
				get
				{
					return new Where.Root_Query_LicenseByGroup();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_PatchFeature PatchFeature
			{
				get
				{
					return new Where.Root_Query_PatchFeature();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_ProfileShareSettings ProfileShareSettings
			{
				get
				{
					return new Where.Root_Query_ProfileShareSettings();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_Script Script
			{
				get
				{
					return new Where.Root_Query_Script();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_ScriptAction ScriptAction
			{
				get
				{
					return new Where.Root_Query_ScriptAction();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_DefineConstant DefineConstant
			{
				get
				{
					return new Where.Root_Query_DefineConstant();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_DefineAgentTempDirectoryPath DefineAgentTempDirectoryPath
			{
				get
				{
					return new Where.Root_Query_DefineAgentTempDirectoryPath();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_DefineAgentInstallDirectoryPath DefineAgentInstallDirectoryPath
			{
				get
				{
					return new Where.Root_Query_DefineAgentInstallDirectoryPath();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_DefineAgentName DefineAgentName
			{
				get
				{
					return new Where.Root_Query_DefineAgentName();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_DefineRegistryValue DefineRegistryValue
			{
				get
				{
					return new Where.Root_Query_DefineRegistryValue();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_DeleteRegistryValue DeleteRegistryValue
			{
				get
				{
					return new Where.Root_Query_DeleteRegistryValue();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_ExecuteSqlCommand ExecuteSqlCommand
			{
				get
				{
					return new Where.Root_Query_ExecuteSqlCommand();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_ExecuteFile ExecuteFile
			{
				get
				{
					return new Where.Root_Query_ExecuteFile();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_ExecuteDLL ExecuteDLL
			{
				get
				{
					return new Where.Root_Query_ExecuteDLL();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_WriteFile WriteFile
			{
				get
				{
					return new Where.Root_Query_WriteFile();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_DeleteFile DeleteFile
			{
				get
				{
					return new Where.Root_Query_DeleteFile();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_WriteDirectory WriteDirectory
			{
				get
				{
					return new Where.Root_Query_WriteDirectory();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_SetRegistryValue SetRegistryValue
			{
				get
				{
					return new Where.Root_Query_SetRegistryValue();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_ScheduleScript ScheduleScript
			{
				get
				{
					return new Where.Root_Query_ScheduleScript();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_ExecuteScript ExecuteScript
			{
				get
				{
					return new Where.Root_Query_ExecuteScript();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_ConditionalStatement ConditionalStatement
			{
				get
				{
					return new Where.Root_Query_ConditionalStatement();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_CollectAuditInfo CollectAuditInfo
			{
				get
				{
					return new Where.Root_Query_CollectAuditInfo();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_Pause Pause
			{
				get
				{
					return new Where.Root_Query_Pause();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_GetUrl GetUrl
			{
				get
				{
					return new Where.Root_Query_GetUrl();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_UndefinedScriptAction UndefinedScriptAction
			{
				get
				{
					return new Where.Root_Query_UndefinedScriptAction();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_UseCredentials UseCredentials
			{
				get
				{
					return new Where.Root_Query_UseCredentials();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_ExecuteShellCommand ExecuteShellCommand
			{
				get
				{
					return new Where.Root_Query_ExecuteShellCommand();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_ScriptCallbackPage ScriptCallbackPage
			{
				get
				{
					return new Where.Root_Query_ScriptCallbackPage();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_ScriptIfCondition ScriptIfCondition
			{
				get
				{
					return new Where.Root_Query_ScriptIfCondition();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_IfTrue IfTrue
			{
				get
				{
					return new Where.Root_Query_IfTrue();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_IfApplicationRunning IfApplicationRunning
			{
				get
				{
					return new Where.Root_Query_IfApplicationRunning();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_IfRegistryValue IfRegistryValue
			{
				get
				{
					return new Where.Root_Query_IfRegistryValue();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_IfUserAnswersYes IfUserAnswersYes
			{
				get
				{
					return new Where.Root_Query_IfUserAnswersYes();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_IfUserLoggedIn IfUserLoggedIn
			{
				get
				{
					return new Where.Root_Query_IfUserLoggedIn();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_IfVariable IfVariable
			{
				get
				{
					return new Where.Root_Query_IfVariable();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_IfServiceRunning IfServiceRunning
			{
				get
				{
					return new Where.Root_Query_IfServiceRunning();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_IfRegistryKeyExists IfRegistryKeyExists
			{
				get
				{
					return new Where.Root_Query_IfRegistryKeyExists();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_IfFileExists IfFileExists
			{
				get
				{
					return new Where.Root_Query_IfFileExists();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_IfEvaluate IfEvaluate
			{
				get
				{
					return new Where.Root_Query_IfEvaluate();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_IfCheck64BitRegistryValue IfCheck64BitRegistryValue
			{
				get
				{
					return new Where.Root_Query_IfCheck64BitRegistryValue();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_IfTest64BitRegistryKey IfTest64BitRegistryKey
			{
				get
				{
					return new Where.Root_Query_IfTest64BitRegistryKey();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_ScriptStatus ScriptStatus
			{
				get
				{
					return new Where.Root_Query_ScriptStatus();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_SeatLicense SeatLicense
			{
				get
				{
					return new Where.Root_Query_SeatLicense();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_SystemTrayMenuItem SystemTrayMenuItem
			{
				get
				{
					return new Where.Root_Query_SystemTrayMenuItem();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_User User
			{
				get
				{
					return new Where.Root_Query_User();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_UserGroup UserGroup
			{
				get
				{
					return new Where.Root_Query_UserGroup();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_AVHistoricalThreat AVHistoricalThreat
			{
				get
				{
					return new Where.Root_Query_AVHistoricalThreat();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_PridavexProperty PridavexProperty
			{
				get
				{
					return new Where.Root_Query_PridavexProperty();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_AVAlarmSet AVAlarmSet
			{
				get
				{
					return new Where.Root_Query_AVAlarmSet();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_AVAlarmSetAssignment AVAlarmSetAssignment
			{
				get
				{
					return new Where.Root_Query_AVAlarmSetAssignment();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_AVAlert AVAlert
			{
				get
				{
					return new Where.Root_Query_AVAlert();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_AVConflictingApp AVConflictingApp
			{
				get
				{
					return new Where.Root_Query_AVConflictingApp();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_AVExchangeLogMessage AVExchangeLogMessage
			{
				get
				{
					return new Where.Root_Query_AVExchangeLogMessage();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_BatchUpdate BatchUpdate
			{
				get
				{
					return new Where.Root_Query_BatchUpdate();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_DashletConfig DashletConfig
			{
				get
				{
					return new Where.Root_Query_DashletConfig();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_TELSAVIAUserSettings TELSAVIAUserSettings
			{
				get
				{
					return new Where.Root_Query_TELSAVIAUserSettings();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_MonitorAlarm MonitorAlarm
			{
				get
				{
					return new Where.Root_Query_MonitorAlarm();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_MonitorAlarmState MonitorAlarmState
			{
				get
				{
					return new Where.Root_Query_MonitorAlarmState();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_MonitorCollection MonitorCollection
			{
				get
				{
					return new Where.Root_Query_MonitorCollection();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_MonitorSuspend MonitorSuspend
			{
				get
				{
					return new Where.Root_Query_MonitorSuspend();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_SessionFilterSettings SessionFilterSettings
			{
				get
				{
					return new Where.Root_Query_SessionFilterSettings();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_SystemInfo SystemInfo
			{
				get
				{
					return new Where.Root_Query_SystemInfo();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_Ticket Ticket
			{
				get
				{
					return new Where.Root_Query_Ticket();
				}
			}
			[CLSCompliant(false)]
			public static Where.Root_Query_TicketDescription TicketDescription
			{
				get
				{
					return new Where.Root_Query_TicketDescription();
				}
			}
		#endregion
		
		#region Query Builders
		
		[CLSCompliant(false)]
		public class Query_Agent<T1> : QueryBuilder<T1>
		{
			public Query_Agent() : this(null, "this", null)
			{
			}
			
			public Query_Agent(QueryBuilder<T1> parent, string name, string associationPath)
				: base(parent, name, associationPath)
			{
			}
			
			public Query_Agent(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
				: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{
			}
			
			public virtual PropertyQueryBuilder<T1> FullName
			{
				get
				{
					string entityName = associationPath;
					PropertyQueryBuilder<T1> lob =
						new PropertyQueryBuilder<T1>(null, "FullName", entityName);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
			
			public virtual PropertyQueryBuilder<T1> DisplayName
			{
				get
				{
					string entityName = associationPath;
					PropertyQueryBuilder<T1> lob =
						new PropertyQueryBuilder<T1>(null, "DisplayName", entityName);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
			
			public virtual PropertyQueryBuilder<T1> GroupName
			{
				get
				{
					string entityName = associationPath;
					PropertyQueryBuilder<T1> lob =
						new PropertyQueryBuilder<T1>(null, "GroupName", entityName);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
			
			public virtual PropertyQueryBuilder<T1> Name
			{
				get
				{
					string entityName = associationPath;
					PropertyQueryBuilder<T1> lob =
						new PropertyQueryBuilder<T1>(null, "Name", entityName);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
			
			public virtual PropertyQueryBuilder<T1> PartitionId
			{
				get
				{
					string entityName = associationPath;
					PropertyQueryBuilder<T1> lob =
						new PropertyQueryBuilder<T1>(null, "PartitionId", entityName);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
			
			public virtual PropertyQueryBuilder<T1> MachGroupGuid
			{
				get
				{
					string entityName = associationPath;
					PropertyQueryBuilder<T1> lob =
						new PropertyQueryBuilder<T1>(null, "MachGroupGuid", entityName);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
			
			public virtual IdQueryBuilder<T1> Id
			{
				get
				{
					string entityName = associationPath;
					IdQueryBuilder<T1> lob =
						new IdQueryBuilder<T1>(null, "Id", entityName);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
			
			public virtual Query_AgentSettings<T1> Settings
			{
				get
				{
					string entityName = associationPath;
					entityName += ".Settings";
					Query_AgentSettings<T1> lob =
						new Query_AgentSettings<T1>(null, "Settings", entityName, true);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
			
			public virtual Query_AgentStats<T1> Stats
			{
				get
				{
					string entityName = associationPath;
					entityName += ".Stats";
					Query_AgentStats<T1> lob =
						new Query_AgentStats<T1>(null, "Stats", entityName, true);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
			
			public virtual Query_SystemInfo<T1> SystemInfo
			{
				get
				{
					string entityName = associationPath;
					entityName += ".SystemInfo";
					Query_SystemInfo<T1> lob =
						new Query_SystemInfo<T1>(null, "SystemInfo", entityName, true);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
			
			public virtual Query_AVFeature<T1> Antivirus
			{
				get
				{
					string entityName = associationPath;
					entityName += ".Antivirus";
					Query_AVFeature<T1> lob =
						new Query_AVFeature<T1>(null, "Antivirus", entityName, true);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
			
			public virtual Query_PatchFeature<T1> Patch
			{
				get
				{
					string entityName = associationPath;
					entityName += ".Patch";
					Query_PatchFeature<T1> lob =
						new Query_PatchFeature<T1>(null, "Patch", entityName, true);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
			
			public virtual Query_Collection_Applications Applications
			{
				get
				{
					string entityName = associationPath;
					entityName += ".Applications";
					
					return new Query_Collection_Applications(this, "Applications", entityName);
				}
			}
			
			public virtual Query_Collection_SystemTrayMenuItems SystemTrayMenuItems
			{
				get
				{
					string entityName = associationPath;
					entityName += ".SystemTrayMenuItems";
					
					return new Query_Collection_SystemTrayMenuItems(this, "SystemTrayMenuItems", entityName);
				}
			}
			
			[CLSCompliant(false)]
			public class Query_Collection_Applications : CollectionQueryBuilder<T1>
			{
				public Query_Collection_Applications(QueryBuilder<T1> parent, string name, string associationPath)
					: base(parent, name, associationPath)
				{
				}
				
				public virtual Query_Application<T1> With()
				{
					Query_Application<T1> result = new Query_Application<T1>(this, myName, associationPath);

					result.joinType = NHibernate.SqlCommand.JoinType.InnerJoin;
					result.fetchMode = NHibernate.FetchMode.Default;
					result.ShouldSkipJoinOnIdEquality = true;

					return result;
				}
				
				public virtual Query_Application<T1> With(NHibernate.SqlCommand.JoinType joinType)
				{
					Query_Application<T1> result = new Query_Application<T1>(this, myName, associationPath);

					result.joinType = joinType;
					result.fetchMode = NHibernate.FetchMode.Default;
					result.ShouldSkipJoinOnIdEquality = true;

					return result;
				}
				
				public virtual Query_Application<T1> With(NHibernate.FetchMode fetchMode)
				{
					Query_Application<T1> result = new Query_Application<T1>(this, myName, associationPath);

					result.joinType = NHibernate.SqlCommand.JoinType.InnerJoin;
					result.fetchMode = fetchMode;
					result.ShouldSkipJoinOnIdEquality = true;

					return result;
				}
				
				public virtual Query_Application<T1> With(NHibernate.SqlCommand.JoinType joinType, NHibernate.FetchMode fetchMode)
				{
					Query_Application<T1> result = new Query_Application<T1>(this, myName, associationPath);

					result.joinType = joinType;
					result.fetchMode = fetchMode;
					result.ShouldSkipJoinOnIdEquality = true;

					return result;
				}
			}
			
			[CLSCompliant(false)]
			public class Query_Collection_SystemTrayMenuItems : CollectionQueryBuilder<T1>
			{
				public Query_Collection_SystemTrayMenuItems(QueryBuilder<T1> parent, string name, string associationPath)
					: base(parent, name, associationPath)
				{
				}
				
				public virtual Query_SystemTrayMenuItem<T1> With()
				{
					Query_SystemTrayMenuItem<T1> result = new Query_SystemTrayMenuItem<T1>(this, myName, associationPath);

					result.joinType = NHibernate.SqlCommand.JoinType.InnerJoin;
					result.fetchMode = NHibernate.FetchMode.Default;
					result.ShouldSkipJoinOnIdEquality = true;

					return result;
				}
				
				public virtual Query_SystemTrayMenuItem<T1> With(NHibernate.SqlCommand.JoinType joinType)
				{
					Query_SystemTrayMenuItem<T1> result = new Query_SystemTrayMenuItem<T1>(this, myName, associationPath);

					result.joinType = joinType;
					result.fetchMode = NHibernate.FetchMode.Default;
					result.ShouldSkipJoinOnIdEquality = true;

					return result;
				}
				
				public virtual Query_SystemTrayMenuItem<T1> With(NHibernate.FetchMode fetchMode)
				{
					Query_SystemTrayMenuItem<T1> result = new Query_SystemTrayMenuItem<T1>(this, myName, associationPath);

					result.joinType = NHibernate.SqlCommand.JoinType.InnerJoin;
					result.fetchMode = fetchMode;
					result.ShouldSkipJoinOnIdEquality = true;

					return result;
				}
				
				public virtual Query_SystemTrayMenuItem<T1> With(NHibernate.SqlCommand.JoinType joinType, NHibernate.FetchMode fetchMode)
				{
					Query_SystemTrayMenuItem<T1> result = new Query_SystemTrayMenuItem<T1>(this, myName, associationPath);

					result.joinType = joinType;
					result.fetchMode = fetchMode;
					result.ShouldSkipJoinOnIdEquality = true;

					return result;
				}
			}
		}
		
		[CLSCompliant(false)]
		public class Root_Query_Agent : Query_Agent<Agent>
		{
			public Root_Query_Agent()
			{
			}
		}
		[CLSCompliant(false)]
		public class Query_AgentGroup<T1> : QueryBuilder<T1>
		{
			public Query_AgentGroup() : this(null, "this", null)
			{
			}
			
			public Query_AgentGroup(QueryBuilder<T1> parent, string name, string associationPath)
				: base(parent, name, associationPath)
			{
			}
			
			public Query_AgentGroup(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
				: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{
			}
			
			public virtual IdQueryBuilder<T1> Name
			{
				get
				{
					string entityName = associationPath;
					IdQueryBuilder<T1> lob =
						new IdQueryBuilder<T1>(null, "Name", entityName);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
		}
		
		[CLSCompliant(false)]
		public class Root_Query_AgentGroup : Query_AgentGroup<AgentGroup>
		{
			public Root_Query_AgentGroup()
			{
			}
		}
		[CLSCompliant(false)]
		public class Query_AgentSettings<T1> : QueryBuilder<T1>
		{
			public Query_AgentSettings() : this(null, "this", null)
			{
			}
			
			public Query_AgentSettings(QueryBuilder<T1> parent, string name, string associationPath)
				: base(parent, name, associationPath)
			{
			}
			
			public Query_AgentSettings(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
				: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{
			}
			
			public virtual PropertyQueryBuilder<T1> Version
			{
				get
				{
					string entityName = associationPath;
					PropertyQueryBuilder<T1> lob =
						new PropertyQueryBuilder<T1>(null, "Version", entityName);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
			
			public virtual PropertyQueryBuilder<T1> TempDir
			{
				get
				{
					string entityName = associationPath;
					PropertyQueryBuilder<T1> lob =
						new PropertyQueryBuilder<T1>(null, "TempDir", entityName);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
			
			public virtual PropertyQueryBuilder<T1> TimezoneOffset
			{
				get
				{
					string entityName = associationPath;
					PropertyQueryBuilder<T1> lob =
						new PropertyQueryBuilder<T1>(null, "TimezoneOffset", entityName);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
			
			public virtual PropertyQueryBuilder<T1> ExchangeInstalled
			{
				get
				{
					string entityName = associationPath;
					PropertyQueryBuilder<T1> lob =
						new PropertyQueryBuilder<T1>(null, "ExchangeInstalled", entityName);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
			
			public virtual PropertyQueryBuilder<T1> ExchangeMailboxCount
			{
				get
				{
					string entityName = associationPath;
					PropertyQueryBuilder<T1> lob =
						new PropertyQueryBuilder<T1>(null, "ExchangeMailboxCount", entityName);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
			
			public virtual PropertyQueryBuilder<T1> Suspended
			{
				get
				{
					string entityName = associationPath;
					PropertyQueryBuilder<T1> lob =
						new PropertyQueryBuilder<T1>(null, "Suspended", entityName);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
			
			public virtual PropertyQueryBuilder<T1> ShowTooltip
			{
				get
				{
					string entityName = associationPath;
					PropertyQueryBuilder<T1> lob =
						new PropertyQueryBuilder<T1>(null, "ShowTooltip", entityName);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
			
			public virtual PropertyQueryBuilder<T1> TooltipNotes
			{
				get
				{
					string entityName = associationPath;
					PropertyQueryBuilder<T1> lob =
						new PropertyQueryBuilder<T1>(null, "TooltipNotes", entityName);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
			
			public virtual IdQueryBuilder<T1> AgentId
			{
				get
				{
					string entityName = associationPath;
					IdQueryBuilder<T1> lob =
						new IdQueryBuilder<T1>(null, "AgentId", entityName);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
			
			public virtual Query_Agent<T1> Agent
			{
				get
				{
					string entityName = associationPath;
					entityName += ".Agent";
					Query_Agent<T1> lob =
						new Query_Agent<T1>(null, "Agent", entityName, true);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
		}
		
		[CLSCompliant(false)]
		public class Root_Query_AgentSettings : Query_AgentSettings<AgentSettings>
		{
			public Root_Query_AgentSettings()
			{
			}
		}
		[CLSCompliant(false)]
		public partial class Query_AgentStats<T1> : QueryBuilder<T1>
		{
			public Query_AgentStats() : this(null, "this", null)
			{
			}
			
			public Query_AgentStats(QueryBuilder<T1> parent, string name, string associationPath)
				: base(parent, name, associationPath)
			{
			}
			
			public Query_AgentStats(QueryBuilder<T1> parent, string name, string associationPath, bool backTrackAssociationOnEquality)
				: base(parent, name, associationPath, backTrackAssociationOnEquality)
			{
			}
			
			public virtual PropertyQueryBuilder<T1> ConnectionState
			{
				get
				{
					string entityName = associationPath;
					PropertyQueryBuilder<T1> lob =
						new PropertyQueryBuilder<T1>(null, "ConnectionState", entityName);
					lob.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
					return lob;
				}
			}
		}
	
		#endregion
	}
}
