/*
 * Holds one agent-raised alert as an XML-serializable object. The agent settings, ticket and
 * template parameters, email settings and script settings are written as child elements, and the
 * registration id and time are written as attributes. The IBaseAlert members (template id, monitor
 * type, collection id, name and legacy type) are marked XmlIgnore, so the XML does not carry them.
 * AlertHelpers.InitializeAlert fills them from the database by registration id. Every field starts
 * with a default value, so a new instance has no null parts until a setter is given null.
 */
using System;
using System.Xml.Serialization;

namespace Pridavex.AlertMgmt
{
[Serializable, 
XmlRoot("AgentAlert")]
public class AgentAlert : IBaseAlert
{
	#region -- Private Members --
	private AgentAlertConfig     agentAlertConfig = new AgentAlertConfig();
	private int alertRegistrationId = Common.DEFAULT_AGENTALERT_REGISTRATION_ID;
	/// <summary>
	/// Set in local time when the object is constructed; deserializing replaces it when the
	/// AlertDateTime attribute is present.
	/// </summary>
	private DateTime  alertDateTime = System.DateTime.Now;
	private TemplateParameters   alertTemplateParameters = new TemplateParameters();
	private TicketParameters     alertTicketParameters = new TicketParameters();
	private EmailConfig emailConfig = new EmailConfig();
	private ScriptConfig scriptConfig = new ScriptConfig();
	
	private int alertTemplateId = Common.ALERT_TEMPLATE_ID_UNSPECIFIED;
	private int legacyAlertType;
  private int monitorType = Common.MONITOR_TYPE_ALERT;
  private int monitorCollectionId = Common.MONITOR_COLLECTION_ALERTS;
  private string alertName = string.Empty;
  #endregion

  [XmlElement("AgentAlertConfig")]
  public AgentAlertConfig AgentAlertConfig
  {
    get{ return agentAlertConfig; }
    set{ agentAlertConfig = value; }
  }

  [XmlElement("TicketParameters")]
  public TicketParameters AlertTicketParameters
  {
    get{ return alertTicketParameters; }
    set{ alertTicketParameters = value; }
  }
  
  [XmlAttribute("AlertRegistrationId")]
  public int AlertRegistrationId
  {
    get{ return alertRegistrationId; }
    set{ alertRegistrationId = value; }
  }

  [XmlAttribute("AlertDateTime")]
  public DateTime AlertDateTime
  {
    get{ return alertDateTime; }
    set{ alertDateTime = value; }
  }

  [XmlElement("TemplateParameters")]
  public TemplateParameters AlertTemplateParameters
  {
    get{ return alertTemplateParameters; }
    set{ alertTemplateParameters = value; }
  }

	[XmlElement("EmailConfig")]
	public EmailConfig EmailConfig
	{
		get{ return emailConfig; }
		set{ emailConfig = value; }
	}

	[XmlElement("ScriptConfig")]
	public ScriptConfig ScriptConfig
	{
		get{ return scriptConfig; }
		set{ scriptConfig = value; }
	}

	#region -- IBaseAlert Interface Implementation --

	[XmlIgnore]
	public int AlertTemplateId
	{
		get{ return alertTemplateId; }
		set{ alertTemplateId = value;}
	}

  [XmlIgnore]
  public int MonitorType
  {
    get{ return monitorType; }
    set
    { 
      monitorType = value;
      // Negative values fall back to MONITOR_TYPE_ALERT (4); zero and positive values are kept as
      // given, even if they are not one of the Common codes.
      if (monitorType < 0) monitorType = Common.MONITOR_TYPE_ALERT;
    }
  }

  [XmlIgnore]
  public int MonitorCollectionId
  {
    get{ return monitorCollectionId; }
    set
    { 
      monitorCollectionId = value;
      // Negative values fall back to MONITOR_COLLECTION_ALERTS (1); any other value is stored
      // unchanged.
      if (monitorCollectionId < 0) monitorCollectionId = Common.MONITOR_COLLECTION_ALERTS;
    }
  }

  [XmlIgnore]
  public string AlertName
  {
    get{ return alertName; }
    // Null or empty becomes an empty string, and other values are trimmed, so " Disk " is stored
    // as "Disk".
    set{ alertName = string.IsNullOrEmpty(value) ? string.Empty : value.Trim(); }
  }

	[XmlIgnore]
	public int LegacyAlertType
	{
		get{ return legacyAlertType; }
		set{ legacyAlertType = value; }
	}

	#endregion
}
}
