/*
 * Represents a script condition that asks the user a question and branches on a yes or no answer,
 * with an optional message for each answer and a timeout. The yes message, the no message and the
 * question are packed into the single Param1 string, and the timeout is kept as text in Param2.
 * Reading Param1 builds the packed form and writing Param1 parses it back, so the two halves must
 * stay in step.
 */
namespace Pridavex.Model.Scripting
{
    public class IfUserAnswersYes : ScriptIfCondition
    {
        public IfUserAnswersYes() { }
        public IfUserAnswersYes(string question, string yesMessage, string noMessage, int timeout)
        {
            Question = question;
            Timeout = timeout;
            YesMessage = yesMessage;
            NoMessage = noMessage;
        }


        private string _YesMessage;
        public virtual string YesMessage
        {
            get { return _YesMessage; }
            set { _YesMessage = value; }
        }


        private string _NoMessage;
        public virtual string NoMessage
        {
            get { return _NoMessage; }
            set { _NoMessage = value; }
        }

        protected override string Param1
        {
            get
            {
                // An empty message is left out entirely, so "+++YES:ok+++Ask?" carries a yes
                // message but no no message.
                return
                    (string.IsNullOrEmpty(YesMessage) ? "" : string.Format("+++YES:{0}+++", YesMessage)) +
                    (string.IsNullOrEmpty(NoMessage) ? "" : string.Format("+++NO:{0}+++", NoMessage)) +
                    Question;
            }
            set 
            {
                // Markers are read YES first, then NO. A missing marker leaves the earlier message
                // unchanged, and a YES block placed after a NO block ends up in the question.
                // Example: "+++YES:ok++++++NO:no+++Ask?" gives "ok", then "no", then "Ask?".
                string temp = value.Trim();
                if (temp.StartsWith("+++YES:"))
                {
                    temp = temp.Substring(7);
                    YesMessage = temp.Substring(0, temp.IndexOf("+++"));
                    temp = temp.Substring(temp.IndexOf("+++") + 3);
                }
                if (temp.StartsWith("+++NO:"))
                {
                    temp = temp.Substring(6);
                    NoMessage = temp.Substring(0, temp.IndexOf("+++"));
                    temp = temp.Substring(temp.IndexOf("+++") + 3);
                }
                Question = temp;
            }
        }

        public override int FunctionNumber
        {
            get { return 6; }
        }

        private string _Question;
        public virtual string Question
        {
            get { return _Question; }
            set { _Question = value; }
        }


        public virtual int Timeout
        {
            // Convert.ToInt32 yields 0 when Param2 is null and throws when Param2 holds
            // non-numeric text.
            get { return System.Convert.ToInt32(Param2); }
            set { Param2 = value.ToString(); }
        }

        public override string ToString()
        {
            return string.Format("User Answers '{0}' Within {1} Minutes When Asked '{2}'",
                YesMessage, Timeout, Question);
        }
    }
}
