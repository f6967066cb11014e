using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;

using Pridavex.Commons.Utility.HermesWebService;

namespace Pridavex.Commons.Utility.Scheduler
{
    /// <summary>
    /// Commonly used ScheduleScriptOnAgent and ScheduleScriptOnMultipleAgents
    /// </summary>
    public static class SchedulerHelpers
    {
        /// <summary>
        /// Builds scheduling payload, and calls the Message System Web Service to schedule an agent procedure
        /// </summary>
        /// <param name="schedulerData">Scheduler Data</param>
        /// <param name="scriptId">Script Id</param>
        /// <param name="agentGuid">Agent Guid</param>
        /// <param name="currAppSessionId">Current AppSession Id</param>
        /// <param name="adminId">Admin Id</param>
        /// <param name="partitionId">Partition Id</param>
        /// <returns>string[] - on success the first element contains 1 and second contains hermes connection ID ; on  failure it contains -1 and error message</returns>
        public static string[] ScheduleScriptOnAgent(string schedulerData, int scriptId, string agentGuid, int currAppSessionId, int adminId, string partitionId)
        {
            // Scheduler-data fields come first, then ScriptId, AgentGuid and SessionAdminId, all
            // inside one escaped DataObject/DataRecord wrapper.
            string eventSchedulerData = BuildScriptDataPayload(schedulerData, scriptId, agentGuid, adminId);
            // The same "EventScheduler" service and the "ScheduleAgentProc" operation are used for
            // one agent and for many; only the AgentGuid field in the payload differs.
            return HermesWebServiceHelpers.MakeMessageSysWSDuplexCall(eventSchedulerData, "EventScheduler",
                "ScheduleAgentProc", "EventScheduler", (short)0, currAppSessionId, adminId, partitionId);
        }


        /// <summary>
        /// Builds scheduling payload, and calls the Message System Web Service to schedule an agent procedure to run on multiple machines.
        /// </summary>
        /// <param name="schedulerData">Scheduler Data</param>
        /// <param name="scriptId">Script Id</param>
        /// <param name="currAppSessionId">Current AppSession Id</param>
        /// <param name="adminId">Admin Id</param>
        /// <param name="partitionId">Partition Id</param>
        /// <returns>string[] - on success the first element contains 1 and second contains hermes connection ID ; on  failure it contains -1 and error message</returns>
        public static string[] ScheduleScriptOnMultipleAgents(string schedulerData, int scriptId, int currAppSessionId,
            int adminId, string partitionId)
        {
            // A null guid becomes an empty AgentGuid field, and that is what separates the
            // multi-agent request from the single-agent one.
            string eventSchedulerData = BuildScriptDataPayload(schedulerData, scriptId, null, adminId);
            return HermesWebServiceHelpers.MakeMessageSysWSDuplexCall(eventSchedulerData, "EventScheduler",
                "ScheduleAgentProc", "EventScheduler", (short)0, currAppSessionId, adminId, partitionId);
        }

        /// <summary>
        /// Builds scheduling payload, and calls the Message System Web Service to schedule a task
        /// </summary>
        /// <param name="schedulerData">Scheduler Data</param>
        /// <param name="agentGuid">Agent Guid</param>
        /// <param name="currAppSessionId">Current AppSession Id</param>
        /// <param name="adminId">Admin Id</param>
        /// <param name="partitionId">Partition Id</param>
        /// <param name="taskRowDesc">Task Description</param>
        /// <param name="taskEndPoint">Task End Point</param>
        /// <param name="taskEndPointData">Task endpoint data</param>
        /// <returns>string[] - on success the first element contains 1 and second contains hermes connection ID ; on failure it contains -1 and error message</returns>
        public static string[] ScheduleTaskOnAgent(string schedulerData, string agentGuid, int currAppSessionId,
            int adminId, string partitionId, string taskRowDesc, string taskEndPoint, string taskEndPointData)
        {
            // Task payloads carry no ScriptId. They add TaskRowDesc, TaskEndPoint and TaskData
            // after AgentGuid and SessionAdminId.
            string eventSchedulerData = BuildTaskDataPayload(schedulerData, agentGuid, adminId, taskRowDesc, taskEndPoint, taskEndPointData);
            return HermesWebServiceHelpers.MakeMessageSysWSDuplexCall(eventSchedulerData, "EventScheduler",
                "ScheduleAgentTask", "EventScheduler", (short)0, currAppSessionId, adminId, partitionId);
        }

        /// <summary>
        /// Builds scheduling payload, and calls the Message System Web Service to schedule a task to run on multiple agents
        /// </summary>
        /// <param name="schedulerData">Scheduler Data</param>
        /// <param name="currAppSessionId">Current AppSession Id</param>
        /// <param name="adminId">Admin Id</param>
        /// <param name="partitionId">Partition Id</param>
        /// <param name="taskRowDesc">Task Description</param>
        /// <param name="taskEndPoint">Task End Point</param>
        /// <param name="taskEndPointData">Task endpoint data</param>
        /// <returns>string[] - on success the first element contains 1 and second contains hermes connection ID ; on failure it contains -1 and error message</returns>
        public static string[] ScheduleTaskOnMultipleAgents(string schedulerData, int currAppSessionId,
            int adminId, string partitionId, string taskRowDesc, string taskEndPoint, string taskEndPointData)
        {
            // A null guid gives an empty AgentGuid field, so this is the multi-agent form of
            // ScheduleTaskOnAgent.
            string eventSchedulerData = BuildTaskDataPayload(schedulerData, null, adminId, taskRowDesc, taskEndPoint, taskEndPointData);
            return HermesWebServiceHelpers.MakeMessageSysWSDuplexCall(eventSchedulerData, "EventScheduler",
                "ScheduleAgentTask", "EventScheduler", (short)0, currAppSessionId, adminId, partitionId);
        }

        /// <summary>
        /// Converts the scheduler data into a dictionary
        /// </summary>
        /// <param name="schedulerData">schedulerData</param>
        /// <returns>Dictionary of String Key Value pairs, Blank if scheduulerData is null or empty</returns>
        public static Dictionary<string, string> GetSchedulerDataProperties(string schedulerData)
        {
            Dictionary<string, string> schedulerDataDictionary = new Dictionary<string, string>();
            // Null or empty input returns an empty dictionary rather than throwing.
            if (string.IsNullOrEmpty(schedulerData))
            {
                return schedulerDataDictionary;
            }
            // Example: {"A":"1","B":"x:y"} becomes the pairs " A : 1 " and " B : x:y " once quotes
            // and braces are blanked and the text is split on commas.
            IEnumerable<string> schedulerDataArray = BuildSchedulerDataArray(schedulerData);

            foreach (string schedulerDataPair in schedulerDataArray)
            {
                // Every colon splits, so "B : x:y" gives three parts; the else branch joins parts
                // 1..n back together so that B maps to "x:y".
                String[] schedulerDataKeyValuePair = schedulerDataPair.Split(new char[] { ':' });
                if (schedulerDataKeyValuePair.Length < 2)
                {
                    continue;
                }

                // Some Scheduler Data Values contain embedded colons (AP:MatchesTheseCriteria looks like:[{TableDataName: 3covpd,...}]}])
                // so if we have too many :, we have an embedded data value which might contain :
                if (schedulerDataKeyValuePair.Length == 2)
                {
                    // Dictionary.Add throws ArgumentException if a key appears twice in the
                    // scheduler data.
                    schedulerDataDictionary.Add(schedulerDataKeyValuePair[0].Trim(), schedulerDataKeyValuePair[1].Trim());
                }
                else
                {
                    // colons in embedded data AP:MatchesTheseCriteria
                    string keyValue = (schedulerDataKeyValuePair[1].Trim());
                    for (int i = 2; i < schedulerDataKeyValuePair.Length; i++)
                    {
                        // Each part is trimmed before rejoining, so spaces around embedded colons
                        // are dropped: "a : b" becomes "a:b".
                        keyValue = keyValue + ":" + schedulerDataKeyValuePair[i].Trim();
                    }
                    schedulerDataDictionary.Add(schedulerDataKeyValuePair[0].Trim(), keyValue);
                }
            }
            return schedulerDataDictionary;
        }

        /// <summary>
        /// Builds a script payload used when calling the Messaging system web service scheduler
        /// </summary>
        /// <param name="schedulerData">Scheduler Data</param>
        /// <param name="scriptId">Script Id</param>
        /// <param name="agentGuid">Agent Guid; pass empty string for multiple agents</param>
        /// <param name="sessionAdminId">Admin</param>
        /// <returns>Payload string</returns>
        public static string BuildScriptDataPayload(string schedulerData, int scriptId, string agentGuid, int sessionAdminId)
        {
            StringBuilder sb = new StringBuilder(GetOpenDataObjectString());

            // Must run before the fixed fields so that the scheduler properties lead the record.
            PopulateSchedulerDataProperties(schedulerData, sb);

            sb.Append(WrapField("ScriptId", Convert.ToString(scriptId)));
            // A null guid is normalised to empty because WrapField trims the value and a null
            // would throw there.
            string agentGuidString = string.IsNullOrEmpty(agentGuid) ? string.Empty : agentGuid;
            sb.Append(WrapField("AgentGuid", agentGuidString));
            sb.Append(WrapField("SessionAdminId", Convert.ToString(sessionAdminId)));


            sb.Append(GetCloseDataObjectString());
            return sb.ToString();
        }

        /// <summary>
        /// Builds a task payload used when calling the Messaging system web service scheduler
        /// </summary>
        /// <param name="schedulerData">Scheduler Data</param>
        /// <param name="agentGuid">Agent Guid; pass empty string for multiple agents</param>
        /// <param name="sessionAdminId">Admin</param>
        /// <param name="taskRowDesc">Task Description</param>
        /// <param name="taskEndPoint">Task End point</param>
        /// <param name="taskEndPointData">Task end point data</param>
        /// <returns>Payload string</returns>
        public static string BuildTaskDataPayload(string schedulerData, string agentGuid, int sessionAdminId, string taskRowDesc, string taskEndPoint, string taskEndPointData)
        {
            StringBuilder sb = new StringBuilder(GetOpenDataObjectString());

            PopulateSchedulerDataProperties(schedulerData, sb);
            string agentGuidString = string.IsNullOrEmpty(agentGuid) ? string.Empty : agentGuid;
            sb.Append(WrapField("AgentGuid", agentGuidString));
            sb.Append(WrapField("SessionAdminId", Convert.ToString(sessionAdminId)));
            // Each optional task field is normalised from null to empty for the same reason:
            // WrapField trims its value.
            string taskRowDescString1 = string.IsNullOrEmpty(taskRowDesc) ? string.Empty : taskRowDesc;
            sb.Append(WrapField("TaskRowDesc", taskRowDescString1));
            string taskEndPointString = string.IsNullOrEmpty(taskEndPoint) ? string.Empty : taskEndPoint;
            sb.Append(WrapField("TaskEndPoint", taskEndPointString));
            string taskDataString = string.IsNullOrEmpty(taskEndPointData) ? string.Empty : taskEndPointData;
            sb.Append(WrapField("TaskData", taskDataString));

            sb.Append(GetCloseDataObjectString());
            return sb.ToString();
        }

        /// <summary>
        /// Appends the scheduler data properties to the StringBuilder, 
        /// Appends a dummy Run Now property if scheduler data is empty or null
        /// </summary>
        private static void PopulateSchedulerDataProperties(string schedulerData, StringBuilder sb)
        {
            // With no scheduler data the request still carries one field, RunOnceRunNow=Y, so the
            // job runs immediately.
            if (string.IsNullOrEmpty(schedulerData))
            {
                sb.Append(WrapField("RunOnceRunNow", "Y"));
            }
            else
            {
                Dictionary<string, string> schedulerDataProperties = GetSchedulerDataProperties(schedulerData);
                // Fields are written in dictionary enumeration order. Keys and values are trimmed
                // and encoded by WrapField.
                foreach (string key in schedulerDataProperties.Keys)
                {
                    sb.Append(WrapField(key, schedulerDataProperties[key]));
                }
            }
        }

        /// <summary>
        /// Emits markup that is already entity-escaped, e.g. &amp;lt;DataField
        /// name="ScriptId"&amp;gt;&amp;lt;FieldValue value="42"/&amp;gt;&amp;lt;/DataField&amp;gt;.
        /// fieldName and fieldValue must be non-null because both are trimmed.
        /// </summary>
        private static string WrapField(String fieldName, String fieldValue)
        {
            StringBuilder builder = new StringBuilder("&lt;DataField name=\"");
            builder.Append(SecurityElement.Escape(SecurityElement.Escape(fieldName.Trim())));
            builder.Append("\"&gt;&lt;FieldValue value=\"");
            builder.Append(SecurityElement.Escape(SecurityElement.Escape(fieldValue.Trim())));
            builder.Append("\"/&gt;&lt;/DataField&gt;");
            return builder.ToString();
        }


        /// <summary>
        /// Braces and quotes are blanked, not removed, so that token boundaries survive; the Trim
        /// calls in the caller then strip the padding.
        /// </summary>
        private static IEnumerable<string> BuildSchedulerDataArray(string schedulerData)
        {
            // replace quotes and '{' '}' brackets with spaces

            string replaceBrackets = schedulerData.Replace('"', ' ').Replace('{', ' ').Replace('}', ' ');

            // split input parameter into key-values pairs delimited by common
            string[] schedulerDataArray = replaceBrackets.Trim().Split(new char[] { ',' });

            return schedulerDataArray;
        }

        private static String GetOpenDataObjectString()
        {
            // The opening and closing strings must stay a matched pair and use the same escaping
            // as WrapField.
            return "&lt;DataObject xmlns=\"http://www.pridavex.com/vsa/2008/09/PresentationServices\"&gt;&lt;DataRecord&gt;";

        }
        private static String GetCloseDataObjectString()
        {
            return "&lt;/DataRecord&gt;&lt;/DataObject&gt;";

        }
    }
}
