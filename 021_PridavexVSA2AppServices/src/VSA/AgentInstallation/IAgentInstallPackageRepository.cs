/*
 * Contract for a store whose FindAll yields agent install packages as an enumerable.
 */
using System.Collections.Generic;

namespace Pridavex.VSA2.AppServices.VSA.AgentInstallation
{
	public interface IAgentInstallPackageRepository
	{
		IEnumerable<AgentInstallPackage> FindAll();
	}
}
