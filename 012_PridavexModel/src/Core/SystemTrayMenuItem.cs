/*
 * Describes one entry in an agent's system tray menu: a label, an action type, a target string or
 * script, and whether it runs as the user. Its Index is not stored but computed from the item's
 * position in Agent.SystemTrayMenuItems.
 */
using System;

namespace Pridavex.Model.Core
{
    public class SystemTrayMenuItem
    {
        /// <summary>
        /// Members carry explicit codes, so their numeric values stay fixed regardless of
        /// declaration order.
        /// </summary>
        public enum ActionTypeEnum
        {
            Separator = 100,
            Url = 101,
            SystemShellCommand = 102,
            UserShellCommand = 103,
            Script = 106,
            ToggleShellCommand = 107,
            UserToggleShellCommand = 108,
        }

        public SystemTrayMenuItem()
        {
            
        }

        /// <summary>
        /// Only sets fields; the item is not added to the agent's SystemTrayMenuItems, so its Index
        /// stays 0 until it is.
        /// </summary>
        public SystemTrayMenuItem(Agent agent, ActionTypeEnum actionType, string target, Script targetScript, string label) : this ()
        {
            _Agent = agent;
            _ActionType = actionType;
            _Target = target;
            _TargetScript = targetScript;
            _MenuLabel = label;
        }

        private int _Id;

        protected virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private bool _ExecuteAsUser;

        public virtual bool ExecuteAsUser
        {
            get { return _ExecuteAsUser; }
            set { _ExecuteAsUser = value; }
        }

        private Agent _Agent;

        public virtual Agent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }

        private ActionTypeEnum _ActionType;

        public virtual ActionTypeEnum ActionType
        {
            get { return _ActionType; }
            set { _ActionType = value; }
        }

        private string _Target;

        public virtual string Target
        {
            get { return _Target; }
            set { _Target = value; }
        }

        private Script _TargetScript;

        public virtual Script TargetScript
        {
            get { return _TargetScript; }
            set { _TargetScript = value; }
        }

        private string _MenuLabel;

        public virtual string Label
        {
            get { return _MenuLabel; }
            set { _MenuLabel = value; }
        }

        private int _Index;

        public virtual int Index
        {
            get
            {
                // Returns the 1-based position in the agent's list: -1 with no agent, 0 when the
                // agent exists but its list does not contain this item (IndexOf gives -1), and 1
                // for the first item.
                if (Agent == null) return -1;
                return Agent.SystemTrayMenuItems.IndexOf(this)+1;
            }
        }
    }
}
