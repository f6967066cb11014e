/*
 * Loads and saves per-user settings, and creates a default record for any user that has none. The
 * current user is found from the sessionId cookie, which loads the matching AppSession and uses
 * its AdminId.
 */
using Pridavex.CoreFacilities.Repository;
using Pridavex.Model.Antivirus.Session;
using Pridavex.Model.Session;
using Pridavex.Service.Attributes;
using Pridavex.Service.Impl;
using NHibernate.Criterion;
using System.Collections.Generic;
using System.Web;
using System;

namespace Pridavex.Service.TELSAVIA.Impl
{
	public class TELSAVIAUserSettingsService : BaseNHibernateService, IKESUserSettingsService
	{

		#region IKESUserSettingsService Members

		public virtual TELSAVIAUserSettings GetCurrentUserSettings()
		{
			// Fails before any query if the cookie is absent, and Convert.ToInt32 throws on a
			// value that isn't numeric.
			var sessionId = HttpContext.Current.Request.Cookies["sessionId"].Value;
			var crit = DetachedCriteria.For(typeof(AppSession)).Add(Restrictions.Eq("AppSessionId", Convert.ToInt32(sessionId)));
			var session = Repository<AppSession>.FindOne(crit);
			if (session == null)
				throw new InvalidOperationException(String.Format("No session found for session id {0}", sessionId));
			return GetSettingsForUser(session.AdminId);
		}

		public virtual TELSAVIAUserSettings GetSettingsForUser(int userId)
		{
			// Settings are keyed by user id; a miss saves a new default record, so this read can
			// also write.
			var ret = Repository<TELSAVIAUserSettings>.Get(userId);
			if(ret == null) // not there
			{
				ret = new TELSAVIAUserSettings();
				ret.UserId = userId;
				Repository<TELSAVIAUserSettings>.Save(ret);
			}
			return ret;
		}

		[Transaction]
		public virtual IList<string> SaveUserSettings(TELSAVIAUserSettings settings)
		{
			// Always returns exactly one confirmation message naming the user id.
			IList<string> messages = new List<string>();
			Repository<TELSAVIAUserSettings>.SaveOrUpdate(settings);
			messages.Add(String.Format("Settings Saved for User id {0}", settings.UserId));
			return messages;
		}

		#endregion
	}
}
