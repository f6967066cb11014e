/*
 * Models an agent procedure step that runs another procedure, either immediately or after a delay
 * in minutes, hours or days. The delay is held either as a number or as a variable name. Param2
 * packs that choice into one string, wrapping a variable name in '#' marks, and parses the same
 * form back. Setting Delay clears the variable name, so the variable form wins only if
 * DelayVariable is set after Delay.
 */
using System;
using System.Web.UI;
using log4net;

namespace Pridavex.VSA2.ScriptBuilding.Actions
{
    public class ExecuteScriptAction : AgentProcedureAction
    {
        /// <summary>
        /// When non-empty, this takes precedence over _Delay in Param2 and ToString.
        /// </summary>
        private string _DelayVariable;
        private AgentProcedure targetAgentProcedure;
        private DelayUnitEnum _DelayUnit;
        private float _Delay;

        public ExecuteScriptAction()
        {
        }

        public ExecuteScriptAction(AgentProcedure targetAgentProcedure)
            : this(targetAgentProcedure, 0, DelayUnitEnum.Immediate)
        {
        }

        public ExecuteScriptAction(AgentProcedure targetAgentProcedure, float delay, DelayUnitEnum delayUnit)
            : this()
        {
            this.TargetAgentProcedure = targetAgentProcedure;
            this.Delay = delay;
            this.DelayUnit = delayUnit;
        }
        /// <summary>
        /// Assigns DelayVariable directly and leaves _Delay at 0; the non-empty variable then wins
        /// in Param2.
        /// </summary>
        public ExecuteScriptAction(AgentProcedure targetAgentProcedure, string delayVariable, DelayUnitEnum delayUnit)
            : this()
        {
            this.TargetAgentProcedure = targetAgentProcedure;
            this.DelayVariable = delayVariable;
            this.DelayUnit = delayUnit;
        }

        public enum DelayUnitEnum
        {
            Immediate,
            Minutes,
            Hours,
            Days
        }

        public override ActionTypeEnum ActionType
        {
            get { return ActionTypeEnum.ExecuteScript; }
        }

        public virtual AgentProcedure TargetAgentProcedure
        {
            get { return targetAgentProcedure; }
            set { targetAgentProcedure = value; }
        }

        protected override string Param2
        {
            get
            {
                // Example: Delay 2.5 with no variable gives "2.5"; DelayVariable "wait" gives
                // "#wait#".
                return string.IsNullOrEmpty(DelayVariable) ? Delay.ToString() : "#" + DelayVariable + "#";
            }
            set
            {
                // Substring drops the first and last characters, so "#wait#" becomes "wait". The
                // old _Delay is kept but ignored while the variable is non-empty.
                if (value != null && value.StartsWith("#"))
                {
                    DelayVariable = value.Substring(1, value.Length - 2);
                }
                else
                {
                    // Null or empty becomes 0. Any other text goes through float.Parse, which
                    // throws FormatException on non-numeric text. Through the Delay setter this
                    // also clears DelayVariable.
                    Delay = string.IsNullOrEmpty(value) ? 0 : float.Parse(value);
                }
            }
        }

        public virtual float Delay
        {
            get { return _Delay; }
            set
            {
                _Delay = value;
                // Both "" and null count as "no variable", because the readers test IsNullOrEmpty.
                _DelayVariable = "";
            }
        }

        public virtual DelayUnitEnum DelayUnit
        {
            get { return _DelayUnit; }
            set { _DelayUnit = value; }
        }

        public virtual string DelayVariable
        {
            get { return _DelayVariable; }
            set { _DelayVariable = value; }
        }

        /// <summary>
        /// Example: target "Cleanup", Hours, Delay 3 gives "Execute script 'Cleanup' after 3
        /// Hours(s)". With Immediate, the delay values are not shown.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Execute script '{0}' {1}", TargetAgentProcedure == null ? "null" : TargetAgentProcedure.Name, 
                DelayUnit == DelayUnitEnum.Immediate ? 
                "immediately" : 
                string.Format("after {0} {1}(s)", string.IsNullOrEmpty(this.DelayVariable) ? Delay.ToString() : DelayVariable, DelayUnit));
        }
    }
}
