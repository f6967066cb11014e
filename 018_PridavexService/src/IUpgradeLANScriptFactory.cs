/*
 * Builds one Script for a given Agent, matching the shape of IInstallLANScriptFactory, so both
 * factories turn a single agent into a script.
 */
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using System.Web;
using Pridavex.Service.TELSAVIA.Impl;
using Pridavex.CoreFacilities.Repository.Transform;
using log4net;
using Pridavex.Service;
using Pridavex.Service.Attributes;
using Pridavex.Service.Impl;

namespace Pridavex.Service
{	
	public interface IUpgradeLANScriptFactory
	{
		Pridavex.Model.Script Create(Agent agent);
	}
}
