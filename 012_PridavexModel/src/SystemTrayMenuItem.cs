using System;

namespace Pridavex.Model
{
    /// <summary>
    /// One entry in an agent's system tray menu. ActionType decides whether Target or TargetScript
    /// is used.
    /// </summary>
    public class SystemTrayMenuItem
    {
        #region Enums

        /// <summary>
        /// Values start at 100 and run to 108 in the same order as the menu type list at
        /// ActionType, so each value minus 100 gives the number listed there, e.g. Script 106
        /// matches 6.
        /// </summary>
        public enum ActionTypeEnum 
        {
            /// <summary>
            /// Menu entry is just a separator (other settings ignored)
            /// </summary>
            Separator = 100,

            /// <summary>
            /// Menu entry executes a URL in a web browser
            /// </summary>
            Url = 101,

            /// <summary>
            /// Menu entry executes an OS dependent shell command on the system
            /// </summary>
            SystemShellCommand = 102, 

            /// <summary>
            /// Menu entry executes an OS dependent shell command on the user's desktop
            /// </summary>
            UserShellCommand = 103,

            /// <summary>
            /// Menu entry opens a file with associated application on the system
            /// </summary>
            SystemFileCommand = 104,

            /// <summary>
            /// Menu entry opens a file with associated application on the user's desktop
            /// </summary>
            UserFileCommand = 105,

            /// <summary>
            /// Menu entry runs a Pridavex script of the specified ID
            /// </summary>
            Script = 106,


            /// <summary>
            /// Menu entry executes a command to START or STOP a service
            /// </summary>
            ToggleShellCommand = 107,

            /// <summary>
            /// Menu entry executes a command to START or STOP a service on the user's desktop
            /// </summary>
            UserToggleShellCommand = 108
        }

        #endregion
        #region Fields - hibernate properties

        private int _Id;
        private bool _ExecuteAsUser;
        private Agent _Agent;
        private ActionTypeEnum _ActionType;
        private string _Target;
        private Script _TargetScript;
        private string _MenuLabel;

        #endregion

        #region Ctors
        public SystemTrayMenuItem()
        {
        }

        /// <summary>
        /// Does not add the item to the agent's SystemTrayMenuItems, so Index stays 0 until the
        /// caller adds it there.
        /// </summary>
        public SystemTrayMenuItem(Agent agent, ActionTypeEnum actionType, string target, Script targetScript, string label)
            :this()
        {
            this._Agent = agent;
            this._ActionType = actionType;
            this._Target = target;
            this._TargetScript = targetScript;
            this._MenuLabel = label;
        }

        #endregion

        #region (Hibernate Property) ExecuteAsUser

        public virtual bool ExecuteAsUser
        {
            get { return _ExecuteAsUser; }
            set { _ExecuteAsUser = value; }
        }
        #endregion

        #region (Hibernate Property) Agent

        public virtual Agent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }

        #endregion

        #region (Hibernate Property) Target

        /// <summary>
        /// <para><see cref="ActionType"/> == Url: URL</para>
        /// <para><see cref="ActionType"/> == Script: ignored</para>
        /// <para><see cref="ActionType"/> == ShellCommand: system shell command to execute</para>
        /// <para><see cref="ActionType"/> == FileCommand: File to open with associated application</para>
        /// </summary>
        public virtual string Target
        {
            get { return _Target; }
            set { _Target = value; }
        }

        #endregion

        #region (Hibernate) TargetScript

        /// <summary>
        /// <para><see cref="ActionType"/> == Url: ignored</para>
        /// <para><see cref="ActionType"/> == Script: script's ScriptId</para>
        /// <para><see cref="ActionType"/> == ShellCommand: ignored</para>
        /// </summary>
        public virtual Script TargetScript
        {
            get { return _TargetScript; }
            set { _TargetScript = value; }
        }
        #endregion

        #region (Hibernate Property) Label

        /// <summary>
        /// Text that will be used for menu option label
        /// </summary>
        public virtual string Label
        {
            get { return _MenuLabel; }
            set { _MenuLabel = value; }
        }

        #endregion

        #region (Hibernate Property) Index

        /// <summary>
        /// Index of this item in the Agent's menu.
        /// </summary>
        public virtual int Index
        {
            get 
            {
                // An item with no agent has no position and gives -1.
                if(this.Agent == null){
                    return -1;
                } else {
                    // One-based: the first item gives 1. An item that is not in its agent's list
                    // gives 0.
                    return this.Agent.SystemTrayMenuItems.IndexOf(this) + 1;
                }
            }
            // Writes are discarded because the position always comes from the agent's list order.
            // Reorder that list to move an item.
            set { }
        }

        #endregion

        #region (Hibernate Property) MenuType

        /// <summary>
        /// Specify the type of action requested by the system tray menu item. One of:
        /// #define KNCPMT_SYSTEMSEP 0
        /// #define KNCPMT_URL       1
        /// #define KNCPMT_SYSSH     2
        /// #define KNCPMT_USERSH    3
        /// #define KNCPMT_SYSFILE   4
        /// #define KNCPMT_USERFILE  5
        /// #define KNCPMT_SCRIPT    6
        /// #define KNCPMT_SYSTOGL   7
        /// #define KNCPMT_USERTOGL  8
        /// </summary>
        public virtual ActionTypeEnum ActionType
        {
            get { return _ActionType; }
            set { _ActionType = value; }
        }

        #endregion

        #region (Hibernate Private) Id
        /// <summary>
        /// (Hibernate) Allows us to be unique.
        /// </summary>
        protected virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        #endregion
    }
}
