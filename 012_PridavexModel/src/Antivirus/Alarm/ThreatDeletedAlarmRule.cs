/*
 * Handles code 1002. ProcessEventCode uses the four-argument AVAlarmInformation constructor, so it
 * returns the set name, description, label and severity true, with no threat title or message.
 * processEvent builds an AgentAlert from the assignment's settings without template parameters and
 * sends it by a duplex call. It reads no reply, and any exception propagates to the caller.
 */
namespace Pridavex.Model.Antivirus.Alarm
{
    using System;
    using System.Web;
    using System.Collections.Generic;

    using Pridavex.AlertMgmt;
    using Pridavex.Commons.Utility.HermesWebService;

    public class ThreatDeletedAlarmRule : IAVAlarmRule
    {
        private AlarmType _AlarmTypeValue;
        private IList<int> _ApplicableEventCodes = new List<int>();

        public ThreatDeletedAlarmRule()
        {
            // Code 1002 is the only entry added by the constructor.
            ApplicableEventCodes.Add(1002);
        }

        public AVAlarmInformation ProcessEventCode(AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {

            string sSetInfo = "Set Name: " + setAssignment.AlarmSet.Name;
            // DateTime.Now records local processing time rather than the event's time.
            string sDesc = String.Format("TELSAVIA generated a Threat Deleted Alarm at {0} on {1}", DateTime.Now
                , setAssignment.Agent.FullName);

            // Unlike the other threat rules shown, this one leaves out Message1, so no threat name
            // appears in the alarm information.
            return new AVAlarmInformation(sSetInfo, sDesc, "Threat Deleted", true);
        }

        /// <summary>
        /// Missing script settings are replaced by 0 and "0". No AlertTemplateParameters are set.
        /// </summary>
        public void processEvent(int alrtRegId, AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {

            //Create the general alert
            AgentAlert generalAlert = AlertUtil.CreateAgentAlert(alrtRegId, theEvent.AVFeature.AgentId,
                    setAssignment.CreateAlarm, setAssignment.CreateTicket,
                    setAssignment.ScriptToRun != null ? setAssignment.ScriptToRun.Id : 0,
                    setAssignment.ScriptTargetAgent != null ? setAssignment.ScriptTargetAgent.Id : "0",
                    setAssignment.SendEmail,
                    setAssignment.EmailRecipients);
            //Send the alert
            string sData = HermesWebServiceHelpers.CreateHermesDataPayload(generalAlert);

            // A null AVFeature or Agent throws here, uncaught within this method.
            string partitionId = theEvent.AVFeature.Agent.PartitionId.ToString();
            // The duplex call's result is discarded, so errors are visible only as exceptions.
            HermesWebServiceHelpers.MakeMessageSysWSDuplexCall(sData, "GeneralAlert", "AgentHandler", "Alerts", 0, 0, 0, partitionId);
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
    }
}
