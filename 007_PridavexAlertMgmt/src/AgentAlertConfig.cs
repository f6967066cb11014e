/*
 * Carries the per-agent switches of an agent alert, all as XML attributes: the agent id, whether
 * to raise an alarm or a ticket, a log type and an event id. LogType starts at LOG_TYPE_NONE (-1),
 * the event id at 0 and the agent id empty.
 */
using System;
using System.Xml.Serialization;

namespace Pridavex.AlertMgmt
{
[Serializable, 
 XmlRoot("AgentAlertConfig")]
public class AgentAlertConfig
{
  #region -- Private Members --
  private string alertAgentGuid = string.Empty;
  private bool createAlarm = false;
  private bool generateTicket = false;
  private int logType = Common.LOG_TYPE_NONE;
	private int eventId = 0;
  #endregion

  [XmlAttribute("AlertAgentGuid")]
  public string AlertAgentGuid
  {
    get{ return alertAgentGuid; }
    // Null becomes an empty string, and other values are trimmed.
    set{ alertAgentGuid = string.IsNullOrEmpty(value) ? string.Empty : value.Trim(); }
  }
 
  [XmlAttribute("CreateAlarm")]
  public bool CreateAlarm
  {
    get{ return createAlarm; }
    set{ createAlarm = value; }
  }

  [XmlAttribute("GenerateTicket")]
  public bool GenerateTicket
  {
    get{ return generateTicket; }
    set{ generateTicket = value; }
  }

  [XmlAttribute("LogType")]
  public int LogType
  {
    get{ return logType; }
    set{ logType = value; }
  }

  [XmlAttribute("EventId")]
  public int EventId
  {
    get{ return eventId; }
    set{ eventId = value; }
  }
}
}
