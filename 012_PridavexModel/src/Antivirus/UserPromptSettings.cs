/*
 * Holds two parallel groups of user prompt settings, one general and one for upgrades, each with
 * an on/off flag, a retry interval, a question and the texts for the yes and no answers. Every
 * property reads or writes its backing field directly, so callers must check the values
 * themselves.
 */
namespace Pridavex.Model.Antivirus
{
    public class UserPromptSettings
    {
        #region fields

        private bool _Enable;
        /// <summary>
        /// Starts at 30 when the object is built; the setter takes any int, zero or negative
        /// included, with no check.
        /// </summary>
        private int _RetryInterval = 30;
        /// <summary>
        /// The text fields stay null, not empty, until they are set.
        /// </summary>
        private string _Question;
        private string _YesMessage;
        private string _NoMessage;

        /// <summary>
        /// The Upgrade fields mirror the five above one for one, with the same default of 30 for
        /// the interval; setting one group never changes the other.
        /// </summary>
        private bool _UpgradeEnable;
        private int _UpgradeRetryInterval = 30;
        private string _UpgradeQuestion;
        private string _UpgradeYesMessage;
        private string _UpgradeNoMessage;

        #endregion

        #region properties

        public virtual bool Enable
        {
            get { return _Enable; }
            set { _Enable = value; }
        }

        public virtual int RetryInterval
        {
            get { return _RetryInterval; }
            set { _RetryInterval= value; }
        }

        public virtual string Question
        {
            get { return _Question; }
            set { _Question = value; }
        }

        public virtual string YesMessage
        {
            get { return _YesMessage; }
            set { _YesMessage = value; }
        }

        public virtual string NoMessage
        {
            get { return _NoMessage; }
            set { _NoMessage = value; }
        }

        public virtual bool UpgradeEnable
        {
            get { return _UpgradeEnable; }
            set { _UpgradeEnable = value; }
        }

        public virtual int UpgradeRetryInterval
        {
            get { return _UpgradeRetryInterval; }
            set { _UpgradeRetryInterval = value; }
        }

        public virtual string UpgradeQuestion
        {
            get { return _UpgradeQuestion; }
            set { _UpgradeQuestion = value; }
        }

        public virtual string UpgradeYesMessage
        {
            get { return _UpgradeYesMessage; }
            set { _UpgradeYesMessage = value; }
        }

        public virtual string UpgradeNoMessage
        {
            get { return _UpgradeNoMessage; }
            set { _UpgradeNoMessage = value; }
        }

        #endregion
    }
}
