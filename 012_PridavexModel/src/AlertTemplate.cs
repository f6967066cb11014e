/*
 * Two plain holders for alert text that both expose Id, Subject and Body through IAlertTemplate;
 * neither validates or formats what it stores.
 */
namespace Pridavex.Model
{
    public class AlertTemplate : IAlertTemplate 
    {
        private int _Id;
        private string _Subject;
        private string _Body;

        /// <summary>
        /// Template ID.  Corresponds to the EventCode of the report
        /// </summary>
        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public virtual string Subject
        {
            get { return _Subject; }
            set { _Subject = value; }
        }

        public virtual string Body
        {
            get { return _Body; }
            set { _Body = value; }
        }
    }

    /// <summary>
    /// Same shape as AlertTemplate plus a Title; the two classes share only the interface, so a
    /// member added to one does not appear in the other.
    /// </summary>
    public class AlertTemplateDefault : IAlertTemplate
    {
        private int _Id;
        private string _Subject;
        private string _Body;
        private string _Title;

        /// <summary>
        /// Template ID.  Corresponds to the EventCode of the report
        /// </summary>
        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public virtual string Subject
        {
            get { return _Subject; }
            set { _Subject = value; }
        }

        public virtual string Body
        {
            get { return _Body; }
            set { _Body = value; }
        }

        public virtual string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
    }
}
