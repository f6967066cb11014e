/*
 * Handles codes 510 and 511, the only rule here that registers two codes. ProcessEventCode returns
 * alarm information with severity true and no event-specific title or message. processEvent sends
 * a general alert whose only template parameter is the event's UTC time under "et". It uses a
 * one-way call and has no try/catch, so it checks no reply and any exception from building or
 * sending the alert reaches the caller.
 */
namespace Pridavex.Model.Antivirus.Alarm
{
    using System;
    using System.Web;
    using System.Collections.Generic;

    using Pridavex.AlertMgmt;
    using Pridavex.Commons.Utility.HermesWebService;

    public class ServiceErrorAlarmRule : IAVAlarmRule
    {
        private AlarmType _AlarmTypeValue;
        private IList<int> _ApplicableEventCodes = new List<int>();

        public ServiceErrorAlarmRule()
        {
            // Both codes go into the same list, so either one is handled by this rule's methods.
            ApplicableEventCodes.Add(510);
            ApplicableEventCodes.Add(511);
        }

        public AVAlarmInformation ProcessEventCode(AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {

            string sSetInfo = "Set Name: " + setAssignment.AlarmSet.Name;
            // DateTime.Now gives the local processing time, not the event time. The agent's
            // FullName fills {1}.
            string sDesc = String.Format("TELSAVIA generated a Service Error Alarm at {0} on {1}", DateTime.Now
                , setAssignment.Agent.FullName);

            return new AVAlarmInformation(sSetInfo, sDesc, "Service Error", true);
        }

        //KASPERSKY 7.0 SERVICE ERROR USES GENERAL ALERT FEATURE
        public void processEvent(int alrtRegId, AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {
            //Prepare the template parameters
            TemplateParameters templateParams = new TemplateParameters();
            // The time text follows the current culture's DateTime.ToString format.
            AlertHelpers.AddTemplateParameter(templateParams, "et", theEvent.TimeUTC.ToString());

            //Create the general alert
            AgentAlert generalAlert = AlertUtil.CreateAgentAlert(alrtRegId, theEvent.AVFeature.AgentId,
                setAssignment.CreateAlarm, setAssignment.CreateTicket,
                setAssignment.ScriptToRun != null ? setAssignment.ScriptToRun.Id : 0,
                setAssignment.ScriptTargetAgent != null ? setAssignment.ScriptTargetAgent.Id : "0", setAssignment.SendEmail,
                setAssignment.EmailRecipients);
            // Template parameters are assigned after the alert is created because CreateAgentAlert
            // does not accept them.
            generalAlert.AlertTemplateParameters = templateParams;

            //Send the alert
            string sData = HermesWebServiceHelpers.CreateHermesDataPayload(generalAlert);
            // A null AVFeature or Agent on the event throws here, and the exception is not caught
            // in this method.
            string partitionId = theEvent.AVFeature.Agent.PartitionId.ToString();
            // The one-way call takes one fewer numeric argument than the duplex calls used by
            // other rules. No result from it is read, so only an exception signals a problem to
            // the caller.
            HermesWebServiceHelpers.MakeMessageSysWSOneWayCall(sData, "GeneralAlert", "AgentHandler", "Alerts", 0, 0, partitionId);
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
