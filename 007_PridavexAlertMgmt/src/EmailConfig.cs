/*
 * XML-serializable email settings for an alert: whether to send, the format, the recipients and
 * the sending partition. Each setter normalises its value, and setting the recipients also sets
 * the send flag.
 */
using System;
using System.Xml.Serialization;

namespace Pridavex.AlertMgmt
{
[Serializable, 
 XmlRoot("EmailConfig")]
public class EmailConfig
{
  #region -- Private Members --
  private bool sendEmail = false;
	private string emailType = Common.EMAILTYPE_TEXT;
  private string toAddrList = string.Empty;
	private decimal emailPartitionId = new decimal(1);
  #endregion

  [XmlAttribute("SendEmail")]
  public bool SendEmail
  {
    get{ return sendEmail; }
    set{ sendEmail = value; }
  }

  [XmlAttribute("EmailType")]
  public string EmailType
  {
    get{ return emailType; }
    set
    {
      // Trims and upper-cases the value, then keeps only TEXT or HTML, so " html " becomes HTML
      // while "rtf" or empty becomes TEXT.
      emailType = string.IsNullOrEmpty(value) ? string.Empty : value.Trim().ToUpper();
      if((emailType.Length == 0) || 
        (emailType.CompareTo(Common.EMAILTYPE_TEXT) != 0 &&
         emailType.CompareTo(Common.EMAILTYPE_HTML) != 0))
      {	 
        // default to text if a 'good' value was not specified
        emailType =  Common.EMAILTYPE_TEXT;
      }
    }
  }

  [XmlAttribute("ToAddressList")]
  public string ToAddressList
  {
    get{ return toAddrList; }
    set
		{ 
			toAddrList = string.IsNullOrEmpty(value) ? string.Empty : value.Trim();
			// Setting the recipients also sets SendEmail, on for a non-empty list and off for an
			// empty one, overriding any earlier SendEmail value.
			sendEmail = (toAddrList.Length > 0) ? true : false;
		}
  }

	[XmlAttribute("EmailPartitionId")]
	public decimal EmailPartitionId
	{
		get{ return emailPartitionId; }
		// Partition ids below 1, including 0 and negatives, are stored as 1.
		set{ emailPartitionId = (value < new decimal(1)) ? new decimal(1) : value; }
	}
}
}
