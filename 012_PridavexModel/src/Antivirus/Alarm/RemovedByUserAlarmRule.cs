/*
 * Alarm rule registered for event code 10102. ProcessEventCode returns an AVAlarmInformation whose
 * flag is always true. processEvent sends an agent alert with alert code 459 and the event time,
 * through the same build, send and log-on-failure path as the other antivirus alarm rules.
 */
using System;
using System.Collections.Generic;
using Pridavex.Model;
using Pridavex.AlertMgmt;
using Pridavex.Commons.Utility.HermesWebService;

namespace Pridavex.Model.Antivirus.Alarm
{
    public class RemovedByUserAlarmRule : IAVAlarmRule
    {
        private AlarmType alarmTypeValue;
        private IList<int> applicableEventCodes = new List<int>();
                // the list of different event codes that each rule can process successfully.

        public RemovedByUserAlarmRule()
        {
            // add in the applicable event code.
            ApplicableEventCodes.Add(10102);
        }

        public AVAlarmInformation ProcessEventCode(AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {
            // Unlike the protection-disabled rule, the source names only the alarm set, e.g. "Set
            // Name: Default".
            string alarmSource = "Set Name: " + setAssignment.AlarmSet.Name;
            string alarmMessage = String.Format(
                "TELSAVIA generated an AVG Removed By User Alarm at {0} on {1}", DateTime.Now, setAssignment.Agent.FullName);
            return new AVAlarmInformation(alarmSource, alarmMessage, "AVG Removed by User", true);
        }

        public void processEvent(int alrtRegId, AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {
            try
            {
                TemplateParameters alertTemplateParameters = new TemplateParameters();
                // Template parameter "rt" carries the event time as text.
                AlertHelpers.AddTemplateParameter(alertTemplateParameters, "rt", theEvent.Time.ToString());

                // Without a target agent or a script to run, "0" and 0 are sent in their place.
                string scriptTargetAgentId = (setAssignment.ScriptTargetAgent != null) ?
                    setAssignment.ScriptTargetAgent.Id : "0";
                int scriptId = (setAssignment.ScriptToRun != null) ? setAssignment.ScriptToRun.Id : 0;

                // Alert code 459 is sent together with the assignment's alarm, ticket and email
                // flags and its recipients.
                AgentAlert agentAlert = AlertUtil.CreateAgentAlert(
                    459, theEvent.AVFeature.AgentId, setAssignment.CreateAlarm,
                    setAssignment.CreateTicket, scriptId, scriptTargetAgentId, setAssignment.SendEmail,
                    setAssignment.EmailRecipients);
                agentAlert.AlertTemplateParameters = alertTemplateParameters;

                string requestXml = HermesWebServiceHelpers.CreateHermesDataPayload(agentAlert);

                string partitionId = theEvent.AVFeature.Agent.PartitionId.ToString();

                string [] responseData = HermesWebServiceHelpers.MakeMessageSysWSDuplexCall (requestXml, "GeneralAlert", "AgentHandler", "Alerts", 0, 0, 0, 
                    partitionId);

                // A FAILURE reply is turned into an exception carrying the second element, so it
                // is logged by the catch below.
                if (responseData[0] == "FAILURE")
                {
                    throw new Exception(responseData[1]);
                }
            }
            catch (Exception e)
            {
                // Every exception from building or sending the alert is logged with the agent id
                // and not rethrown.
                string message = String.Format("[Agent {0}] : ERROR. Processing Removed By User Alarm Rule", theEvent.AVFeature.AgentId);
                log.Error(message, e);
            }
        }

        public IList<int> ApplicableEventCodes
        {
            get { return applicableEventCodes; }
            set { applicableEventCodes = value; }
        }

        public AlarmType AlarmTypeValue
        {
            get { return alarmTypeValue; }
            set { alarmTypeValue = value; }
        }

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(RemovedByUserAlarmRule));
    }
}
