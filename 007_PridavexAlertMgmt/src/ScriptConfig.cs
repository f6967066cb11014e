/*
 * Holds an alert's script settings and keeps the ScheduleScript flag tied to the script id and
 * target agent. Setting ScriptId or TargetAgentGuid recomputes the flag from both values, so their
 * order does not change the result. Assigning ScheduleScript directly overrides the computed flag
 * until one of those two is set again.
 */
using System;
using System.Xml.Serialization;

namespace Pridavex.AlertMgmt
{
    [Serializable]
    [XmlRootAttribute("ScriptConfig")]
    public class ScriptConfig
    {
        private bool scheduleScript = false;
        private int scriptId = 0;
        private string targetAgentGuid = string.Empty;
        private string scriptName = string.Empty;
        private bool scriptValidated = true;        

        [XmlAttribute("ScheduleScript")]
        public bool ScheduleScript
        {
            get { return scheduleScript; }
            set { scheduleScript = value; }
        }

        [XmlAttribute("ScriptId")]
        public int ScriptId
        {
            get { return scriptId; }
            set 
            {
                scriptId = value;
                scheduleScript = SetSchedulescript();
            }
        }

        [XmlAttribute("TargetAgentGuid")]
        public string TargetAgentGuid
        {
            get { return targetAgentGuid; }
            set 
            {
                // Null or empty becomes empty and other values are trimmed, so a whitespace-only
                // GUID ends as empty and clears the schedule flag.
                targetAgentGuid = (string.IsNullOrEmpty(value)) ? string.Empty : value.Trim();
                scheduleScript = SetSchedulescript();
            }
        }

        [XmlIgnore]
        public string ScriptName
        {
            get { return scriptName; }
            set { scriptName = (string.IsNullOrEmpty(value)) ? string.Empty : value.Trim(); }
        }

        [XmlIgnore]
        public bool ScriptValidated
        {
            get { return scriptValidated; }
            set { scriptValidated = value; }
        }

        /// <summary>
        /// Example: ScriptId 5 with an empty GUID gives false; a non-empty GUID then makes it true;
        /// a ScriptId of 0 or below gives false.
        /// </summary>
        private bool SetSchedulescript()
        {
            //call this internal method when scriptId or targetAgentGuid is changed
            //to ensure the value of scheduleScript is also updated
            return (scriptId > 0 && !string.IsNullOrEmpty(targetAgentGuid));
        }
    }
}
