/*
 * Turns antivirus client events about detected threats into alarm output. ProcessEventCode builds
 * an AVAlarmInformation with a subject, a message and a flag that says whether the threat was left
 * unresolved. processEvent works out which actions an AVAlarmSetAssignment enables, builds an
 * alert with template parameters and sends it through a web-service call, logging any failure.
 * Both methods parse numeric action results out of the event's message fields and share
 * DetermineSourceType, which reads an engine code from the second pipe-separated part of Message3.
 */
using System;
using System.Collections.Generic;
using Pridavex.AlertMgmt;

using Pridavex.Commons.Utility.HermesWebService;

namespace Pridavex.Model.Antivirus.Alarm
{
    public class VirusDetectedAlarmRule : IAVAlarmRule
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(VirusDetectedAlarmRule));

        private AlarmType _AlarmTypeValue;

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

        /// <summary>
        /// Starts empty, and the constructor adds this rule's two codes; setting the property
        /// replaces the whole list.
        /// </summary>
        private IList<int> _ApplicableEventCodes = new List<int>();

        public VirusDetectedAlarmRule()
        {
            ApplicableEventCodes.Add(1000);
            ApplicableEventCodes.Add(833);
        }

        public AVAlarmInformation ProcessEventCode(AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {
            //Alarm Name specification
            string _Subject = "Set Name: " + setAssignment.AlarmSet.Name;
            
            //Alarm Type
            string _AlarmType = "";                                            

            //Additional info required for rule driven alarms
            string _RuleSpecificTitle = "Threat Name";
            // Message2 is used twice, here and again as the Description in the message text.
            string _RuleSpecificMessage = theEvent.Message2;


            SourceType entrySourceType = DetermineSourceType(theEvent);
            // Stays false unless one of the two checks below finds an unresolved result; unlike
            // processEvent, it never reads the assignment's action flags.
            bool showAlarm = false;

            // Message4 must parse as an integer, because Int32.Parse here is not wrapped in a try.
            if (theEvent.Code == AVClientEventCode.ThreatDetected)
            {
                //VIRUS is NOT healed, but CANNOT be deleted either
                switch ((ThreatDetectedActionResult)Int32.Parse(theEvent.Message4))
                {
                    case ThreatDetectedActionResult.FailedToRemoveRootkitThreat:
                    case ThreatDetectedActionResult.FailedToHealThreat:
                        showAlarm = true;
                        break;
                    default: break;
                }
            }

            if (theEvent.Code == AVClientEventCode.UserScanThreatDetected)
            {
                // Message3 is split on '|' and the action result is read from index 2, so with
                // fewer than three parts the indexing throws.
                UserScanThreatDetectedActionResult actionResult = (UserScanThreatDetectedActionResult)Int32.Parse(theEvent.Message3.Split('|')[2]);
                if (actionResult == UserScanThreatDetectedActionResult.ThreatStateUnknown)
                {
                    showAlarm = true;
                }
            }

            //Additional info for generic alarms
            if (entrySourceType == SourceType.Antispy)
            {
                // DetermineSourceType returns only Unknown, Antivirus or Antispy, so exactly one
                // of these three labels is chosen.
                _AlarmType = "Threat Detected and Not Healed(Antispy)";
            }
            if (entrySourceType == SourceType.Antivirus)
            {
                _AlarmType = "Threat Detected and Not Healed (Virus)";
            }
            if (entrySourceType == SourceType.Unknown)
            {
                _AlarmType = "Threat Detected and Not Healed (Unknown)";
            }

            // Placeholders are out of order: {4} is the alarm label, {0} the current local time,
            // {1} the agent's full name, {2} Message1 and {3} Message2.
            string _Message = string.Format("TELSAVIA generated a {4} Alarm at {0} on {1} Infection Name: {2}\nDescription:{3}",
                DateTime.Now, setAssignment.Agent.FullName, theEvent.Message1, theEvent.Message2, _AlarmType);

            AVAlarmInformation aai = new AVAlarmInformation(_Subject, _Message, _AlarmType, showAlarm, _RuleSpecificTitle, _RuleSpecificMessage);

            return aai;
        }

        /// <summary>
        /// Here the outcome is the set of actions to take, each copied from the assignment only
        /// when the event qualifies; alrtRegId is passed unchanged to alert creation.
        /// </summary>
        public void processEvent(int alrtRegId, AVClientEvent theEvent, AVAlarmSetAssignment setAssignment)
        {
            bool showAlarm = false;
            bool showEmail = false;
            bool createTicket = false;
            bool runScript = false;

            //This is a special case. 
            // The alarm should be raised if the user selected Quarantine/Heal threat, but it's not possible 
            // ie the threat is not an actual threat (could be is signed by signed with a broken digital signature...).
            if (theEvent.Code == AVClientEventCode.UserScanThreatDetected)
            {
                // Only ThreatStateUnknown copies the four actions; any other user-scan result
                // leaves them all false.
                UserScanThreatDetectedActionResult actionResult = (UserScanThreatDetectedActionResult)Int32.Parse(theEvent.Message3.Split('|')[2]);
                if (actionResult == UserScanThreatDetectedActionResult.ThreatStateUnknown)
                {
                    showAlarm = setAssignment.CreateAlarm;
                    showEmail = setAssignment.SendEmail;
                    createTicket = setAssignment.CreateTicket;
                    runScript = setAssignment.RunScript;
                }
            }
            else if (theEvent.Code == AVClientEventCode.ThreatDetected)
            {
                //VIRUS is NOT healed, but CANNOT be deleted either
                switch ((ThreatDetectedActionResult)Int32.Parse(theEvent.Message4))
                {
                    case ThreatDetectedActionResult.FailedToRemoveRootkitThreat:
                    case ThreatDetectedActionResult.FailedToHealThreat:
                        // For these two results the assignment's four flags are copied unchanged;
                        // any other result leaves every action off.
                        showAlarm = setAssignment.CreateAlarm;
                        showEmail = setAssignment.SendEmail;
                        createTicket = setAssignment.CreateTicket;
                        runScript = setAssignment.RunScript;
                        break;
                    default: break;
                }
            }

            // Runs after both branches and clears all four actions when Message2 contains the
            // broken-signature text and Message4 equals 501, even if the assignment enabled them.
            // Because && short-circuits, Message4 is parsed only when the text matches.
            if ((theEvent.Message2.Contains("The file is signed with a broken digital signature, issued by:")) && (Int32.Parse(theEvent.Message4) == 501))
            {
                showAlarm = false;
                showEmail = false;
                createTicket = false;
                runScript = false;
            }


            // Always ends up as one of the three labels below, because the source type has one of
            // three values.
            string entrySourceDetail = "";

            SourceType entrySourceType = DetermineSourceType(theEvent);
            if (entrySourceType == SourceType.Antispy)
            {
                entrySourceDetail = "(Antispy)";
            }
            if (entrySourceType == SourceType.Antivirus)
            {
                entrySourceDetail = "(Virus)";
            }
            if (entrySourceType == SourceType.Unknown)
            {
                entrySourceDetail = "(Unknown)";
            }

            TemplateParameters alertTemplateParameters = new TemplateParameters();
            // The short keys dt, tn and sc carry the event time, Message1 and the source label
            // into the alert template.
            AlertHelpers.AddTemplateParameter(alertTemplateParameters, "dt", theEvent.Time.ToString());
            AlertHelpers.AddTemplateParameter(alertTemplateParameters, "tn", theEvent.Message1);
            AlertHelpers.AddTemplateParameter(alertTemplateParameters, "sc", entrySourceDetail);

            try
            {
                // These defaults also apply when RunScript is off, since both are then replaced by
                // 0 and "0" at alert creation.
                string scriptTargetAgentId = setAssignment.ScriptTargetAgent != null ? setAssignment.ScriptTargetAgent.Id : "0";
                int scriptId = setAssignment.ScriptToRun != null ? setAssignment.ScriptToRun.Id : 0;

                // The alert is built and sent even when every action flag is false.
                AgentAlert alert = AlertUtil.CreateAgentAlert(alrtRegId, theEvent.AVFeature.AgentId, showAlarm, createTicket,
                    runScript ? scriptId : 0, runScript ? scriptTargetAgentId : "0", showEmail, setAssignment.EmailRecipients);

                alert.AlertTemplateParameters = alertTemplateParameters;

                string SDETG_Data = HermesWebServiceHelpers.CreateHermesDataPayload(alert);
                // The partition id comes from the agent attached to the event's feature and is
                // passed as a string to the web call.
                string _PartitionId = theEvent.AVFeature.Agent.PartitionId.ToString();

                string[] result = HermesWebServiceHelpers.MakeMessageSysWSDuplexCall(SDETG_Data, "GeneralAlert",
                    "AgentHandler", "Alerts", 0, 0, 0, _PartitionId);

                // A first element of "FAILURE" is turned into an exception carrying the second
                // element, so it reaches the same log path as other errors.
                if (result[0] == "FAILURE")
                {
                    throw new Exception(result[1]);
                }

            }
            catch (Exception e)
            {
                // Every failure in the try, from alert creation through the web call, is logged
                // with the agent id and swallowed, so the caller never sees it.
                string exceptionString = string.Format("[Agent {0}] : ERROR. Processing Virus Detected Alarm Rule.", theEvent.AVFeature.AgentId);
                log.Error(exceptionString, e);
            }

        }


        /// <summary>
        /// Example: a Message3 of "a|96|b" gives Antivirus, "a|97|b" gives Antispy, and any other
        /// second part or no pipe gives Unknown. A null Message3 throws inside the try and is
        /// caught, which also leaves Unknown.
        /// </summary>
        private SourceType DetermineSourceType(AVClientEvent entry)
        {
            SourceType type = SourceType.Unknown;

            //We determine the type by determining which engine threw the event
            try
            {
                if (entry.Message3.Contains("|"))
                {
                    string[] components = entry.Message3.Split('|');

                    switch (components[1])
                    {
                        case "96":
                            type = SourceType.Antivirus;
                            break;
                        case "97":
                            type = SourceType.Antispy;
                            break;
                        default:
                            break;
                    }

                }
            }
            catch
            {
                // Unable to determine threat category.
            }

            return type;
        }

    }
}
