/*
 * Defines the contract every alert type implements: a registration id, timestamp, template
 * parameters, and email and script settings, plus five in-memory members marked XmlIgnore.
 */
using System;
using System.Xml.Serialization;

namespace Pridavex.AlertMgmt
{
    public interface IBaseAlert
    {
        int AlertRegistrationId { get; set; }
        DateTime AlertDateTime { get; set; }
        TemplateParameters AlertTemplateParameters { get; set; }
        EmailConfig EmailConfig { get; set; }
        ScriptConfig ScriptConfig { get; set; }
        /// <summary>
        /// SystemAlert also marks these five members XmlIgnore on its own properties, so they stay
        /// out of its serialized form.
        /// </summary>
        [XmlIgnore]
        int AlertTemplateId { get; set; }
        [XmlIgnore]
        int MonitorType { get; set; }
        [XmlIgnore]
        int MonitorCollectionId { get; set; }
        [XmlIgnore]
        int LegacyAlertType { get; set; }
        [XmlIgnore]
        string AlertName { get; set; }
    }
}
