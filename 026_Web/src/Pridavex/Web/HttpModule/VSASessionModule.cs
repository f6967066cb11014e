/*
 * Ties each ASP.NET request to an administrator login held in the database. After session state is
 * acquired, the sessionId cookie selects an administrator and an expiry time, and a VSASession is
 * stored in the session. An expired or missing login abandons the session and transfers to the
 * root, unless the application vetoes it. Each .aspx or .asmx request then ends by extending that
 * administrator's expiry.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Data;

using Pridavex.DataAccess;
using Pridavex.Model.Session;
using Pridavex.CoreFacilities.Repository;

namespace Pridavex.Web.HttpModule
{
	public class VSASessionModule : System.Web.IHttpModule
	{
        #region Private members

        private HttpApplication context;		

        #endregion Private members


		#region IHttpModule Members

		public void Init(HttpApplication context)
		{			
			this.context = context;
			// PostAcquireRequestState is raised after session state is acquired, so BeginRequest
			// can read Session.
			context.PostAcquireRequestState += new EventHandler(this.BeginRequest);
			context.EndRequest += new EventHandler(this.ProcessEndRequest);			
		}

        protected void BeginRequest(object sender, EventArgs e)
        {
			string sessionId = "";
			bool isSessionValid = false;
			if (context.Context.Session == null) return;

			if (context.Request.Cookies["sessionId"] != null)
			{
				sessionId = context.Request.Cookies["sessionId"].Value;
			}
			
			// Verifies if session is valid
			if ((((sessionId != null) && (sessionId != "")) && (sessionId.Length >= 5)))
			{				
				// Convert.ToInt32 throws for a non-numeric cookie, so only integer ids reach the
				// SQL, and the length check requires at least five characters, for example
				// "12345".
				string sqlSelect = String.Format(
                    @"SELECT Top 1 adminIdTab.adminId, sessionExpiration 
                    FROM adminIdTab 
                    INNER JOIN administrators ON adminIdTab.adminName = administrators.adminName 
                    WHERE (administrators.sessionId = {0})", Convert.ToInt32(sessionId));

                DataTable dt = KDatabase.Instance.InvokeSimpleQuery(sqlSelect);

				if (dt.Rows.Count == 1)
				{
					VSASession session = new VSASession();

					session.User = Repository<User>.Get((int) dt.Rows[0]["adminId"]);

					context.Session["VSASession"] = session;
					// The session object is stored even when the expiry has passed, and only
					// isSessionValid reflects that.
					isSessionValid = DateTime.Now <= (DateTime) dt.Rows[0]["sessionExpiration"];
				}                
			}

            if (!isSessionValid && SessionMayEnd())
            {
                context.Session.Abandon();
                context.Server.Transfer("/");
            }
            
        }

        // The application may keep the session for some pages (VSAApplication.InvalidatingSession).
        private bool SessionMayEnd()
        {
            VSAApplication application = context as VSAApplication;
            return application == null || application.OnInvalidatingSession();
        }

        protected void ProcessEndRequest(object sender, EventArgs e)
        {
			if ((context.Request.FilePath.EndsWith(".aspx") || (context.Request.FilePath.EndsWith(".asmx")))) 
			{            			
				string adminName = (VSAContext.User.Name ?? "").Replace("'", "''");
				// When sessionPeriod is null, 1800 is used, so the expiry becomes the current time
				// plus 30 minutes.
				KDatabase.Instance.Execute(String.Format(@"DECLARE @sessionPeriod int; SELECT @sessionPeriod = (SELECT ISNULL(sessionPeriod,1800) FROM siteParams); UPDATE administrators SET sessionExpiration=DATEADD(second,@sessionPeriod,CURRENT_TIMESTAMP) WHERE adminName='{0}';", adminName));
			}	
        }

        public void Dispose()
        {
        }
		#endregion
	}
}
