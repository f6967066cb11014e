/*
 * Builds the alarm for antivirus client events reporting a healed threat. The constructor
 * registers the one event code the rule applies to. ProcessEventCode turns a set assignment into
 * alarm text naming the set and agent. processEvent builds an agent alert from the assignment's
 * alarm, email and script options, serializes it, and sends it through a duplex web service call
 * routed to the agent's partition.
 */
using System;
using System.Collections.Generic;

using Pridavex.Commons.Utility.HermesWebService;
using Pridavex.AlertMgmt;

namespace Pridavex.Model.Antivirus.Alarm
{
    public class ThreatHealedAlarmRule : IAVAlarmRule
    {
        private AlarmType _AlarmTypeValue;
        /// <summary>
        /// Starts empty; the constructor adds its single code, and the setter can replace the whole
        /// list.
        /// </summary>
        private IList<int> _ApplicableEventCodes = new List<int>();

        public ThreatHealedAlarmRule()
        {
            ApplicableEventCodes.Add((int)AVClientEventCode.ThreatHealed);
        }

        #region IAVAlarmRule Members

        public AVAlarmInformation ProcessEventCode(AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {
            // For a set named Servers this gives "Set Name: Servers".
            string setName = "Set Name: " + setAssignment.AlarmSet.Name;
            // The timestamp is the local server time at processing, not the event's own time,
            // formatted by the current culture.
            string message = string.Format("TELSAVIA generated a Threat Healed Alarm at {0} on {1}",
                    DateTime.Now, setAssignment.Agent.FullName);
            return new AVAlarmInformation(setName, message, "Threat Healed", true);
            
        }

        public void processEvent(int alrtRegId, AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {
            // A missing ScriptToRun or ScriptTargetAgent is passed as 0 and "0".
            AgentAlert aa = AlertUtil.CreateAgentAlert(alrtRegId, theEvent.AVFeature.AgentId,
                setAssignment.CreateAlarm, setAssignment.CreateTicket,
                setAssignment.ScriptToRun == null ? 0 : setAssignment.ScriptToRun.Id,
                setAssignment.ScriptTargetAgent == null ? "0" : setAssignment.ScriptTargetAgent.Id,
                setAssignment.SendEmail, setAssignment.EmailRecipients);
            
            // Serializes the alert into the data string that the web service call carries.
            String sXMLData = HermesWebServiceHelpers.CreateHermesDataPayload(aa);
            
            // Routing uses the agent's partition, as the other rules do.
            String partitionId = theEvent.AVFeature.Agent.PartitionId.ToString();
            
            HermesWebServiceHelpers.MakeMessageSysWSDuplexCall(sXMLData, "GeneralAlert", "AgentHandler",
                "Alerts", 0, 0, 0, partitionId);
        }

        public IList<int> ApplicableEventCodes
        {
            get
            {
                return _ApplicableEventCodes;
            }
            set
            {
                _ApplicableEventCodes = value;
            }
        }

        public AlarmType AlarmTypeValue
        {
            get
            {
                return _AlarmTypeValue;
            }
            set
            {
                _AlarmTypeValue = value;
            }
        }
        #endregion
    }
}
