/*
 * Declares lookup of settings for the current user or for a given user id, and a save that returns
 * messages.
 */
using Pridavex.Model.Antivirus.Session;
using System.Collections.Generic;

namespace Pridavex.Service.TELSAVIA
{
	public interface IKESUserSettingsService
	{
		TELSAVIAUserSettings GetCurrentUserSettings();
		TELSAVIAUserSettings GetSettingsForUser(int userId);
		IList<string> SaveUserSettings(TELSAVIAUserSettings settings);
	}
}
