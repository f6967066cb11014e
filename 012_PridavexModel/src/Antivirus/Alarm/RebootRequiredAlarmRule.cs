/*
 * Turns an agent's reboot-required client event into an alarm. ProcessEventCode builds the alarm
 * text for the assigned alarm set. processEvent sends a general alert for the agent through the
 * Hermes web service helpers. The rule answers for the codes in ApplicableEventCodes, which the
 * constructor seeds with 824. Any failure in processEvent is logged here and is not passed back to
 * the caller.
 */
using System;
using System.Collections.Generic;
using log4net;
using Pridavex.AlertMgmt;
using Pridavex.Commons.Utility.HermesWebService;
using Pridavex.Model;
using Pridavex.Commons.Utility;

namespace Pridavex.Model.Antivirus.Alarm
{
    /// <summary>
    /// If a reboot is required and it has not happened within X time, generate an alarm
    /// </summary>
    public class RebootRequiredAlarmRule : IAVAlarmRule
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(RebootRequiredAlarmRule));
        private AlarmType _AlarmTypeValue;
        /// <summary>
        /// Starts as an empty list so the constructor can add to it; assigning ApplicableEventCodes
        /// later replaces the whole list, including the seeded code.
        /// </summary>
        private IList<int> _ApplicableEventCodes = new List<int>();

        public RebootRequiredAlarmRule()
        {
            ApplicableEventCodes.Add(824);
        }

        #region IAlarmRule Members

        /// <summary>
        /// The event argument is not read. The second message uses DateTime.Now on this machine,
        /// not the event's own time.
        /// </summary>
        public AVAlarmInformation ProcessEventCode(AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {
            string mainMessage = "Set Name: " + setAssignment.AlarmSet.Name;
            string dateTimeMessage = String.Format("TELSAVIA generated a Reboot Required Alarm at {0} on {1}", DateTime.Now, setAssignment.Agent.FullName);
            return new AVAlarmInformation(mainMessage, dateTimeMessage, "Reboot Required", true);
        }

        /// <summary>
        /// Process event.
        /// </summary>
        /// <param name="alrtRegId">The alert register id</param>
        /// <param name="theEvent">The event</param>
        /// <param name="setAssignment">The set assignment</param>
        public void processEvent(int alrtRegId, AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {
            try
            {
                //For reboot required, just fire an alert 
                TemplateParameters tp = new TemplateParameters();
                // Template parameter "rt" carries the event time as text, formatted by
                // DateTime.ToString under the current culture.
                AlertHelpers.AddTemplateParameter(tp, "rt", theEvent.Time.ToString());
                // When the assignment has no target agent or no script, "0" and 0 are passed
                // instead, so the alert is still created.
                string targetAgentId = setAssignment.ScriptTargetAgent != null ? setAssignment.ScriptTargetAgent.Id : "0";
                int scriptId = setAssignment.ScriptToRun != null ? setAssignment.ScriptToRun.Id : 0;

                AgentAlert generalAlert = AlertUtil.CreateAgentAlert(458, theEvent.AVFeature.AgentId,
                                                                      setAssignment.CreateAlarm, setAssignment.CreateTicket,
                                                                      scriptId, targetAgentId, setAssignment.SendEmail,
                                                                      setAssignment.EmailRecipients);
                generalAlert.AlertTemplateParameters = tp;
                string message = HermesWebServiceHelpers.CreateHermesDataPayload(generalAlert);
                var agentPartitionId = theEvent.AVFeature.Agent.PartitionId;
                // The reply is a string array: element 0 holds the status, and on "FAILURE"
                // element 1 holds the error text.
                string[] resp = HermesWebServiceHelpers.MakeMessageSysWSDuplexCall(message, "GeneralAlert",
                    "AgentHandler", "Alerts", 0, 0, 0, agentPartitionId.ToString());
                if (resp[0] == "FAILURE")
                {
                    // Thrown only to reach the catch below, which logs it with the agent id;
                    // nothing leaves this method.
                    throw new Exception(resp[1]);
                }
            }
            catch (Exception ex)
            {
                string message = String.Format("[Agent {0}] : ERROR. Processing Reboot Required Alarm Rule", theEvent.AVFeature.AgentId);
                log.Error(message, ex);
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
     
        #endregion
    }
}
