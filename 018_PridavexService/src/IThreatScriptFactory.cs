/*
 * Builds a Script from an antivirus feature and a collection of its threats, and gives the title
 * used for that feature.
 */
using Pridavex.Model;
using Pridavex.Model.Antivirus;

namespace Pridavex.Service
{
	public interface IThreatScriptFactory
	{
		Pridavex.Model.Script Create(AVFeature av,
		                           System.Collections.Generic.ICollection<Pridavex.Model.Antivirus.AVThreat> threats);
		string TitleFor(AVFeature av);
	}
}
