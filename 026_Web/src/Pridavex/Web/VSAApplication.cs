using System;
using System.Web;

namespace Pridavex.Web
{
	public class VSAApplication : HttpApplication
	{
		// Raised before the session module ends a session it found invalid; a handler may cancel it.
		public event EventHandler<InvalidSessionEventArgs> InvalidatingSession;

		protected void Application_Start(object sender, EventArgs e)
		{
			VSA_ApplicationStart(sender, e);
		}

		protected virtual void VSA_ApplicationStart(object sender, EventArgs e)
		{
		}

		// Returns false when a handler cancelled the end of the session.
		internal bool OnInvalidatingSession()
		{
			InvalidSessionEventArgs args = new InvalidSessionEventArgs();
			if (InvalidatingSession != null)
			{
				InvalidatingSession(this, args);
			}
			return !args.IsCancelled;
		}
	}
}
