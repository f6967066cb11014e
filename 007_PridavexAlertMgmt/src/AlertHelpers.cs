/*
 * Static helpers shared by the alert classes. They load an alert's registration data through
 * stored procedures, keep template and ticket parameter arrays keyed by name or source id, resolve
 * script paths and build AlertMessage objects from email templates. Message building runs in two
 * stages: CreateAlertMessage loads the template for a partition and substitutes the template
 * parameters, then, for agent alerts only, CreateAgentAlertMessage resolves <db-...> tags per
 * machine through MergeDatabaseTags. Each parameter helper copies the stored array into a list,
 * sorts it, edits it and writes a new array back onto the owning object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Pridavex.AlertMgmt
{
public static class AlertHelpers
{
  /// <summary>
  /// Only the first row for the registration id is used. Each non-null column overwrites its
  /// property, while a null column leaves the current value in place. Values go through the
  /// property setters, so a negative monitorType from the row still ends up as the default. Numeric
  /// columns are parsed from their text form with int.Parse. When no row comes back, a plain
  /// Exception naming the id is thrown and the alert is left unchanged.
  /// </summary>
  public static void InitializeAlert(IBaseAlert baseAlert)
  {
    DbParameter[] alertParams = new DbParameter[] {
      Pridavex.Commons.DataAccess.ADO.ADOGateway.CreateParameter("@alertRegistrationId", DbType.Int32, baseAlert.AlertRegistrationId)
      };

    DataTable tableAlertRegistrationData = 
      Pridavex.Commons.DataAccess.ADO.ADOGateway.FillDataTableSProc(
      "dbo.spGetAlertRegistrationData", alertParams);

    DataView viewAlertRegistrationData = tableAlertRegistrationData.DefaultView;

    // if we didn't find no database info, then we cannot continue
    if(viewAlertRegistrationData.Count > 0)
    {
      DataRow rowAlertRegistrationData = viewAlertRegistrationData[0].Row;

      if(rowAlertRegistrationData.IsNull("alertRegistrationId") == false)
      {
        baseAlert.AlertRegistrationId = int.Parse(rowAlertRegistrationData["alertRegistrationId"].ToString());
      }

      if(rowAlertRegistrationData.IsNull("alertTemplateId") == false)
      {
        baseAlert.AlertTemplateId = int.Parse(rowAlertRegistrationData["alertTemplateId"].ToString());
      }

      if (rowAlertRegistrationData.IsNull("monitorType") == false)
      {
        baseAlert.MonitorType = int.Parse(rowAlertRegistrationData["monitorType"].ToString());
      }

      if (rowAlertRegistrationData.IsNull("monitorCollectionId") == false)
      {
        baseAlert.MonitorCollectionId = int.Parse(rowAlertRegistrationData["monitorCollectionId"].ToString());
      }

      if (rowAlertRegistrationData.IsNull("legacyAlertType") == false)
      {
        baseAlert.LegacyAlertType = int.Parse(rowAlertRegistrationData["legacyAlertType"].ToString());
      }

      if (rowAlertRegistrationData.IsNull("alertName") == false)
      {
        baseAlert.AlertName = rowAlertRegistrationData["alertName"].ToString();
      }
    }
    else
    {
      string eventExplaination = string.Format("There is no alert registration data for alertRegistrationId = {0} in AlertProcessor.InitializeAlert().",
                                                          baseAlert.AlertRegistrationId);
      throw new Exception(eventExplaination);
    }
  }

  /// <summary>
  /// Inserts or updates by parameter name. The binary search depends on the list having just been
  /// sorted with the same comparer. On a match only the value changes; on a miss the new item is
  /// appended at the end, out of order. This works because every call sorts again first. Example:
  /// stored C, A plus new B sorts to A, C, and B is appended, giving A, C, B as the stored array.
  /// </summary>
  public static void AddTemplateParameter(TemplateParameters templateParams, string paramName, string paramValue)
  {
    List<Parameter> sortedList = GetOrderedTemplateParametersList(templateParams);

    // create a search endpoint
    Parameter parameterSearch = new Parameter();
    parameterSearch.Name  = paramName;
    parameterSearch.Value = paramValue;
    
    // create a comparison object
    IComparer<Parameter> comparer = new ParameterNameComparer();

    // search the list for the item
    int foundIndex = sortedList.BinarySearch(parameterSearch, comparer);

    // the item was found, so just update the value to the new value
    if(foundIndex >= 0)
    {
      sortedList[foundIndex].Value = paramValue;
    }
    else
    {
      sortedList.Add(parameterSearch);
    }
   
    // Replaces the whole array, so the stored order is sorted except for a newly appended item.
    templateParams.Parameters = sortedList.ToArray();
  }
  
  /// <summary>
  /// Returns a new sorted copy of the parameters; when Count is 0 it returns an empty list without
  /// reading the Parameters array.
  /// </summary>
  public static List<Parameter> GetOrderedTemplateParametersList(TemplateParameters alertParams)
  {
    List<Parameter> paramListSorted =  alertParams.Count == 0 ?
                                       new List<Parameter>() : 
                                       new List<Parameter>(alertParams.Parameters);
    
    // if we have elements, sort them based on the name
    if (paramListSorted.Count > 0)
    {
      // create a comparison object
      IComparer<Parameter> comparer = new ParameterNameComparer();

      // sort in ascending order
      paramListSorted.Sort(comparer);
    }

    // pass it back
    return paramListSorted;
  }
  
  /// <summary>
  /// Inserts or updates by source id. A match takes the new tag and value. A new id is added only
  /// while Count is below TicketParameters.MaxAllowed; otherwise ArgumentException is thrown before
  /// the stored array is touched.
  /// </summary>
  public static void AddTicketParameter(TicketParameters ticketParams, int sourceId, string sourceTag, string sourceValue)
  {
    List<TicketSourceParameter> sortedList = GetOrderedTicketSourceParametersList(ticketParams);

    // create a search endpoint
    TicketSourceParameter ticketParameterSearch = new TicketSourceParameter();
    ticketParameterSearch.SourceId    = sourceId;
    ticketParameterSearch.SourceTag   = sourceTag;
    ticketParameterSearch.SourceValue = sourceValue;

    // create a comparison object
    IComparer<TicketSourceParameter> comparer = new SourceIdComparer();

    // search the list for the item
    int foundIndex = sortedList.BinarySearch(ticketParameterSearch, comparer);

    // the item was found, so just update the value to the new value
    if(foundIndex >= 0)
    {
      sortedList[foundIndex].SourceTag = sourceTag;
      sortedList[foundIndex].SourceValue = sourceValue;
    }
    else
    {
      // The limit applies only to new ids, so updating an existing id never throws, even when the
      // list is full.
      if(ticketParams.Count >= TicketParameters.MaxAllowed)
      {
        string eventExplaination = 
          string.Format("An attempt was made to add a TicketSourceParameter to TicketParameters exceeding the maximum of {0}.",
          TicketParameters.MaxAllowed);
        throw new System.ArgumentException(eventExplaination);
      }
      sortedList.Add(ticketParameterSearch);
    }

    ticketParams.Parameters = sortedList.ToArray();
  }
  
  public static List<TicketSourceParameter> GetOrderedTicketSourceParametersList(TicketParameters ticketParams)
  {
    List<TicketSourceParameter> paramListSorted = ticketParams.Count == 0 ?
                                                  new List<TicketSourceParameter>() : 
                                                  new List<TicketSourceParameter>(ticketParams.Parameters);
    
    // if we have elements, sort them based on the source id
    if (paramListSorted.Count > 0)
    {
      // create a comparison object
      IComparer<TicketSourceParameter> comparer = new SourceIdComparer();

      // sort in ascending order
      paramListSorted.Sort(comparer);
    }

    // pass it back
    return paramListSorted;
  }
  
  /// <summary>
  /// Returns scriptName unchanged when scriptId is null or empty. Otherwise it asks
  /// dbo.spGetFullScriptPath for the path and falls back to scriptName when that returns null or
  /// empty.
  /// </summary>
  public static string getFullScriptPath(string scriptId, string scriptName)
  {
    string fullProcPath = scriptName;
    
    if(string.IsNullOrEmpty(scriptId) == false)
    {
      DbParameter[] alertParams = new DbParameter[] {
        Pridavex.Commons.DataAccess.ADO.ADOGateway.CreateParameter("@scriptId", DbType.Int32, scriptId)
        };

      fullProcPath = 
        Pridavex.Commons.DataAccess.ADO.ADOGateway.ExecuteScalarStringSProc("dbo.spGetFullScriptPath", alertParams);

      if(string.IsNullOrEmpty(fullProcPath) == true)
      {
        fullProcPath = scriptName;
      }
    }

    return fullProcPath;
  }
  
  [Obsolete("Use CreateSystemAlertMessage(int templateId, TemplateParameters templateParams, string partitionId) with partitionId argument.")]
  public static AlertMessage CreateSystemAlertMessage(int templateId, TemplateParameters templateParams)
  {
    // Always uses partition "1".
    return CreateAlertMessage(templateId, templateParams, "1");
  }

  public static AlertMessage CreateSystemAlertMessage(int templateId, TemplateParameters templateParams, string partitionId)
  {
    return CreateAlertMessage(templateId, templateParams, partitionId);
  }
  
  /// <summary>
  /// Looks up the agent's partition and display name from its id and builds the message for that
  /// partition. It then replaces the &lt;db-...&gt; tags in the title and body with values for that
  /// machine. The results go back through the AlertMessage setters, so an empty result becomes the
  /// placeholder text.
  /// </summary>
  public static AlertMessage CreateAgentAlertMessage(string agentGuidStr, int templateId, TemplateParameters templateParams)
  {
    string partitionIdStr = Pridavex.Commons.DataAccess.ADO.SQLHelper.GetAgentPartitionId(agentGuidStr);

    AlertMessage alertMessage = CreateAlertMessage(templateId, templateParams, partitionIdStr);

    string agentDisplayName = Pridavex.Commons.DataAccess.ADO.SQLHelper.GetAgentDisplayName(agentGuidStr);
    string titleStr = alertMessage.Title;
    // process tags in title
    alertMessage.Title = MergeDatabaseTags(titleStr, agentDisplayName);
    string bodyStr = alertMessage.Body;
    // process tags in body
    alertMessage.Body = MergeDatabaseTags(bodyStr, agentDisplayName);

    return alertMessage;
  }


  /// <summary>
  /// partitionIdStr is used only when the shared id check accepts it; otherwise partition 1 is
  /// used. Constructing the AlertMessage already queries the sender address for partition 1, and
  /// setting SendEmailPartitionId in the initializer queries it again for the chosen partition.
  /// </summary>
  private static AlertMessage CreateAlertMessage(int templateId, TemplateParameters templateParams, string partitionIdStr)
  {
    string title = string.Empty;
    string body = string.Empty;

    decimal partitionId = Pridavex.Commons.Utility.Util.IsPridavexGuid(partitionIdStr) ?
                          Convert.ToDecimal(partitionIdStr) :
                          new decimal(1);
    AlertMessage alertMessage = new AlertMessage()
    {
      SendEmailPartitionId = partitionId
    };

    DbParameter[] alertParams = new DbParameter[] {
      Pridavex.Commons.DataAccess.ADO.ADOGateway.CreateParameter("@alertTemplateId", DbType.Int32, templateId),
      Pridavex.Commons.DataAccess.ADO.ADOGateway.CreateParameter("@partitionId", DbType.Decimal, partitionId)
      };

    DataTable tableAlertEmailData = 
      Pridavex.Commons.DataAccess.ADO.ADOGateway.FillDataTableSProc(
      "dbo.spGetAlertEmailData", alertParams);

    // Without a template row, title and body stay empty here, and the Title and Body setters later
    // turn them into the placeholder texts.
    if(tableAlertEmailData.Rows.Count > 0)
    {
      DataRow rowAlertEmailData = tableAlertEmailData.Rows[0];
      title = Convert.ToString(rowAlertEmailData["alertTitle"]);
      body  = Convert.ToString(rowAlertEmailData["alertMessage"]);
    }
    tableAlertEmailData.Dispose();

    // Replaces a fixed token with a fixed name before parameter substitution, so a parameter value
    // that contains the token keeps it.
    title = title.Replace("123456789", "KServer");
    body  = body.Replace("123456789", "KServer");

    // loop through the parameters and make the substitutions
    Parameter[] paramList = templateParams.Parameters;
    // Substitutes in array order, replacing every occurrence, so text inserted by an earlier
    // parameter can be matched by a later parameter's name.
    foreach(Parameter curParam in paramList)
    {
      title = title.Replace(curParam.ParamName, curParam.Value);
      body  = body.Replace(curParam.ParamName, curParam.Value);
    }
    alertMessage.Title = title;
    alertMessage.Body  = body;

    return alertMessage;
  }

  /// <summary>
  /// Repeatedly finds the first "&lt;db-" tag, works out its replacement and replaces every copy of
  /// that exact tag, until no "&lt;db-" remains. The inner text is split at "/", or at "." only
  /// when there is no "/". Example: "&lt;db-vInfo/Name&gt;" gives the inner text "vInfo/Name", the
  /// view "vInfo" and the column "Name". Both parts and the machine name are passed to the lookup
  /// procedure. Invalid or empty lookups are replaced with bracketed explanation text instead.
  /// </summary>
  private static string MergeDatabaseTags(string mergeStr, string agentDisplayName)
  {
    string tmpStr = mergeStr;
    while (tmpStr.IndexOf("<db-") >= 0)
    {
      int fieldStart = tmpStr.IndexOf("<db-");
      int fieldEnd = tmpStr.IndexOf(">", fieldStart);
      string tagStr = tmpStr.Substring(fieldStart, (fieldEnd - fieldStart + 1));
      // get view.column part
      string tableColStr = tmpStr.Substring(fieldStart + 4, fieldEnd - fieldStart - 4);
      string replaceStr;
      // Inner text of two characters or fewer is rejected outright.
      if (tableColStr.Length > 2)
      {
        int splitPos = tableColStr.IndexOf("/"); // individual tag splitter
        if (splitPos == -1)
        {
          int legacySplitPos = tableColStr.IndexOf("."); // legacy tag splitter
          if (legacySplitPos >= 0) 
          {
            splitPos = legacySplitPos;
          }
        }
        // A split position of 0 (leading separator) or -1 (no separator) counts as not properly
        // formatted; a trailing separator gives an empty column and the missing view or column
        // message.
        if (splitPos > 0)
        {
          string tableName = tableColStr.Substring(0, splitPos);
          string colName = tableColStr.Substring(splitPos + 1);
          if (tableName.Length > 0 && colName.Length > 0)
          {
            DbParameter[] sqlParams = new DbParameter[] 
            {
              Pridavex.Commons.DataAccess.ADO.ADOGateway.CreateParameter("@dbTagStr", DbType.String, 300, tableColStr),
              Pridavex.Commons.DataAccess.ADO.ADOGateway.CreateParameter("@viewName", DbType.String, 128, tableName), // view
              Pridavex.Commons.DataAccess.ADO.ADOGateway.CreateParameter("@colName", DbType.String, 128, colName), // column
              Pridavex.Commons.DataAccess.ADO.ADOGateway.CreateParameter("@machineName", DbType.String, 201, agentDisplayName)
            };
            // View names containing either fragment, compared in lower case, go to
            // dbo.spGetDbTagFieldValue; all others go to dbo.spGetDbTagValue, with the same four
            // parameters.
            if (tableName.ToLower().Contains("systeminfomanual") || tableName.ToLower().Contains("vmulti-"))
            {
              replaceStr = Pridavex.Commons.DataAccess.ADO.ADOGateway.ExecuteScalarStringSProc("dbo.spGetDbTagFieldValue", sqlParams);
            }
            else
            {
              replaceStr = Pridavex.Commons.DataAccess.ADO.ADOGateway.ExecuteScalarStringSProc("dbo.spGetDbTagValue", sqlParams);
            }
            if (string.IsNullOrEmpty(replaceStr))
            {
              replaceStr = " [Database tag (" + tableColStr + ") - no value for machine (" + agentDisplayName + ")] ";
            }
          }
          else
          {
            replaceStr = " [Invalid database tag (" + tableColStr + ") - missing view or column] ";
          }
        }
        else
        {
          replaceStr = " [Invalid database tag (" + tableColStr + ") - tag not properly formatted] ";
        }
      }
      else
      {
        replaceStr = " [Invalid database tag (" + tableColStr + ")] ";
      }
      // Replaces every copy of this tag at once, so a tag repeated in the text costs only one
      // lookup.
      tmpStr = tmpStr.Replace(tagStr, replaceStr);
    }
    return tmpStr;
  }

}
}
