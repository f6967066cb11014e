/*
 * Builds an if/then/else script as a condition plus two ordered action lists, and also holds a set
 * of callback pages and a dictionary of statuses. It works as a fluent builder: If sets the
 * condition, Then and Else flip a shared mode flag, and Add puts each action into the then or else
 * list according to that flag, so the order of calls decides where actions land. Conditions,
 * actions and callback pages added through these methods are linked back to this script. ToString
 * and ToFormattedString render a one-line summary and a step listing.
 */
using System;
using Pridavex.Model.Scripting;
using Iesi.Collections.Generic;
using System.Collections.Generic;
using System.Text;

namespace Pridavex.Model
{
    /// <summary>
    ///  Defines a Script as a group  of instructions performed
    /// in a specific branch context 'if/then/else' together with 
    /// arbitrary variables declarations used to hold processing state.
    /// </summary>
    public class Script
    {
        /// <summary>
        /// A single Random shared by every Script instance, used only to draw ids in the Id getter.
        /// </summary>
        private static Random randomizer = new Random();
        private int _Id;
        private String _Name;
        private Pridavex.Model.Scripting.ScriptIfCondition _IfCondition;
        private IList<ScriptAction> _Actions;
        private IList<ScriptAction> _ElseActions;
        /// <summary>
        /// Starts true, so actions added before any call to Then or Else go into Actions.
        /// </summary>
        private bool inThenMode = true;
        private Iesi.Collections.Generic.ISet<ScriptCallbackPage> _ScriptCallbackUrls = new HashedSet<ScriptCallbackPage>();
        private IDictionary<String, Job> _Jobs = new Dictionary<String, Job>();
        private IDictionary<String, ScriptStatus> _ScriptStatus = new Dictionary<String, ScriptStatus>();


        public Script()
        {
        }

        public Script(int id, string name): this()
        {
            this.Id = id;
            this.Name = name;
        }

        public Script(string name): this()
        {
            this.Name = name;
        }

        public virtual int Id
        {
            get
            {
                // A new script with no id gets a random id, assigned only once. It is a random
                // number of at most 8 digits, from 1 to 99999999.
                if (_Id == 0)
                    _Id = randomizer.Next(1, 100000000);
                return _Id;
            }
            // Setting 0 makes the next get draw a new random id.
            set { _Id = value; }
        }

        public virtual String Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public virtual IDictionary<String, ScriptStatus> ScriptStatus
        {
            get { return _ScriptStatus;}
            set { _ScriptStatus = value; }
        }

        /* Script Execution Scenario */

        public virtual Pridavex.Model.Scripting.ScriptIfCondition IfCondition
        {
            get
            {
                // With no condition set, the getter creates an IfTrue linked to this script, so
                // ToString and ToFormattedString never see a null condition.
                if (_IfCondition == null)
                {
                    _IfCondition = new Pridavex.Model.Scripting.IfTrue();
                    _IfCondition.Script = this;
                }
                return _IfCondition;
            }
            set
            {
                _IfCondition = value;
                // Null is accepted here; the next get then replaces it with a fresh IfTrue.
                if (_IfCondition != null)
                {
                    _IfCondition.Script = this;
                }
            }
        }

        /// <summary>
        /// Returns this for chaining, for example script.If(c).Then().Add(a).Else().Add(b) puts a
        /// in Actions and b in ElseActions.
        /// </summary>
        public virtual Script If(Pridavex.Model.Scripting.ScriptIfCondition sif)
        {
            this.IfCondition = sif;
            return this;
        }

        public virtual Script Then()
        {
            inThenMode = true;
            return this;
        }

        public virtual Script Else()
        {
            inThenMode = false;
            return this;
        }


        public virtual Script Add(ScriptAction sa)
        {
            //can't do chaining here as they both
            //return different types (Script as a collection of scriptactions)
            //vs ScriptAction.ContinueOnFailuer as a single script action
            this.Add(sa, false);
            // Delegates with false, so ContinueOnFailure is overwritten to false even if the
            // action already had it set.
            return this;
        }

        public virtual bool InThenBranch
        {
            get { return inThenMode; }
            set { inThenMode = value; }
        }
        
        public virtual Script Add (ScriptAction sa, bool continueOnFailure)
        {
            // The flag is not reset after adding, so every later Add goes to the same branch until
            // Then or Else is called again.
            if (inThenMode)
            {
                this.AddAction(sa,continueOnFailure);
            }
            else
            {
                this.AddElseAction(sa,continueOnFailure);
            }

            return this;
        }

    
        public virtual IList<ScriptAction> Actions
        {
            get
            {
                // Lazily creates the list; if the setter is given null, the next get makes a new
                // empty list.
                if (this._Actions == null)
                {
                    this._Actions = new List<ScriptAction>();
                }

                return this._Actions;
            }
            set { this._Actions = value; }
        }

        public virtual IList<ScriptAction> CurrentActionBlock
        {
            get
            {
                // Returns the live list, so adding to it directly skips setting action.Script and
                // ContinueOnFailure.
                if (inThenMode)
                    return this.Actions;
                else
                    return this.ElseActions;
            }
        }

        public virtual Script AddAction(ScriptAction action)
        {
            // Links the action back to this script; this overload leaves ContinueOnFailure as the
            // action already has it.
            action.Script = this;
            this.Actions.Add(action);
            return this;
        }

        public virtual Script AddElseAction(ScriptAction action)
        {
            action.Script = this;
            this.ElseActions.Add(action);
            return this;
        }

        public virtual Script AddElseAction(ScriptAction action, bool continueOnFailure)
        {
            // Sets the flag first, then delegates to the one-argument overload, which sets Script
            // and appends.
            action.ContinueOnFailure = continueOnFailure;
            this.AddElseAction(action);
            return this;
        }

        public virtual Script AddAction(ScriptAction action, bool continueOnFailure)
        {
            action.ContinueOnFailure = continueOnFailure;
            this.AddAction(action);
            return this;
        }


        public virtual Script AddScriptCallbackPage(ScriptCallbackPage s)
        {
            s.Script = this;

            // ScriptCallbackPages is a set, so adding a page equal to one already present, by
            // ScriptCallbackPage's own equality, leaves a single entry.
            this.ScriptCallbackPages.Add(s);
            return this;
        }


        public virtual Script RegisterCallbackPage (Callback callbackOn, String page)
        {
            // Builds the page from the callback kind and page string, then links and adds it just
            // as AddScriptCallbackPage does.
            ScriptCallbackPage sa = new ScriptCallbackPage(callbackOn, page);
            sa.Script = this; 
            this.ScriptCallbackPages.Add(sa);
            return this;
        }
        
        
        public virtual IList<ScriptAction> ElseActions
        {
            get
            {
                if (this._ElseActions == null)
                {
                    this._ElseActions = new List<ScriptAction>();
                }

                return this._ElseActions;
            }
            set { this._ElseActions = value; }
        }

        public virtual Iesi.Collections.Generic.ISet<ScriptCallbackPage> ScriptCallbackPages
        {
            get { return this._ScriptCallbackUrls; }
            set { this._ScriptCallbackUrls = value; }
        }

        public override String ToString()
        {
            // Reading Id and IfCondition here can assign a random id or create the default IfTrue.
            // Example output: "Script #42 'Backup' <condition text>, 3 Action steps, 0 ElseAction
            // steps".
            return String.Format("Script #{0} '{1}' {2}, {3} Action steps, {4} ElseAction steps", this.Id, this.Name, this.IfCondition.ToString()
                                     ,this.Actions.Count, this.ElseActions.Count);
        }


        /// <returns>a string that can be used to test (do a quick display) of a script </returns>
        public virtual String ToFormattedString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Script #" + this.Id + "  '" + this.Name+ "'");
            sb.AppendLine("---------------------------------------------------------------");

            sb.AppendLine("IF " + this.IfCondition.ToString());
            sb.AppendLine("THEN ");

            foreach (ScriptAction sa in Actions)
            {
                // The step label is padded to 7 characters so action texts line up: step 3 gives "
                // 3)" of 6 characters plus one space; step 12 fills 7 exactly; three-digit steps
                // run past 7 and are not cut.
                sb.AppendLine(String.Format("    {0})", sa.StepNumber).PadRight(7) + sa.ToString());
            }

            // The ELSE header is written only when there are else actions, while the THEN header
            // is written even when Actions is empty.
            if (ElseActions.Count > 0)
            {
                sb.AppendLine("ELSE ");
            }
            foreach (ScriptAction sa in ElseActions )
            {
                sb.AppendLine(String.Format("    {0})", sa.StepNumber).PadRight(7) +sa.ToString());
            }
            return sb.ToString();
        }

    }

    
}
