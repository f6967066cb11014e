using System;

namespace Pridavex.Model
{
	/// <summary>
	/// A feature that can be installed on an agent and that tracks its current and target install
	/// status.
	/// </summary>
	public interface IAgentFeature
	{

		Agent Agent { get; set; }

        // When this is called, we must guarantee that we have set the InstallStatus to something else!!!
        void Install();        


        InstallStatusType InstallStatus { get; set; }
        
        
        void UnInstall();





		/// <summary>
		/// This is a string key, which matches the String id of IAgentRepository.
		/// </summary>
		String AgentId { get; set; }
		InstallStatusType TargetInstallStatus { get; set; }
		Progress InstallProgress { get; set; }
	}
}
