namespace Pridavex.Model
{
    public class ScriptCallbackPage
    {
        private Callback _CallbackOn;
        private string _Url;
        private Script _Script;
        private int _Id;

        #region Constructors

        public ScriptCallbackPage()
        {
        }

        public ScriptCallbackPage(Callback callbackOn, string url)
            : this()
        {
            Page = url;
            CallbackOn = callbackOn;
        }
        #endregion

        #region Fields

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

        protected virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        #endregion

        #region Object Methods

        /// <summary>
        /// Script must be set before hashing or adding to a set, or this throws. The hash uses the
        /// page text and the script's id, the fields Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return (this._Url + this._Script.Id.ToString()).GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Two pages are equal when they have the same script id and page URL. CallbackOn is
            // ignored, so one script cannot hold two callbacks for the same page in a set.
            return o is ScriptCallbackPage && (o as ScriptCallbackPage).Script.Id==this.Script.Id && (o as ScriptCallbackPage).Page==this.Page;
        }
        #endregion
    }
}
