/*
 * Alarm rule registered for four event codes (811, 812, 10013, 10003). ProcessEventCode and
 * processEvent each work out their own cause text from the event code: one returns it as an extra
 * "Cause" value on AVAlarmInformation, the other sends it as a template parameter in an agent
 * alert with alert code 457. Send failures are logged, not rethrown.
 */
using System;
using System.Collections.Generic;
using Pridavex.Model;
using Pridavex.AlertMgmt;
using Pridavex.Commons.Utility.HermesWebService;

namespace Pridavex.Model.Antivirus.Alarm
{
    public class ScheduledScanDidNotCompleteAlarmRule : IAVAlarmRule
    {
        private AlarmType _AlarmTypeValue;
        private IList<int> _ApplicableEventCodes = new List<int>();

        public ScheduledScanDidNotCompleteAlarmRule()
        {
            // All four codes are added in the constructor; any code outside this list is expected
            // to be handled by another rule.
            ApplicableEventCodes.Add(811);
            ApplicableEventCodes.Add(812);
            ApplicableEventCodes.Add(10013);
            ApplicableEventCodes.Add(10003);
        }

        public AVAlarmInformation ProcessEventCode(AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {
            string alarmSource = "Set Name: " + setAssignment.AlarmSet.Name;
            string alarmMessage = String.Format(
                "TELSAVIA generated a Scheduled Scan Did Not Complete Alarm at {0} on {1}", DateTime.Now,
                setAssignment.Agent.FullName);
            // the ticket name parameter
            string thirdParameter = "Cause";

            string causeMessage = "";

            // determine the cause
            switch (theEvent.Code)
            {
                // Only FullScanCancelled and FullScanFailed get a specific text; every other code,
                // e.g. one of the remaining applicable codes, gets "Unknown reason".
                case AVClientEventCode.FullScanCancelled:
                    causeMessage = "The scan was cancelled";
                    break;

                case AVClientEventCode.FullScanFailed:
                    causeMessage = "The scan failed";
                    break;

                default:
                    causeMessage = "Unknown reason";
                    break;
            }
            // This overload adds a name-value pair: "Cause" and the cause text.
            return new AVAlarmInformation(alarmSource, alarmMessage, "Scheduled Scan Did Not Complete", true,
                thirdParameter, causeMessage);
        }

        /// <summary>
        /// Recomputes the cause with its own switch, so a change to the texts must be made here and
        /// in ProcessEventCode alike.
        /// </summary>
        public void processEvent(int alrtRegId, AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {
            string causeMessage = "";

            // determine the cause
            switch (theEvent.Code)
            {
                case AVClientEventCode.FullScanCancelled:
                    causeMessage = "The scan was cancelled";
                    break;

                case AVClientEventCode.FullScanFailed:
                    causeMessage = "The scan failed";
                    break;

                default:
                    causeMessage = "Unknown reason";
                    break;
            }

            try
            {
                TemplateParameters alertTemplateParameters = new TemplateParameters();
                // Parameter "st" carries the event time and "cs" the cause text.
                AlertHelpers.AddTemplateParameter(alertTemplateParameters, "st", theEvent.Time.ToString());
                AlertHelpers.AddTemplateParameter(alertTemplateParameters, "cs", causeMessage);

                string scriptTargetAgentId = (setAssignment.ScriptTargetAgent != null) ?
                    setAssignment.ScriptTargetAgent.Id : "0";
                int scriptId = (setAssignment.ScriptToRun != null) ? setAssignment.ScriptToRun.Id : 0;

                // Alert code 457 is sent together with the assignment's alarm, ticket and email
                // flags and its recipients.
                AgentAlert agentAlert = AlertUtil.CreateAgentAlert(
                    457, theEvent.AVFeature.AgentId, setAssignment.CreateAlarm,
                    setAssignment.CreateTicket, scriptId, scriptTargetAgentId, setAssignment.SendEmail,
                    setAssignment.EmailRecipients);
                agentAlert.AlertTemplateParameters = alertTemplateParameters;

                string requestXml = HermesWebServiceHelpers.CreateHermesDataPayload(agentAlert);

                string partitionId = theEvent.AVFeature.Agent.PartitionId.ToString();

                string [] responseData = HermesWebServiceHelpers.MakeMessageSysWSDuplexCall(requestXml, "GeneralAlert", "AgentHandler", "Alerts", 0, 0, 0, 
                    partitionId);

                // A FAILURE reply is turned into an exception carrying the second element so it
                // reaches the log call below.
                if (responseData[0] == "FAILURE")
                {
                    throw new Exception(responseData[1]);
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged with the agent id and not rethrown; the cause switch above
                // runs outside the try.
                string message = String.Format(
                    "[Agent {0}] : ERROR. Processing Scheduled Scan Did Not Complete Alarm Rule.", theEvent.AVFeature.AgentId);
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

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(ScheduledScanDidNotCompleteAlarmRule));
    }
}
