/*
 * Declares threat queries and bulk actions on threats. A selection comes either as explicit threat
 * keys or as a session filter plus a threat filter. The filter form optionally leaves out an
 * exclude list of keys.
 */
using System.Collections;
using System.Collections.Generic;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using Pridavex.Model.Session;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Service.Attributes;

namespace Pridavex.Service.TELSAVIA
{
	public interface IAVThreatService
	{
		IList<AVThreat> GetThreats(SessionFilterSettings filter, ThreatFilterSpecification filterSpecification,
		                           int startRowIndex, int maximumRows, string sortOn, bool sortAscending);
		int GetThreatCount(SessionFilterSettings filter, ThreatFilterSpecification filterSpecification);
		/// <summary>
		/// Returns rows as jagged object arrays; the overload at the end adds a maxResults
		/// argument.
		/// </summary>
		object[][] GetThreatsByCount(SessionFilterSettings filter, ThreatFilterSpecification filterSpecification);
		/// <summary>
		/// Takes the day span as days and returns the counts as an int array.
		/// </summary>
		int[] GetThreatsDetectedPerDayLastXDays(SessionFilterSettings filter, ThreatFilterSpecification filterSpecification,
		                                        int days);
		void TakeActionOnThreats(List<int> threatKeys, ResolutionActionType actionToTake);

		void TakeActionOnThreats(SessionFilterSettings filter, ThreatFilterSpecification filterSpecification,
		                               IList<int> excludeList, ResolutionActionType action);

		void GenerateThreatScripts(int max);
		/// <summary>
		/// The four overloads select threats by objects, by filter, by key list, or by filter with
		/// exclusions, and each returns a list of strings.
		/// </summary>
		IList<string> AddThreatsToPUPExclusionList(IList<AVThreat> threats);
		IList<string> AddThreatsToPUPExclusionList(SessionFilterSettings filter, ThreatFilterSpecification filterSpecification);
		IList<string> AddThreatsToPUPExclusionList(List<int> threats);
		/// <summary>
		/// The only member in this interface marked NoTransaction.
		/// </summary>
		[NoTransaction]
		IList<string> AddThreatsToPUPExclusionList(SessionFilterSettings filter,
		                                           ThreatFilterSpecification filterSpecification, IList<int> excludeList);
           object[][] GetThreatsByCount(SessionFilterSettings filter, ThreatFilterSpecification filterSpecification,
                                                  int maxResults);
	}
}
