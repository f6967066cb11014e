using System.Web;

namespace Pridavex.Model.Session
{
    public static class VSAContext
    {
        /// <summary>
        /// You should not need to access this property from a typical page or user control.
        /// Instead use static convenience properties such as Filter and User.
        /// </summary>
        public static VSASession Session {
            get { 
                System.Web.SessionState.HttpSessionState VSASession = System.Web.HttpContext.Current.Session;

                VSASession session = null;
                if (VSASession != null) {
                    session = System.Web.HttpContext.Current.Session["VSASession"] as VSASession;
                }
                
                if (session == null) {
                    
                    if (dummySession == null) {
                        dummySession = new VSASession();
                        dummySession.User = new SystemUser();
                        dummySession.Filter = new SessionFilterSettings();
                        dummySession.Filter.MaximumRows = 30;
                    }
                    session = dummySession;

                    if( VSASession != null ) {
                        session = new VSASession();
                        session.User = new SystemUser();
                        session.Filter = new SessionFilterSettings();
                        session.Filter.MaximumRows = 30;
                        System.Web.HttpContext.Current.Session["VSASession"] = session;
                    }
                }

                return session;
            }
        }

        /// <summary>
        /// The user presently logged in. Returns * System * when there is no user, e.g. during startup
        /// routines prior to logging in.
        /// </summary>
        public static User User {
            get { return Session.User; }
        }

        /// <summary>
        /// Contains settings for filtering lists of agents.
        /// </summary>
        public static SessionFilterSettings Filter {
            get { return Session.Filter; }
        }

        /// <summary>
        /// Maps paths of the web application to files on this server.
        /// </summary>
        public static VSAServer Server {
            get { return server; }
        }

        private static VSASession dummySession;
        private static readonly VSAServer server = new VSAServer();
    }

    /// <summary>
    /// Class to store entire contents of VSA session scope.
    /// </summary>
    public class VSASession
    {
        /// <summary>
        /// Logged-in user's account.
        /// </summary>
        public virtual User User {
            get { return _User; }
            set { _User = value; }
        }

        /// <summary>
        /// Current filters applied to viewing collections of agents.
        /// </summary>
        public virtual SessionFilterSettings Filter {
            get { return _Filter; }
            set { _Filter = value; }
        }

        private User _User;
        private SessionFilterSettings _Filter;
    }
}
