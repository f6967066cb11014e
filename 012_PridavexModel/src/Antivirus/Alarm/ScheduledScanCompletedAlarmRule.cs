/*
 * Handles code 813 for completed scheduled scans. ProcessEventCode returns alarm information with
 * severity true, built from the alarm set name and a description stamped with the current local
 * time, and it carries no event-specific title or message. processEvent packs the event's Time and
 * both event messages into template parameters, attaches them to an AgentAlert and sends it with a
 * duplex call. A FAILURE reply becomes an exception, which is logged together with any other error
 * instead of reaching the caller.
 */
namespace Pridavex.Model.Antivirus.Alarm
{
    using System;
    using System.Collections.Generic;

    using AlertMgmt;
    using Commons.Utility.HermesWebService;

    public class ScheduledScanCompletedAlarmRule : IAVAlarmRule
    {
        private AlarmType _AlarmTypeValue;
        private IList<int> _ApplicableEventCodes = new List<int>();

        /// <summary>
        /// The constructor adds 813 as the only code in the list.
        /// </summary>
        public ScheduledScanCompletedAlarmRule()
        {
            ApplicableEventCodes.Add(813);
        }

        private static readonly log4net.ILog log =
            log4net.LogManager.GetLogger(typeof(ScheduledScanCompletedAlarmRule));

        /// <summary>
        /// Uses the four-argument AVAlarmInformation constructor, so no title or message from the
        /// event is included.
        /// </summary>
        public AVAlarmInformation ProcessEventCode(AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {
            // Create alarm entry
            string sSetInfo = "Set Name: " + setAssignment.AlarmSet.Name;
            // The description is stamped with DateTime.Now on this machine, not with the event's
            // time.
            string sDesc = String.Format("TELSAVIA generated a Scheduled Scan Completed Alarm at {0} on {1}", DateTime.Now
                , setAssignment.Agent.FullName);

            return new AVAlarmInformation(sSetInfo, sDesc, "Scheduled Scan Completed", true);
        }

        // Kaspersky 7.0 SSC uses TELSAVIA General Alert
        public void processEvent(int alrtRegId, AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {
            try
            {

                // prepare the template parameters
                TemplateParameters templateParams = new TemplateParameters();
                // This rule sends theEvent.Time rather than TimeUTC, under key "ct", formatted by
                // the current culture.
                AlertHelpers.AddTemplateParameter(templateParams, "ct", theEvent.Time.ToString());
                // Message1 and Message2 go into keys "rs" and "fs" exactly as received, including
                // null or empty values.
                AlertHelpers.AddTemplateParameter(templateParams, "rs", theEvent.Message1);
                AlertHelpers.AddTemplateParameter(templateParams, "fs", theEvent.Message2);

                // Absent script settings become "0" and 0, so the alert can be built without a
                // script target or script.
                string scriptTargetAgentId = setAssignment.ScriptTargetAgent != null ? setAssignment.ScriptTargetAgent.Id : "0";
                int scriptIdToRun = setAssignment.ScriptToRun != null ? setAssignment.ScriptToRun.Id : 0;

                //Create the general alert
                AgentAlert generalAlert = AlertUtil.CreateAgentAlert(456, theEvent.AVFeature.AgentId,
                    setAssignment.CreateAlarm, setAssignment.CreateTicket,
                    scriptIdToRun,
                    scriptTargetAgentId,
                    setAssignment.SendEmail,
                    setAssignment.EmailRecipients);
                // The parameters are attached after creation because CreateAgentAlert does not
                // take them.
                generalAlert.AlertTemplateParameters = templateParams;

                //Send the alert
                string sData = HermesWebServiceHelpers.CreateHermesDataPayload(generalAlert);
                string partitionId = theEvent.AVFeature.Agent.PartitionId.ToString();
                // The duplex reply is checked at element 0 for "FAILURE", with element 1 holding
                // the message used for the exception.
                string[] resultAsArray = HermesWebServiceHelpers.MakeMessageSysWSDuplexCall(sData, "GeneralAlert", "AgentHandler", "Alerts", 0, 0, 0, partitionId);
                if (resultAsArray[0] == "FAILURE")
                {
                    throw new Exception(resultAsArray[1]);
                }
            }
            catch (Exception ex)
            {
                // The log line carries the agent id. Because the exception is swallowed,
                // processEvent returns normally whether or not the alert was sent.
                string errorMsg = String.Format("[Agent {0}] : ERROR. Processing Scheduled Scan Completed Alarm Rule.", theEvent.AVFeature.AgentId);
                log.Error(errorMsg, ex);
                return;
            }
        }

        /// <summary>
        /// Callers can replace this list, which drops the 813 entry added in the constructor.
        /// </summary>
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
