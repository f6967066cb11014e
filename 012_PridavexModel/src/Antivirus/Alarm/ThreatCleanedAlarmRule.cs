/*
 * Handles code 1001. ProcessEventCode returns alarm information with severity true, the fixed
 * title "Threat Name" and Message1 as the threat text. processEvent creates an AgentAlert from the
 * assignment's settings without template parameters and sends it by a duplex call. No exception is
 * caught here, and the reply is not examined.
 */
namespace Pridavex.Model.Antivirus.Alarm
{
    using System;
    using System.Web;
    using System.Collections.Generic;

    using Pridavex.AlertMgmt;
    using Pridavex.Commons.Utility.HermesWebService;

    public class ThreatCleanedAlarmRule : IAVAlarmRule
    {
        private AlarmType _AlarmTypeValue;
        private IList<int> _ApplicableEventCodes = new List<int>();

        public ThreatCleanedAlarmRule()
        {
            // The constructor adds 1001 as the only code. Replacing the list through the setter
            // removes it.
            ApplicableEventCodes.Add(1001);
        }

        public AVAlarmInformation ProcessEventCode(AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {
            string sSetInfo = "Set Name: " + setAssignment.AlarmSet.Name;
            // DateTime.Now marks the local time of processing, not of the event. FullName
            // identifies the agent.
            string sDesc = String.Format("TELSAVIA generated a Threat Cleaned Alarm at {0} on {1}", DateTime.Now
                , setAssignment.Agent.FullName);
            string sTitle = "Threat Name";
            // Message1 becomes the message unchanged, so null or empty values pass straight
            // through.
            string sMsg = theEvent.Message1;

            return new AVAlarmInformation(sSetInfo, sDesc, "Threat Cleaned", true, sTitle, sMsg);
        }

        /// <summary>
        /// Script settings default to 0 and "0" when absent. Unlike the definition-update rule, no
        /// template parameters are attached.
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

            // A missing AVFeature or Agent throws at this line, and the exception reaches the
            // caller.
            string partitionId = theEvent.AVFeature.Agent.PartitionId.ToString();
            // The duplex reply array is discarded. Errors surface only as exceptions, which
            // propagate out of processEvent.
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
