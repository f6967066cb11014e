using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Iesi.Collections.Generic;

using Pridavex.Model.Scripting;

using System.Text;

namespace Pridavex.Model.Core
{
    /// <summary>
    /// The model class representing a KScript.
    /// </summary>
    public class Script
    {
        public Script()
        {
            
        }

        public Script(int id, string name) : this ()
        {
            Id = id;
            Name = name;
        }

        public Script(string name) : this()
        {
            Name = name;
        }

        static Random randomizer = new Random();

        private int _Id;

        /// <summary>
        /// This property is persisted only.
        /// </summary>
        public virtual int Id
        {
            get
            {
                if (_Id == 0)
                {
                    // A lazy id is a random number of up to 8 digits. Random ids can repeat across
                    // scripts.
                    _Id = randomizer.Next(1, 100000000);
                }

                return _Id;
            }
            set { _Id = value; }
        }

        

        private string _Name;

        /// <summary>
        /// A user friendly unique name.
        /// </summary>
        public virtual string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Keyed by agent id, so one script keeps at most one job per agent.
        /// </summary>
        IDictionary<string, Job> _Jobs = new Dictionary<string, Job>();

        public virtual IDictionary<string, Job> Jobs
        {
            get { return _Jobs; } 
            set { _Jobs = value; }
        }

        IDictionary<string, ScriptStatus> _ScriptStatus = new Dictionary<string, ScriptStatus>();

        public virtual IDictionary<string, ScriptStatus> ScriptStatus
        {
            get { return _ScriptStatus; }
            set { _ScriptStatus = value; }
        }

        private ScriptIfCondition _IfCondition;
        
        /// <summary>
        /// The IF condition.
        /// </summary>
        public virtual ScriptIfCondition IfCondition 
        {
            get
            {
                if (_IfCondition == null)
                {
                    // With no condition set, the default is IfTrue, so the THEN branch always
                    // applies.
                    _IfCondition = new IfTrue()
                                       {
                                           Script = this
                                       };
                }
                return _IfCondition;
            }
            set
            {
                _IfCondition = value;
                // Null is accepted and stored, but the next read replaces it with a new IfTrue.
                if (_IfCondition != null)
                {
                    _IfCondition.Script = this;
                }
            }
        }

        public virtual Script If(ScriptIfCondition sif)
        {
            IfCondition = sif;
            return this;
        }

        /// <summary>
        /// denotes that following steps will be added to the if step list.
        /// </summary>
        public virtual Script Then()
        {
            inThenMode = true;
            return this;
        }

        /// <summary>
        /// Starts true, so steps added before any Then/Else go to the THEN list.
        /// </summary>
        private bool inThenMode = true;
        /// <summary>
        /// denotes that following steps will be added to the else step list.
        /// </summary>
        public virtual Script Else()
        {
            inThenMode = false;
            return this;
        }

        /// <summary>
        /// Adds an option to the ACTION or ELSE ACTION lists. 
        /// </summary>
        public virtual Script Add(ScriptAction sa)
        {
            // Steps added this way do not continue on failure.
            Add(sa, false);
            return this;
        }

        public virtual bool InThenBranch
        {
            get { return inThenMode; } 
            set { inThenMode =  value; }
        }

        /// <summary>
        /// Sends the step to the branch chosen by the last Then() or Else() call.
        /// </summary>
        public virtual Script Add(ScriptAction sa, bool continueOnFailure)
        {
            if (inThenMode)
                AddAction(sa, continueOnFailure);
            else
                AddElseAction(sa, continueOnFailure);

            return this;
        }

        #region Script Actions
        
        private IList<ScriptAction> _Actions;

        public virtual IList<ScriptAction> Actions 
        {
            get
            {
                if (_Actions == null)
                {
                    _Actions = new List<ScriptAction>();
                }

                return _Actions;
            } 
            set { _Actions = value; }
        }

        public virtual IList<ScriptAction> CurrentActionBlock
        {
            get
            {
                if (inThenMode)
                    return Actions;
                return ElseActions;
            }
        }

        /// <summary>
        /// Adds the passed ScriptAction to the list of Actions to execute.
        /// </summary>
        public virtual Script AddAction( ScriptAction action ) 
        {
            
            // Sets the back reference before adding the step, so every step in Actions points at
            // this script.
            action.Script = this;

            Actions.Add( action );

            return this;
        }

        /// <summary>
        /// Adds the passed ScriptAction to the list of Actions to execute.
        /// </summary>
        public virtual Script AddElseAction( ScriptAction action ) 
        {
            action.Script = this;

            ElseActions.Add( action );

            return this;
        }

        /// <summary>
        /// Adds the passed ScriptAction to the list of Actions to execute.
        /// </summary>
        public virtual Script AddElseAction(ScriptAction action, bool continueOnFailure) 
        {
            // Sets the flag on the action before it is added, overwriting any earlier value.
            action.ContinueOnFailure = continueOnFailure;
            AddElseAction(action);
            return this;
        }

        /// <summary>
        /// Adds the passed ScriptAction to the list of Actions to execute.
        /// </summary>
        public virtual Script AddAction(ScriptAction action, bool continueOnFailure) 
        {
            action.ContinueOnFailure = continueOnFailure;

            AddAction(action);

            return this;
        }
        #endregion

        #region Script Callback Pages
        
        private ISet<ScriptCallbackPage> _ScriptCallbackUrls = new HashedSet<ScriptCallbackPage>();

        /// <summary>
        /// This script's registered callback URL.
        /// </summary>
        public virtual Script AddScriptCallbackPage(ScriptCallbackPage s)
        {
            // The back reference must be set before adding: the set hashes and compares through
            // Script.
            s.Script = this;
            ScriptCallbackPages.Add(s);
            return this;
        }

        public virtual Script RegisterCallbackPage(Callback callbackOn, string page)
        {
            ScriptCallbackPage s = new ScriptCallbackPage(callbackOn, page);
            s.Script = this;
            ScriptCallbackPages.Add(s);
            return this;
        }
        #endregion
        
        private IList<ScriptAction> _ElseActions;

        public virtual IList<ScriptAction> ElseActions
        {
            get
            {
                if (_ElseActions == null)
                {
                    _ElseActions = new List<ScriptAction>();
                }

                return _ElseActions;
            }
            set { _ElseActions = value; }
        }

        public virtual ISet<ScriptCallbackPage> ScriptCallbackPages
        {
            get { return _ScriptCallbackUrls; }
            set { _ScriptCallbackUrls = value; }
        }

        /// <summary>
        /// Replaces any existing job for the agent. The agent must be set, or job.Agent.Id throws.
        /// </summary>
        public virtual void AddOrUpdateJob(Job job)
        {
            if (Jobs.ContainsKey(job.Agent.Id))
            {
                Jobs[job.Agent.Id] = job;
            }
            else Jobs.Add(job.Agent.Id, job);
        }

        public override string ToString()
        {
            return
                string.Format(
                    "Script #{0} '{1}' {2}, {3} Action steps, {4} ElseAction steps",
                                              Id,
                                              Name, 
                                              IfCondition,
                                              Actions.Count,
                                              ElseActions.Count);
        }
        public virtual string ToFormattedString()
        {
            StringBuilder sw = new StringBuilder();
            
            // Write the script name and header.
            sw.AppendLine("Script #" + Id + "  '" + Name + "'" );
            sw.AppendLine("---------------------------------------------------------------");
            // Write the script condition.
            sw.AppendLine("IF " + IfCondition);
            // Part of the script condition.
            sw.AppendLine("THEN ");
            // Iterate through the actions.
            foreach (ScriptAction action in Actions)
            {
                // The number is padded to 7 characters so step texts line up, e.g. "    3)"
                // becomes "    3) ".
                sw.AppendLine( string.Format("    {0})",action.StepNumber).PadRight(7) + action);
            }
            // If there are else actions...
            if (ElseActions.Count > 0) 
            {
                // Write the ELSE clause.
                sw.AppendLine("ELSE ");
            }
            // iterate through the else actions.
            foreach (ScriptAction action in ElseActions)
            {
                sw.AppendLine( string.Format("    {0})",action.StepNumber).PadRight(7) + action);
            }

            return sw.ToString();
        }
    }
}
