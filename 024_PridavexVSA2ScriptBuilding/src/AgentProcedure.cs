/*
 * Builds an agent procedure as an if/then/else structure: a condition, a list of actions for the
 * "then" branch, a list for the "else" branch, and a set of callback page entries. If, Then, Else
 * and Add each return the same instance, so calls can be chained. Then and Else flip a shared mode
 * flag that decides which list later Add calls append to, so the order of calls matters. Actions,
 * conditions and callback entries added through these methods get their AgentProcedure reference
 * set to this instance. The Id, the condition and both action lists are created lazily on first
 * read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Iesi.Collections.Generic;
using Pridavex.VSA2.ScriptBuilding.Actions;
using Pridavex.VSA2.ScriptBuilding.IfConditions;

namespace Pridavex.VSA2.ScriptBuilding {
    public class AgentProcedure {
        private string _Name;
        private AgentProcedureIfCondition _IfCondition;
        private IList<AgentProcedureAction> _Actions;
        private IList<AgentProcedureAction> _ElseActions;
        /// <summary>
        /// Zero means no Id has been assigned yet, and the Id getter replaces it with a random
        /// value.
        /// </summary>
        private int _Id = 0;

        /// <summary>
        /// One generator is shared by every instance, so the Id getter locks on it before drawing a
        /// number.
        /// </summary>
        private static Random randomizer = new Random();

        public AgentProcedure() {
            
        }

        public AgentProcedure(int id, string name)
            : this() {
            Id = id;
            Name = name;
        }

        public AgentProcedure(string name)
            : this() {
            Name = name;
        }

        public virtual int Id {
            get {
                if (_Id == 0) {
                    double randNum = 0;
                    lock (randomizer) {
                        // retrieve a number between 0.0000... and 0.9999....
                        randNum = randomizer.NextDouble();
                    }
                    // NextDouble is below 1, so the result runs from 1 to 99999999. For example,
                    // 0.5 gives (int)49999999.5 + 1 = 50000000. The +1 keeps the Id from being 0,
                    // which would otherwise trigger generation again on the next read.
                    _Id = (int)(randNum * 99999999) + 1;
                }
                return _Id;
            }
            set {
                _Id = value;
            }
        }

        public virtual string Name {
            get { return _Name; }
            set { _Name = value; }
        }

        public virtual AgentProcedureIfCondition IfCondition {
            get {
                // When no condition is set, an IfTrueCondition is created and bound to this
                // procedure, so reads never return null.
                if (_IfCondition == null) {
                    _IfCondition = new IfTrueCondition();
                    _IfCondition.AgentProcedure = this;
                }
                return _IfCondition;
            }
            // Setting null is accepted, and the next read then falls back to a fresh
            // IfTrueCondition.
            set {
                _IfCondition = value;
                if (_IfCondition != null) {
                    _IfCondition.AgentProcedure = this;
                }
            }
        }

        public virtual AgentProcedure If(AgentProcedureIfCondition sif) {
            IfCondition = sif;
            return this;
        }

        /// <summary>
        /// Defaults to true, so Add calls made before any Then or Else go to Actions.
        /// </summary>
        private bool inThenMode = true;

        public virtual AgentProcedure Then() {
            inThenMode = true;
            return this;
        }

        public virtual AgentProcedure Else() {
            inThenMode = false;
            return this;
        }

        public virtual AgentProcedure Add(AgentProcedureAction sa) {
            // Plain Add always stores the action with ContinueOnFailure set to false.
            Add(sa, false);
            return this;
        }

        public virtual bool InThenBranch {
            get { return inThenMode; }
            set { inThenMode = value; }
        }

        public virtual AgentProcedure Add(AgentProcedureAction sa, bool continueOnFailure) {
            if (inThenMode) {
                // The mode flag set by Then, Else or InThenBranch picks the target list at the
                // moment of the call. Switching modes later does not move actions that were
                // already added.
                AddAction(sa, continueOnFailure);
            } else {
                AddElseAction(sa, continueOnFailure);
            }
            return this;
        }

        public virtual IList<AgentProcedureAction> Actions {
            get {
                if (_Actions == null) {
                    _Actions = new List<AgentProcedureAction>();
                }
                return _Actions;
            }
            set {
                _Actions = value;
            }
        }

        /// <summary>
        /// Returns the list that the next Add call would append to, based on the current mode.
        /// </summary>
        public virtual IList<AgentProcedureAction> CurrentActionBlock {
            get {
                if (inThenMode) {
                    return Actions;
                } else {
                    return ElseActions;
                }
            }
        }

        public virtual AgentProcedure AddAction(AgentProcedureAction action) {
            // The back-reference is set before the action is stored, which ties the action to this
            // procedure.
            action.AgentProcedure = this;
            Actions.Add(action);
            return this;
        }

        public virtual AgentProcedure AddElseAction(AgentProcedureAction action) {
            action.AgentProcedure = this;
            ElseActions.Add(action);
            return this;
        }

        public virtual AgentProcedure AddElseAction(AgentProcedureAction action, bool continueOnFailure) {
            // This overwrites any ContinueOnFailure value the action already carried before it is
            // added.
            action.ContinueOnFailure = continueOnFailure;
            AddElseAction(action);
            return this;
        }

        public virtual AgentProcedure AddAction(AgentProcedureAction action, bool continueOnFailure) {
            action.ContinueOnFailure = continueOnFailure;
            AddAction(action);
            return this;
        }

        public virtual AgentProcedure AddScriptCallbackPage(AgentProcedureCallbackEntry s) {
            s.AgentProcedure = this;
            // Adding an entry equal to one already in the set leaves the set unchanged.
            ScriptCallbackPages.Add(s);
            return this;
        }

        public virtual AgentProcedure RegisterCallbackPage(Callback callbackOn, string page) {
            // Does the same as AddScriptCallbackPage, but builds the entry from the callback kind
            // and the page.
            AgentProcedureCallbackEntry sc = new AgentProcedureCallbackEntry(callbackOn, page);
            sc.AgentProcedure = this;
            ScriptCallbackPages.Add(sc);
            return this;
        }

        public virtual IList<AgentProcedureAction> ElseActions {
            get {
                if (_ElseActions == null) {
                    _ElseActions = new List<AgentProcedureAction>();
                }
                return _ElseActions;
            }
            set {
                _ElseActions = value;
            }
        }

        /// <summary>
        /// Unlike the action lists, this set is created when the object is constructed rather than
        /// on first read.
        /// </summary>
        private Iesi.Collections.Generic.ISet<AgentProcedureCallbackEntry> _ScriptCallbackUrls = new HashedSet<AgentProcedureCallbackEntry>();

        public virtual Iesi.Collections.Generic.ISet<AgentProcedureCallbackEntry> ScriptCallbackPages {
            get {
                return _ScriptCallbackUrls;
            }
            set {
                _ScriptCallbackUrls = value;
            }
        }

        public override string ToString() {
            string text = "Script #{0} '{1}' {2}, {3} Action steps, {4} ElseAction steps";
            // Reading Id, IfCondition, Actions and ElseActions here goes through their lazy
            // getters. As a result, calling ToString can assign a random Id and create a default
            // condition and empty lists.
            return string.Format(text, Id, Name, IfCondition.ToString(), Actions.Count, ElseActions.Count);
        }

        public virtual string ToFormattedString() {
            StringBuilder buf = new StringBuilder();
            buf.AppendLine("Script #" + Id + "  '" + Name + "'");
            buf.AppendLine("---------------------------------------------------------------");
            buf.AppendLine("IF " + IfCondition.ToString());
            buf.AppendLine("THEN ");
            foreach (AgentProcedureAction action in Actions) {
                // A label such as "    3)" is padded to 7 characters so one-digit step texts line
                // up. Two-digit labels already fill the 7 characters, and longer ones push the
                // text further right.
                buf.AppendLine(string.Format("    {0})", action.StepNumber).PadRight(7) + action.ToString());
            }
            // The ELSE header is written only when the else list has steps, while THEN is always
            // written.
            if (ElseActions.Count > 0) {
                buf.AppendLine("ELSE ");
            }
            foreach (AgentProcedureAction action in ElseActions) {
                buf.AppendLine(string.Format("    {0})", action.StepNumber).PadRight(7) + action.ToString());
            }
            return buf.ToString();
        }
    }
}
