/*
 * Handles code 1003. ProcessEventCode returns alarm information with severity true, the fixed
 * title "Threat Name" and Message1 as the threat text. processEvent creates an AgentAlert from the
 * assignment without template parameters and sends it with a duplex call. The reply is not read,
 * and exceptions are not caught.
 */
namespace Pridavex.Model.Antivirus.Alarm
{
    using System;
    using System.Web;
    using System.Collections.Generic;

    using Pridavex.AlertMgmt;
    using Pridavex.Commons.Utility.HermesWebService;

    public class ThreatMovedToQuarantineAlarmRule : IAVAlarmRule
    {
        private AlarmType _AlarmTypeValue;
        private IList<int> _ApplicableEventCodes = new List<int>();

        public ThreatMovedToQuarantineAlarmRule()
        {
            // Exactly one code, 1003, is registered by the constructor.
            ApplicableEventCodes.Add(1003);
        }

        public AVAlarmInformation ProcessEventCode(AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {

            string sSetInfo = "Set Name: " + setAssignment.AlarmSet.Name;
            // DateTime.Now gives the local time of processing, and the agent's FullName fills {1}.
            string sDesc = String.Format("TELSAVIA generated a Threat Moved To Quarantine Alarm at {0} on {1}", DateTime.Now
                , setAssignment.Agent.FullName);
            string sTitle = "Threat Name";
            // Message1 passes through as given, so a null or empty value becomes the message.
            string sMsg = theEvent.Message1;

            return new AVAlarmInformation(sSetInfo, sDesc, "Threat Moved to Quarantine", true, sTitle, sMsg);
        }

        /// <summary>
        /// When the assignment has no script or target, the alert gets 0 and "0". No template
        /// parameters are assigned.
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

            // A null AVFeature or Agent on the event throws at this line and propagates.
            string partitionId = theEvent.AVFeature.Agent.PartitionId.ToString();
            // The duplex reply array is discarded, so the caller learns of problems only through
            // exceptions.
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
