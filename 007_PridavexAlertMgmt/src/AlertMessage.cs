/*
 * Holds an alert email's sender address, title, body and recipient list, normalizing each value as
 * it is assigned. The constructor and every change of SendEmailPartitionId run a database scalar
 * query that looks up the sender address for the current partition. A fixed address is used when
 * that query returns null or empty. TitleForSql and BodyForSql return quote-doubled copies for
 * embedding in SQL literals. GetAlertEmailToAddresses splits the stored recipient string into
 * separate addresses.
 */
using System;
using System.Data;
using System.Data.Common;

using Pridavex.Commons.DataAccess.ADO;

namespace Pridavex.AlertMgmt
{
public class AlertMessage
{
	#region -- Private Members --
	private string vsaEmailAddr = string.Empty;
  private string msgTitle = UNSPECIFIED_TITLE;
  private string msgBody = UNSPECIFIED_BODY;
  private string alertEmailToAddressList = string.Empty;
	/// <summary>
	/// Starts at 1, so the constructor's lookup uses partition 1.
	/// </summary>
	private decimal sendEmailPartitionId = new decimal(1);
  #endregion

  private static readonly string UNSPECIFIED_TITLE = "Unspecified Title";
  private static readonly string UNSPECIFIED_BODY = "Unspecified Body";
  
  public AlertMessage()
  {
    SetVsaEmailAddrress();
  }

  public string VSAEmailAddress
  {
    get{ return vsaEmailAddr; }
    set{ vsaEmailAddr = string.IsNullOrEmpty(value) ? string.Empty : value.Trim();}
  }

  public string Title
  {
    get{ return msgTitle; }
    set
    {
      string titleStr = string.IsNullOrEmpty(value) ? UNSPECIFIED_TITLE : value;
      // Line breaks become spaces to keep the title on one line, so "Disk\r\nfull" becomes "Disk
      // full".
      msgTitle = titleStr.Trim().Replace('\r', ' ').Replace('\n', ' ');
    }
  }

  public string TitleForSql
  {
    // Doubling single quotes turns O'Neil into O''Neil.
    get{ return msgTitle.Replace("'", "''"); }
  }

  public string Body
  {
    get{ return msgBody; }
    set{ msgBody = string.IsNullOrEmpty(value) ? UNSPECIFIED_BODY : value.Trim(); }
  }

  public string BodyForSql
  {
    get{ return msgBody.Replace("'", "''"); }
  }

  public string AlertEmailToAddressList
  {
    get{ return alertEmailToAddressList; }
    set{ alertEmailToAddressList = string.IsNullOrEmpty(value) ? string.Empty : value.Trim(); }
  }

	public decimal SendEmailPartitionId
	{
		get{ return sendEmailPartitionId; }
		// Setting the partition re-runs the database lookup, overwriting any VSAEmailAddress
		// assigned earlier.
		set{ sendEmailPartitionId = value; SetVsaEmailAddrress(); }
	}

  [Obsolete("Method is obsolete - Replace method call with GetAlertEmailToAddresses()", true)]
  public string[] getAlertEmailToAddresses()
  {
    return GetAlertEmailToAddresses();
  }

  public string[] GetAlertEmailToAddresses()
  { 
    string[] emailAddressList = new string[0];

    if(alertEmailToAddressList.Length > 0)
    {
      // Commas and semicolons both separate entries; entries are trimmed and empty ones dropped.
      emailAddressList = alertEmailToAddressList.Split(new char[]{ ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
      for(int i = 0; i < emailAddressList.Length; i++)
      {
        emailAddressList[i] = emailAddressList[i].Trim();
      }
      // For "a@x; ;b@x" the middle entry survives the split as " ", is trimmed to empty above and
      // removed here, leaving two addresses.
      emailAddressList = Array.FindAll(emailAddressList, delegate(string addr) { return addr.Length > 0; });
    }
     
    return emailAddressList;
  }

  private void SetVsaEmailAddrress()
  {
		string sql = "SELECT dbo.fnGetVsaEmailAddress(@partitionId) AS vsaEmailAddr";

		DbParameter[] parameters = 
			new DbParameter[] {
				ADOGateway.CreateParameter("@partitionId",  DbType.Decimal, sendEmailPartitionId)
			};

		string emailAddr = ADOGateway.ExecuteScalarString(sql, parameters);
		// Writes the field directly, so the setter's trimming is not applied to the looked-up
		// value.
		vsaEmailAddr = (string.IsNullOrEmpty(emailAddr)) ? "vsa@mailhost.example" : emailAddr;
	}
}
}
