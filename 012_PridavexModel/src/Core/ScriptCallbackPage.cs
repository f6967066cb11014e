/*
 * Links a script to a page to be called back for a given Callback value. Equality and hashing both
 * use the page text and the owning script's Id, so a script's HashedSet keeps one entry per page
 * whatever the callback value.
 */
namespace Pridavex.Model.Core
{
    public class ScriptCallbackPage 
    {
        private Callback _CallbackOn;
        private string _Url;
        private Script _Script;

        public ScriptCallbackPage() {}

        public ScriptCallbackPage(Callback callbackOn, string url) : this ()
        {
            Page = url;
            CallbackOn = callbackOn;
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

        public virtual Script Script
        {
            get { return _Script; }
            set { _Script = value; }
        }

        private int _Id;

        protected virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// The hash uses the page text and the script's id, matching the fields compared by Equals.
        /// </summary>
        public override int GetHashCode()
        {
            // A missing page or script contributes empty text, so the hash can be computed before
            // the page is attached to a script.
            return ((_Url ?? string.Empty) + "|" + (_Script == null ? string.Empty : _Script.Id.ToString())).GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Both pages must have a Script assigned, since each side's Script.Id is read. The
            // callback value and the stored Id take no part in the comparison.
            return o is ScriptCallbackPage && (
                                                  (o as ScriptCallbackPage).Script.Id == Script.Id
                                                  &&
                                                  (o as ScriptCallbackPage).Page == Page
                                              );
        }
    }
}
