/*
 * Builds one Script for a given Agent; the upgrade factory has the same shape.
 */
using Pridavex.Model;

namespace Pridavex.Service
{
	public interface IInstallLANScriptFactory
	{
			 Pridavex.Model.Script Create(Agent agent);
	}
}
