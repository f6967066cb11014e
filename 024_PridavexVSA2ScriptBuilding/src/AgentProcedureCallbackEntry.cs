/*
 * Describes one callback attached to an agent procedure: the outcome that triggers it, the page
 * address it targets and the owning procedure. Entries are equal when they share the page and the
 * owning procedure's Id, so AgentProcedure must be set before hashing or comparing.
 */
using Pridavex.VSA2.ScriptBuilding.Fluent;

namespace Pridavex.VSA2.ScriptBuilding
{
    public enum Callback 
    {
        None = 0,
        OnSuccess = 1,
        OnFailure = 2,
        OnDone = 3,
        AfterExecuteStop = 4
    }


    public enum CallBackType
    {
        Curl = 0,
        MessageSys = 1


    }

    public class AgentProcedureCallbackEntry
    {
        Callback _CallbackOn;
        string _Url;
        AgentProcedure agentProcedure;
        int _Id;

        public AgentProcedureCallbackEntry()
        { }

        public AgentProcedureCallbackEntry(Callback callbackOn, string url)
            : this()
        {
            // Assigns through the virtual properties, so a derived override of either setter runs
            // here.
            this.Page = url;
            this.CallbackOn = callbackOn;
        }

        public virtual Callback CallbackOn
        {
            get { return _CallbackOn; }
            set { _CallbackOn = value; }
        }

        public virtual string Page
        {
            get { return _Url; }
            set { _Url = value; }
        }

        public virtual AgentProcedure AgentProcedure
        {
            get { return agentProcedure; }
            set { agentProcedure = value; }
           
        }

        protected virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public virtual CallBackType CallbackType
        {
            // Always reports Curl; values given to the protected setter are discarded.
            get { return CallBackType.Curl; }
            protected set { }
        }

        public override int GetHashCode()
        {
            // Hashes the page joined with the procedure Id, so page "run" with Id 7 hashes "run7";
            // a null page adds nothing.
            return (this._Url + this.agentProcedure.Id.ToString()).GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Compares the same two values the hash uses, so equal entries also hash alike.
            return (o is AgentProcedureCallbackEntry) &&
                   ((o as AgentProcedureCallbackEntry).AgentProcedure.Id == this.AgentProcedure.Id) &&
                   ((o as AgentProcedureCallbackEntry).Page == this.Page);
        }
    }
}
