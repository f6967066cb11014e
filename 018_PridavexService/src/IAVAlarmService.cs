/*
 * Declares the alarm-set operations: create, edit, delete and look up sets, assign them to agents
 * by key, and raise alerts for an agent under a set.
 */
using System.Collections;
using System.Collections.Generic;
using Pridavex.Model;
using Pridavex.Model.Antivirus.Alarm;
using Pridavex.Model.Session;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Service.Attributes;
using Pridavex.Model.Antivirus;
using Pridavex.Service.Impl;

namespace Pridavex.Service
{
	public interface IAVAlarmService
	{
		IList<IAVAlarmSet> GetAlarmSets();
		/// <summary>
		/// Returns an int, unlike SaveAlarmSet, which edits an existing set by id and returns
		/// nothing.
		/// </summary>
		int SaveNewAlarmSet(IList<string> checkedAlarms, string name, int notUpdatedDays, int ignoreAdditionalAlarmMinutes);
		void SaveAlarmSet(IList<string> checkedAlarms, int id, int notUpdatedDays, int ignoreAdditionalAlarmMinutes);
		void DeleteAlarmSet(int id);
		IAVAlarmSet GetAlarmSet(int id);
		ICollection<AVAlarmSet> GetAssignable();
		/// <summary>
		/// notUpdatedDays arrives here as a string, though the save methods take it as an int.
		/// </summary>
		void ApplyAlarmSet(int alarmSetId, bool createAlarm, bool createTicket, bool runScript, string scriptId,
		                   string agentGuid, bool sendEmail, string emailAddresses, string notUpdatedDays,
		                   IList<string> agentKeys);

		void RemoveAlarmSet(int alarmSetId, IList<string> agentKeys);
		void RemoveAll(IList<string> agentKeys);
		AVAlarmSetAssignment GetAVAlarmSetAssignment(int id);
		AVAlarmSet GetAVAlarmSet(int id);
		int GetCountOfAgentsWithAlarmSet(int alarmSetId);
		void TakeOwnership(int alarmSetId);
		void RaiseNewAlert(Agent agent, AVAlarmSet alarmSet, AlarmType alarmTypeValue);

		 /// <summary>
		 /// The return type is nested in the AVAlarmService implementation class, so the interface
		 /// depends on it.
		 /// </summary>
		 AVAlarmService.ShareRole GetShareRole(int alarmSetId);
	}
}
