/*
 * Describes a script action that targets an agent and a script with a delay in minutes, and
 * reports ScheduleScript as its action type. Constructors fill the three properties, and ToString
 * turns them into readable text.
 */
using System;

namespace Pridavex.Model.Scripting
{
    public class ScheduleScript : ScriptAction
    {
        public ScheduleScript()
        {
        }

        /// <summary>
        /// The int minute count is widened into the float Delay.
        /// </summary>
        public ScheduleScript(Agent agent, Script script, int minutesDelay)
            : this()
        {
            TargetAgent = agent;
            TargetScript = script;
            Delay = minutesDelay;
        }

        /// <summary>
        /// Passes a zero delay, which ToString reports as "immediately".
        /// </summary>
        public ScheduleScript(Agent agent, Script script)
            : this(agent, script, 0)
        {
        }

        public override ActionTypeEnum ActionType
        {
            get { return ActionTypeEnum.ScheduleScript; }
        }

        private Script _TargetScript;
        public virtual Script TargetScript
        {
            get { return _TargetScript; }
            set { _TargetScript = value; }
        }

        private Agent _TargetAgent;
        public virtual Agent TargetAgent
        {
            get { return _TargetAgent; }
            set { _TargetAgent = value; }
        }

        private float _Delay;
        public virtual float Delay
        {
            get { return _Delay; }
            set { _Delay = value; }
        }

        public override string ToString()
        {
            // Reads Name and FullName from both targets, so both must be set first; a Delay of 5
            // gives "after 5 minute(s)".
            return String.Format("Schedule script \'{0}\' {1} on agent \'{2}\'", TargetScript.Name, 
                (Delay == 0) ? "immediately" : String.Format("after {0} minute(s)", Delay), TargetAgent.FullName);
        }
    }
}
