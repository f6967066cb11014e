/*
 * Turns antivirus client events about definition updates into either alarm information or a
 * general alert. ProcessEventCode builds an AVAlarmInformation from the event's message fields and
 * the set assignment. It turns off alarm creation when Message1 says no update was found.
 * processEvent instead builds an agent alert with a timestamp template parameter, serializes it
 * and sends it through a duplex web service call, logging any failure instead of rethrowing it.
 * The constructor registers event code 825 in the applicable codes list.
 */
namespace Pridavex.Model.Antivirus.Alarm
{
    using System;
    using System.Collections.Generic;

    using Pridavex.AlertMgmt;
    using Pridavex.Commons.Utility.HermesWebService;

    public class DefinitionUpdatedAlarmRule : IAVAlarmRule
    {
        private AlarmType _AlarmTypeValue;
        /// <summary>
        /// Initialized at declaration so the constructor's Add has a list to write to; the setter
        /// can later replace the whole list.
        /// </summary>
        private IList<int> _ApplicableEventCodes = new List<int>();
        private string _EventSpecificTitle;
        private string _EventSpecificMessage;

        public DefinitionUpdatedAlarmRule()
        {
            ApplicableEventCodes.Add(825);
        }

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(DefinitionUpdatedAlarmRule));

        public AVAlarmInformation ProcessEventCode(AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {
            // An alarm is created by default, and the title stays "Not Reported" unless Message2
            // has text.
            bool createAlarm = true;
            string title = "Not Reported";

            if (!String.IsNullOrEmpty(theEvent.Message1))
            {
                // Only this exact, case-sensitive value suppresses the alarm; any other Message1
                // leaves createAlarm true.
                if (theEvent.Message1 == "@update_result_no_update_found")
                {
                    createAlarm = false; // no alarm for a no update message
                }
            }

            if (!String.IsNullOrEmpty(theEvent.Message2))
            {
                title = theEvent.Message2;
            }

            // Create alarm entry
            string sSetInfo = "Set Name: " + setAssignment.AlarmSet.Name;
            // The timestamp is the local time at processing, not the event's own time. AlarmSet
            // and Agent on the assignment are dereferenced without checks.
            string sDesc = String.Format("TELSAVIA generated a Definition Updated Alarm at {0} on {1}", DateTime.Now
                , setAssignment.Agent.FullName);

            return new AVAlarmInformation(sSetInfo, sDesc, "Definition Updated", createAlarm,
                "Definiton", title);
        }

        //KASPERSKY 7.0 DEF UPDATE RESULT USES GENERAL ALERT FEATURE
        public void processEvent(int alrtRegId, AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {
            try
            {
                //Prepare the template parameters
                TemplateParameters templateParams = new TemplateParameters();
                AlertHelpers.AddTemplateParameter(templateParams, "dt", theEvent.TimeUTC.ToString());

                // A missing target agent or script is sent as "0" or 0.
                string scriptTargetAgentId = setAssignment.ScriptTargetAgent != null ? setAssignment.ScriptTargetAgent.Id : "0";
                int scriptIdToRun = setAssignment.ScriptToRun != null ? setAssignment.ScriptToRun.Id : 0;

                //Create the general alert
                AgentAlert generalAlert = AlertUtil.CreateAgentAlert(alrtRegId, theEvent.AVFeature.AgentId,
                    setAssignment.CreateAlarm, setAssignment.CreateTicket,
                    scriptIdToRun,
                    scriptTargetAgentId,
                    setAssignment.SendEmail,
                    setAssignment.EmailRecipients);

                generalAlert.AlertTemplateParameters = templateParams;

                //Send the alert
                string sData = HermesWebServiceHelpers.CreateHermesDataPayload(generalAlert);
                string partitionId = theEvent.AVFeature.Agent.PartitionId.ToString();
                // The first element of the result holds the status, and the second holds the error
                // text when that status is "FAILURE".
                string[] resultAsArray = HermesWebServiceHelpers.MakeMessageSysWSDuplexCall(sData, "GeneralAlert", "AgentHandler", "Alerts", 0, 0, 0, partitionId);
                if (resultAsArray[0] == "FAILURE")
                {
                    // Throwing here lands in the catch below, so a reported failure is logged the
                    // same way as any other exception.
                    throw new Exception(resultAsArray[1]);
                }
            }
            catch (Exception ex)
            {
                string errorMsg = String.Format("[Agent {0}] : ERROR. Processing Definition Updated Alarm Rule", theEvent.AVFeature.AgentId);
                log.Error(errorMsg, ex);
                // The error is only logged, so the caller gets no sign that the alert was not
                // sent.
                return;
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

        public string EventSpecificTitle
        {
            get { return _EventSpecificTitle; }
            set { _EventSpecificTitle = value; }
        }

        public string EventSpecificMessage
        {
            get { return _EventSpecificMessage; }
            set { _EventSpecificMessage = value; }
        }
    }
}
