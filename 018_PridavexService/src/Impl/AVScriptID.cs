using Pridavex.Model.Antivirus;

namespace Pridavex.Service.Impl
{
	/// <summary>
	/// Bounds of the antivirus job script ids (Scan to UpgradeAVClient) loaded with the agents an
	/// action is processed for.
	/// </summary>
	public enum AVScriptID
	{
		Scan = AVScript.Minimum,
		UpgradeAVClient = AVScript.Maximum
	}
}
