/*
 * Reacts to a protection-enabled event from the antivirus client. ProcessEventCode only builds the
 * alarm text. processEvent turns the event and the assignment's response settings into an agent
 * alert and sends it over the Hermes message service, logging any failure instead of throwing.
 */
using System;
using System.Collections.Generic;
using Pridavex.AlertMgmt;

using Pridavex.Commons.Utility.HermesWebService;

namespace Pridavex.Model.Antivirus.Alarm
{
    public class ProtectionEnabledAlarmRule : IAVAlarmRule
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(ProtectionEnabledAlarmRule));

        private AlarmType _AlarmTypeValue;
        private IList<int> _ApplicableEventCodes = new List<int>();

        public ProtectionEnabledAlarmRule()
        {
            // The rule lists event code 805 as the one it applies to. The list can still be
            // replaced from outside through its setter.
            ApplicableEventCodes.Add(805);
        }
        
        /// <summary>
        /// Subject and message use the set name, the agent's full name and the server's current
        /// local time, not the event time. CreateAlarm is always true here.
        /// </summary>
        public AVAlarmInformation ProcessEventCode(AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {
            string _Subject = setAssignment.AlarmSet.Name + ". Protection Enabled on " + setAssignment.Agent.FullName;
            string _Message = string.Format("TELSAVIA generated a Protection Enabled Alarm at {0} on {1}",
                DateTime.Now, setAssignment.Agent.FullName);

            AVAlarmInformation aai = new AVAlarmInformation(_Subject, _Message, "Protection Enabled", true);
            return aai;
        }

        public void processEvent(int alrtRegId, AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {
            try
            {
                TemplateParameters alertTemplateParameters = new TemplateParameters();
                // The event time is passed to the alert template under the key "pe".
                AlertHelpers.AddTemplateParameter(alertTemplateParameters, "pe", theEvent.Time.ToString());

                // Without a target agent or a script, the alert gets "0" and 0.
                string scriptTargetAgentId = setAssignment.ScriptTargetAgent != null ? setAssignment.ScriptTargetAgent.Id : "0";
                int scriptId = setAssignment.ScriptToRun != null ? setAssignment.ScriptToRun.Id : 0;

                AgentAlert alert = AlertUtil.CreateAgentAlert(451, theEvent.AVFeature.AgentId, setAssignment.CreateAlarm, setAssignment.CreateTicket,
                    scriptId, scriptTargetAgentId, setAssignment.SendEmail, setAssignment.EmailRecipients);

                alert.AlertTemplateParameters = alertTemplateParameters;
              
                string SDETG_Data = HermesWebServiceHelpers.CreateHermesDataPayload(alert);
                string _PartitionId = theEvent.AVFeature.Agent.PartitionId.ToString();

                string[] result = HermesWebServiceHelpers.MakeMessageSysWSDuplexCall(SDETG_Data, "GeneralAlert",
                    "AgentHandler", "Alerts", 0, 0, 0, _PartitionId);

                // A result whose first element is "FAILURE" carries its message in the second
                // element. That message is raised so the catch below logs it.
                if (result[0] == "FAILURE")
                {
                    throw new Exception(result[1]);
                }
            }
            catch (Exception e)
            {
                // Every error from building or sending the alert ends up here and is only logged
                // with the agent id, so callers never see it.
                string exceptionString = string.Format("[Agent {0}] : ERROR. Processing Protection Enabled Alarm Rule", theEvent.AVFeature.AgentId);
                log.Error(exceptionString, e);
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
    }
}
