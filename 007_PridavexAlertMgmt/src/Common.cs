/*
 * Shared constants for the alert classes: monitor type codes 0 to 7, monitor collection codes 0 to
 * 16, event log types with -1 for none, and default registration ids for system (9998) and agent
 * (9999) alerts. It also holds the handler endpoint names, the unspecified template id 0, the two
 * email formats and the script naming values. They are static readonly fields rather than const,
 * so their values are read at run time from this assembly instead of being copied into callers
 * when they compile.
 */
namespace Pridavex.AlertMgmt
{
/// <summary>
/// Summary description for Common
/// </summary>
public static class Common
{
  public static readonly int MONITOR_TYPE_COUNTER   = 0;
  public static readonly int MONITOR_TYPE_SERVICE   = 1;
  public static readonly int MONITOR_TYPE_PROCESS   = 2;
  public static readonly int MONITOR_TYPE_SNMPGET   = 3;
  public static readonly int MONITOR_TYPE_ALERT     = 4;
  public static readonly int MONITOR_TYPE_SYSCHECK  = 5;
  public static readonly int MONITOR_TYPE_EPS       = 6;
  public static readonly int MONITOR_TYPE_LOGMONITORING = 7;

  public static readonly int MONITOR_COLLECTION_OTHER       = 0;
  public static readonly int MONITOR_COLLECTION_ALERTS      = 1;
  public static readonly int MONITOR_COLLECTION_SYSTEMDOWN  = 2;
  public static readonly int MONITOR_COLLECTION_MAILSERVER  = 3;
  public static readonly int MONITOR_COLLECTION_PERFORMANCE = 4;
  public static readonly int MONITOR_COLLECTION_NETWORK     = 5;
  public static readonly int MONITOR_COLLECTION_FIREWALLROUTER = 6;
  public static readonly int MONITOR_COLLECTION_SECURITY    = 7;
  public static readonly int MONITOR_COLLECTION_DATABASESERVER = 8;
  public static readonly int MONITOR_COLLECTION_EVENTS      = 9;
  public static readonly int MONITOR_COLLECTION_SERVICES    = 10;
  public static readonly int MONITOR_COLLECTION_PROCESSES   = 11;
  public static readonly int MONITOR_COLLECTION_PATCH       = 12;
  public static readonly int MONITOR_COLLECTION_BUDR        = 13;
  public static readonly int MONITOR_COLLECTION_LOWDISK     = 14;
  public static readonly int MONITOR_COLLECTION_SYSTEMCHECK = 15;
  public static readonly int MONITOR_COLLECTION_LOGMONITORING = 16;

	public static readonly int LOG_TYPE_NONE					= -1;
	public static readonly int LOG_TYPE_SYSTEM				= 0;
	public static readonly int LOG_TYPE_APPLICATION		= 1;
	public static readonly int LOG_TYPE_SECURITY			= 2;

	/// <summary>
	/// AddTicketParameter checks TicketParameters.MaxAllowed rather than this field.
	/// </summary>
	public static readonly int MAX_TICKET_SOURCE_PARAMS = 6;

	public static readonly int DEFAULT_SYSTEMALERT_REGISTRATION_ID = 9998;

	/// <summary>
	/// Starting AlertRegistrationId of every new AgentAlert; the creation methods overwrite it with
	/// the caller's id.
	/// </summary>
	public static readonly int DEFAULT_AGENTALERT_REGISTRATION_ID = 9999;

	public static readonly string ENDPOINT_SYSTEM = "Alerts.GeneralAlert.SystemHandler";

	public static readonly string ENDPOINT_AGENT = "Alerts.GeneralAlert.AgentHandler";
	
	/// <summary>
	/// Starting template id of an AgentAlert until InitializeAlert reads one from the database.
	/// </summary>
	public static readonly int ALERT_TEMPLATE_ID_UNSPECIFIED = 0;

	/// <summary>
	/// EmailConfig.EmailType accepts only this value and EMAILTYPE_HTML, compared after
	/// upper-casing.
	/// </summary>
	public static readonly string EMAILTYPE_TEXT = "TEXT";

	public static readonly string EMAILTYPE_HTML = "HTML";

  public static readonly string ALERT_SCRIPT_NAME_PREFIX = "Alert-";

	public static readonly string ALERT_SCRIPT_TYPE = "AlertScript";
}
}
