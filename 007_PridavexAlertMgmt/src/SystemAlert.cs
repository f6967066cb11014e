/*
 * Implements IBaseAlert as a concrete alert that XmlSerializer writes as a SystemAlert element.
 * The registration id and timestamp become attributes, and the template, email and script settings
 * become child elements. Every field starts from a default, so a new instance already has non-null
 * child objects and serializes without setup. Members marked XmlIgnore live only in memory, and a
 * deserialized instance carries their defaults until code sets them.
 */
using System;
using System.Xml.Serialization;

namespace Pridavex.AlertMgmt
{
    [Serializable]
    [XmlRootAttribute("SystemAlert")]
    public class SystemAlert : IBaseAlert
    {
        private int alertRegistrationId = Common.DEFAULT_SYSTEMALERT_REGISTRATION_ID;
        /// <summary>
        /// Captured in local time when the object is constructed; deserialization replaces it when
        /// the attribute is present.
        /// </summary>
        private DateTime alertDateTime = DateTime.Now;
        /// <summary>
        /// Created up front so these getters return non-null objects unless a caller assigns null.
        /// </summary>
        private TemplateParameters alertTemplateParameters = new TemplateParameters();
        private EmailConfig emailConfig = new EmailConfig();
        private ScriptConfig scriptConfig = new ScriptConfig();

        private int alertTemplateId = Common.ALERT_TEMPLATE_ID_UNSPECIFIED;
        private int monitorType = Common.MONITOR_TYPE_ALERT;
        private int monitorCollectionId = Common.MONITOR_COLLECTION_ALERTS;
        private string alertName = string.Empty;
        private int legacyAlertType = 0;

        [XmlAttribute("AlertRegistrationId")]
        public int AlertRegistrationId
        {
            get { return alertRegistrationId; }
            set { alertRegistrationId = value; }
        }

        [XmlAttribute("AlertDateTime")]
        public DateTime AlertDateTime
        {
            get { return alertDateTime; }
            set { alertDateTime = value; }
        }

        [XmlElement("TemplateParameters")]
        public TemplateParameters AlertTemplateParameters
        {
            get { return alertTemplateParameters; }
            set { alertTemplateParameters = value; }
        }

        [XmlElement("EmailConfig")]
        public EmailConfig EmailConfig
        {
            get { return emailConfig; }
            set { emailConfig = value; }
        }

        [XmlElement("ScriptConfig")]
        public ScriptConfig ScriptConfig
        {
            get { return scriptConfig; }
            set { scriptConfig = value; }
        }

        [XmlIgnore]
        public int AlertTemplateId
        {
            get { return alertTemplateId; }
            set { alertTemplateId = value; }
        }

        [XmlIgnore]
        public int MonitorType
        {
            get { return monitorType; }
            set 
            { 
                monitorType = value;
                // Any negative value falls back to the default, e.g. -1 becomes
                // Common.MONITOR_TYPE_ALERT; zero and positive values are kept as given.
                if (monitorType < 0)
                {
                    monitorType = Common.MONITOR_TYPE_ALERT;
                }
            }
        }

        [XmlIgnore]
        public int MonitorCollectionId
        {
            get { return monitorCollectionId; }
            set 
            { 
                monitorCollectionId = value;
                // Same rule as MonitorType: negative values revert to
                // Common.MONITOR_COLLECTION_ALERTS.
                if (monitorCollectionId < 0)
                {
                    monitorCollectionId = Common.MONITOR_COLLECTION_ALERTS;
                }
            }
        }

        [XmlIgnore]
        public string AlertName
        {
            get { return alertName; }
            // Null or empty is stored as empty and other names are trimmed, so the getter never
            // returns null.
            set { alertName = (string.IsNullOrEmpty(value)) ? string.Empty : value.Trim(); }
        }

        [XmlIgnore]
        public int LegacyAlertType
        {
            get { return legacyAlertType; }
            set { legacyAlertType = value; }
        }
    }
}
