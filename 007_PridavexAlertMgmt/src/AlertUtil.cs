/*
 * Builds AgentAlert and SystemAlert objects ready to send, and reports whether alerts may be
 * raised for an agent. The Create methods fill the script and email settings from their arguments
 * and then call AlertHelpers.InitializeAlert. That call loads the registration data and throws
 * when the registration id is unknown. The obsolete overloads forward to newer ones with sendEmail
 * set to true or partition "1". The two-argument CreateSystemAlert first reads its script and
 * email settings from the systemAlertConfig table.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Net.Mail;

using Pridavex.Commons.DataAccess.ADO;

namespace Pridavex.AlertMgmt
{
public static class AlertUtil
{
  /// <summary>
  /// Runs three count queries: a global disable flag in tempData, a timed suspension for the agent
  /// that has already started, and a permanent suspension flag on the agent's users row. The two
  /// suspension counts are added together, so either one alone marks the agent as suspended.
  /// Examples: global 0, timed 1, permanent 0 gives AgentSuspended; global 1 with any suspension
  /// gives DisabledAndSuspended; all zero stays Enabled.
  /// </summary>
  public static AlertStatus GetAlertStatus(string agentGuid)
  {
    AlertStatus alertStatus = AlertStatus.Enabled;

    // Step - 1
    // Entire elert system has been disabled.
    string sqlDisabled = "SELECT COUNT(*) AS disabled FROM tempData WHERE tempName = N'alarmDisable'";
    int isSystemDisabled = ADOGateway.ExecuteScalarInt(sqlDisabled);

    // Step - 2
    // Agent has been disabled - timed suspension of monitoring.
    string sqlSuspended = "SELECT COUNT(*) AS suspended FROM monitorSuspend WHERE startSuspend < CURRENT_TIMESTAMP AND agentGuid = @agentGuid";
    DbParameter[] suspendedParams = 
      new DbParameter[] {
        ADOGateway.CreateParameter("@agentGuid", DbType.String, 26, agentGuid)
      };
    int isSuspendedMonitoring = Convert.ToInt32(ADOGateway.ExecuteScalarString(sqlSuspended, suspendedParams));

    // Step - 3
    // Agent has been disabled - permanent suspension.
    string sqlSuspended2 = "SELECT COUNT(*) AS suspended FROM users WHERE ISNULL(suspendAgent,0) = 1 AND agentGuid = @agentGuid";
    DbParameter[] suspendedParams2 = 
      new DbParameter[] {
        ADOGateway.CreateParameter("@agentGuid", DbType.String, 26, agentGuid)
      };
    isSuspendedMonitoring += Convert.ToInt32(ADOGateway.ExecuteScalarString(sqlSuspended2, suspendedParams2));

    // must be checked first, covers combination possiblities before testing singles
    if((isSystemDisabled > 0) && (isSuspendedMonitoring > 0)) 
    {
      alertStatus = AlertStatus.DisabledAndSuspended;
    }
    else if(isSystemDisabled > 0)
    {
      alertStatus = AlertStatus.GloballyDisabled;
    }
    else if(isSuspendedMonitoring > 0)
    {
      alertStatus = AlertStatus.AgentSuspended;
    }

    return alertStatus;
  }

	#region CreateAgentAlert()
	[Obsolete("Use CreateAgentAlert(int alertRegistrationId, string agentGuid, bool createAlarm, bool generateTicket,int scriptId, string scriptAgentGuid, bool sendEmail, string emailAddressList) with sendEmail argument.")]
	public static AgentAlert CreateAgentAlert(int alertRegistrationId, string agentGuid, 
		                                        bool createAlarm, bool generateTicket,
		                                        int scriptId, string scriptAgentGuid, 
		                                        string emailAddressList)
  {
		return CreateAgentAlert(alertRegistrationId, agentGuid, createAlarm, generateTicket, scriptId, scriptAgentGuid, true, emailAddressList);
	}

	/// <summary>
	/// An agent id that fails the id check is rejected with ArgumentException before any database
	/// work.
	/// </summary>
	public static AgentAlert CreateAgentAlert(int alertRegistrationId, string agentGuid, 
		                                        bool createAlarm, bool generateTicket,
		                                        int scriptId, string scriptAgentGuid, bool sendEmail, 
		                                        string emailAddressList)
  {
    // validate agentGuid
    bool isValidGuid = Pridavex.Commons.Utility.Util.IsPridavexGuid(agentGuid);
    
    // bad GUID, throw exception
    if(isValidGuid == false)
    {
      throw new System.ArgumentException("Invalid agentGuid value.");
    }
    
    AgentAlert alert = new AgentAlert();
    alert.AlertRegistrationId = alertRegistrationId;

    alert.AgentAlertConfig.AlertAgentGuid = agentGuid;
    alert.AgentAlertConfig.CreateAlarm    = createAlarm;
    alert.AgentAlertConfig.GenerateTicket = generateTicket;

    // whether scriptId has the number of alert actions will be determined by the receiver
    if(scriptId > 0)
    {
      alert.ScriptConfig.ScriptId = scriptId;
      alert.ScriptConfig.TargetAgentGuid = string.IsNullOrEmpty(scriptAgentGuid) ? agentGuid : scriptAgentGuid;
    }

		// Email is configured only when it is requested and a list is given. The partition comes
		// from the agent's own partition and must convert to a decimal.
		if (sendEmail && !string.IsNullOrEmpty(emailAddressList))
		{
			alert.EmailConfig.SendEmail = true;
			alert.EmailConfig.ToAddressList = emailAddressList;
			alert.EmailConfig.EmailType = Common.EMAILTYPE_TEXT;

			// send the email through the partition associated with the agent sending the alert
			string partitionIdStr = Pridavex.Commons.DataAccess.ADO.SQLHelper.GetAgentPartitionId(agentGuid);
			alert.EmailConfig.EmailPartitionId = Convert.ToDecimal(partitionIdStr);
		}

		// Runs last and sets only the registration-derived IBaseAlert properties, so the config
		// settings made above are kept.
		AlertHelpers.InitializeAlert(alert);
   
    return alert;
  }
	#endregion

	#region CreateSystemAlert()
	[Obsolete("CreateSystemAlert(int alertRegistrationId, string partitionId, int scriptId, string scriptAgentGuid, bool sendEmail, string emailAddressList) with partitionId and sendEmail arguments.")]
	public static SystemAlert CreateSystemAlert(int alertRegistrationId, 
																							int scriptId, string scriptAgentGuid, 
																							string emailAddressList)
	{
		return CreateSystemAlert(alertRegistrationId, scriptId, scriptAgentGuid, true, emailAddressList);
	}
	[Obsolete("Use CreateSystemAlert(int alertRegistrationId, string partitionId, int scriptId, string scriptAgentGuid, bool sendEmail, string emailAddressList) with partitionId argument.")]
	public static SystemAlert CreateSystemAlert(int alertRegistrationId, 
																							int scriptId, string scriptAgentGuid, 
																							bool sendEmail, string emailAddressList)
	{
		return CreateSystemAlert(alertRegistrationId, "1", scriptId, scriptAgentGuid, sendEmail, emailAddressList);
	}
  public static SystemAlert CreateSystemAlert(int alertRegistrationId, string partitionId,
																							int scriptId, string scriptAgentGuid, 
																							bool sendEmail, string emailAddressList)
  {
    SystemAlert alert = new SystemAlert();
    alert.AlertRegistrationId = alertRegistrationId;

    // Unlike the agent version, this needs both a positive id and a target agent, and it has no
    // fallback target.
    if(scriptId > 0 && string.IsNullOrEmpty(scriptAgentGuid) == false)
    {
      alert.ScriptConfig.ScriptId = scriptId;
      alert.ScriptConfig.TargetAgentGuid = scriptAgentGuid;
    }

    if(sendEmail && string.IsNullOrEmpty(emailAddressList) == false)
    {
      alert.EmailConfig.SendEmail = true;
      alert.EmailConfig.ToAddressList = emailAddressList;
      alert.EmailConfig.EmailType = Common.EMAILTYPE_TEXT;
			// partitionId must convert to a decimal; the EmailConfig setter raises values below 1
			// to 1.
			alert.EmailConfig.EmailPartitionId = Convert.ToDecimal(partitionId);
    }

    AlertHelpers.InitializeAlert(alert);

    return alert;
  }
  
  /// <summary>
  /// Reads the first systemAlertConfig row for the registration and partition. scheduleScript and
  /// sendEmail count as on only when they equal 1. With no row, the alert is built with no script
  /// and no email.
  /// </summary>
  public static SystemAlert CreateSystemAlert(int alertRegistrationId, string partitionId)
  {
    int scriptId = 0;
    string scriptAgentGuid = string.Empty;
    bool sendEmail = false;
    string emailAddressList = string.Empty;

    string sql = "SELECT scheduleScript, ISNULL(scriptId, 0) AS scriptId, ISNULL(CAST(targetAgentGuid AS VARCHAR(26)), '') AS targetAgentGuid, sendEmail, ISNULL(toAddressList,'') AS toAddressList FROM systemAlertConfig WHERE alertRegistrationId = @alertRegistrationId AND partitionId = @partitionId";
    DbParameter[] parameters = 
      new DbParameter[] {
        ADOGateway.CreateParameter("@alertRegistrationId",  DbType.Int32, alertRegistrationId),
				ADOGateway.CreateParameter("@partitionId", DbType.String, 26, partitionId)
      };

    DataTable table = ADOGateway.FillDataTable(sql, parameters);

    DataView viewAlertEmailData = table.DefaultView;
    if(viewAlertEmailData.Count > 0)
    {
      DataRow row = viewAlertEmailData[0].Row;
      
      if(Convert.ToInt32(row["scheduleScript"].ToString()) == 1)
      {
        scriptId = Convert.ToInt32(row["scriptId"].ToString());
        scriptAgentGuid = row["targetAgentGuid"].ToString();
      }
      
      sendEmail = (Convert.ToInt32(row["sendEmail"].ToString()) == 1) ? true : false;
      emailAddressList = row["toAddressList"].ToString();
    }
    viewAlertEmailData.Dispose();
    table.Dispose();

    SystemAlert alert = CreateSystemAlert(alertRegistrationId, partitionId, scriptId, scriptAgentGuid, sendEmail, emailAddressList);
    // Set again after creation so the partition is stored even when email is off and the branch
    // above was skipped.
    alert.EmailConfig.EmailPartitionId = Convert.ToDecimal(partitionId);

    return alert;
  }
	#endregion
}
}
