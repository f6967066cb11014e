/*
 * Declares antivirus profile management: create, save, rename, delete, assign to agents, share
 * roles and ownership, XML output, and edits to PUP exclusions.
 */
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using System.Collections.Generic;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Service.Attributes;
using Pridavex.Service.Impl;

namespace Pridavex.Service
{
	public interface IAVProfileService
	{
		void SaveProfile(int profileId, AVProfile profileSettings);
		int CreateProfile(AVProfile profileSettings);
		void DeleteProfile(int profileId);
		/// <summary>
		/// Overload of DeleteProfile that also takes a decimal partition id.
		/// </summary>
		void DeleteProfile(int profileId, decimal partitionId);
		void RenameProfile(int profileId, string newName);
		void ApplyProfile(int profileId, IList<string> agentKeys);
		/// <summary>
		/// Declared as plain object, so callers must cast to the concrete type.
		/// </summary>
		object GetViewableProfiles();
		/// <summary>
		/// The return type is nested in the AVProfileService implementation class.
		/// </summary>
		AVProfileService.ProfileShareRole GetProfileRole(int profileId);
		void TakeOwnership(int profileId);
		object GetAssignableProfiles();
		void FindAndCorrectOutOfVersion();
		void GenerateXml(AVProfile profile);
		void WriteProfileIfNeeded(AVProfile profile);
		void DeletePup(AVPupExclusion pup);
		void UpdatePup(AVPupExclusion pup);
	}
}
