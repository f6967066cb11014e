/*
 * Decides whether an antivirus client event should raise a protection-disabled alarm, and sends
 * the matching agent alert to a remote web service. ProcessEventCode builds the alarm source, the
 * message and a create flag from the event and its alarm-set assignment. Separately, processEvent
 * packs that assignment's alarm, ticket, script and e-mail settings into an alert payload and
 * sends it under the agent's partition. The static ParseComponentStatusForRSEnabled turns
 * component status strings into a monitor status.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Pridavex.Model;
using Pridavex.AlertMgmt;
using Pridavex.Commons.Utility.HermesWebService;

namespace Pridavex.Model.Antivirus.Alarm
{
    public class ProtectionDisabledAlarmRule : IAVAlarmRule
    {
        private AlarmType _AlarmTypeValue;
        /// <summary>
        /// Event codes this rule reacts to. The list starts empty and is filled by the constructor,
        /// and the public setter can replace the whole list.
        /// </summary>
        private IList<int> _ApplicableEventCodes = new List<int>();

        public ProtectionDisabledAlarmRule()
        {
            // The rule starts with exactly one applicable code. Callers may add more codes or
            // replace the list through the property.
            ApplicableEventCodes.Add(807);
        }

        /// <summary>
        /// The create flag is true for every event except a stopped file monitor. That event raises
        /// an alarm only when the feature's current file monitor status is Off, Error or Unknown,
        /// so On or Partial suppresses it. The source and message are built the same way in every
        /// case.
        /// </summary>
        public AVAlarmInformation ProcessEventCode(AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {
            string alarmSource = setAssignment.AlarmSet.Name + ".Protection Disabled on " + setAssignment.Agent.FullName;
            string alarmMessage = string.Format(
                "TELSAVIA generated a Protection Disabled Alarm at {0} on {1}", DateTime.Now, setAssignment.Agent.FullName);
            bool createAlarm = true;

            if (theEvent.Code == AVClientEventCode.FileMonitorStopped)
            {
                // File monitor is off => do not create the alarm!
                createAlarm = false;

                // Verify that FM is still disabled => create alarm if some error occurred (status is unknown)
                MonitorStatusType fmStatus = theEvent.AVFeature.FileMonitorStatus;
                if (fmStatus == MonitorStatusType.Off || fmStatus == MonitorStatusType.Error || 
                    fmStatus == MonitorStatusType.Unknown)
                {
                    createAlarm = true;
                }
            }
            // The result always carries the source and message. Only its flag tells the caller
            // whether to raise the alarm.
            return new AVAlarmInformation(alarmSource, alarmMessage, "Protection Disabled", createAlarm);
        }

        /// <summary>
        /// Never throws to the caller. A failed call or a FAILURE reply is only logged, so callers
        /// get no sign that delivery failed.
        /// </summary>
        public void processEvent(int alrtRegId, AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {
            try
            {
                TemplateParameters alertTemplateParameters = new TemplateParameters();
                AlertHelpers.AddTemplateParameter(alertTemplateParameters, "pd", theEvent.Time.ToString());

                // When the assignment has no script target or no script, "0" and 0 are sent as
                // their values.
                string scriptTargetAgentId = (setAssignment.ScriptTargetAgent != null) ?
                    setAssignment.ScriptTargetAgent.Id : "0";
                int scriptId = (setAssignment.ScriptToRun != null) ? setAssignment.ScriptToRun.Id : 0;

                AgentAlert agentAlert = AlertUtil.CreateAgentAlert(
                    452, theEvent.AVFeature.AgentId, setAssignment.CreateAlarm,
                    setAssignment.CreateTicket, scriptId, scriptTargetAgentId, setAssignment.SendEmail,
                    setAssignment.EmailRecipients);
                agentAlert.AlertTemplateParameters = alertTemplateParameters;

                string requestXml = HermesWebServiceHelpers.CreateHermesDataPayload(agentAlert);

                // The call is routed by the agent's partition, passed as a decimal string.
                string partitionId = theEvent.AVFeature.Agent.PartitionId.ToString();

                string [] responseData = HermesWebServiceHelpers.MakeMessageSysWSDuplexCall(requestXml, "GeneralAlert", "AgentHandler", "Alerts", 0, 0, 0, 
                    partitionId);

                // A reply whose first element is FAILURE carries the error text in its second
                // element. Throwing it sends that text to the catch block below to be logged.
                if (responseData[0] == "FAILURE")
                {
                    throw new Exception(responseData[1]);
                }
            }
            catch (Exception e)
            {
                string message = String.Format("[Agent {0}] : ERROR. Processing Protection Disabled Alarm Rule", theEvent.AVFeature.AgentId);
                log.Error(message, e);
            }
        }

        public IList<int> ApplicableEventCodes
        {
            get { return _ApplicableEventCodes; }
            set { _ApplicableEventCodes = value; }
        }

        public AlarmType AlarmTypeValue
        {
            get { return _AlarmTypeValue; }
            set { _AlarmTypeValue = value; }
        }

        /// <summary>
        /// Returns the status from the first non-empty entry named AVGAPI_COMP_ON_ACCESS and
        /// ignores any later ones. Entries with other names are skipped, and Unverified means no
        /// entry matched.
        /// </summary>
        public static MonitorStatusType ParseComponentStatusForRSEnabled (string[] componentMessages)
        {
            foreach (string componentMessage in componentMessages)
            {
                if (!string.IsNullOrEmpty(componentMessage))
                {
                    string[] cNameCValuePair = componentMessage.Split('=');
                    string cName = cNameCValuePair[0];
                    int cCompositeValue = 0;
                    // An unparseable value leaves 0, which then reads as Off.
                    Int32.TryParse(cNameCValuePair[1], out cCompositeValue);

                    switch (cName)
                    {
                        case "AVGAPI_COMP_ON_ACCESS":
                            // A value of 100 or more is On, 60 or less is Off, and anything
                            // between is Partial. For example, "AVGAPI_COMP_ON_ACCESS=80" gives
                            // Partial.
                            if (cCompositeValue >= 100)
                            {
                                return MonitorStatusType.On;
                            }
                            else if (cCompositeValue <= 60)
                            {
                                return MonitorStatusType.Off;
                            }
                            else
                            {
                                return MonitorStatusType.Partial ;
                            }
                    }
                }
            }

            return MonitorStatusType.Unverified;
        }

        /// <summary>
        /// Shared log4net logger for this class, written to by processEvent's catch block.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(ProtectionDisabledAlarmRule));
    }

    
}
