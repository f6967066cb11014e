/*
 * Builds a read-only snapshot of one email message record from the current row of a SqlDataReader.
 * The internal constructor reads each column once. Required columns are cast directly, so a
 * missing column or a database NULL in them throws. Nullable columns are checked with IsDBNull
 * first. The properties only return the stored fields, so the object never changes after
 * construction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;

namespace Pridavex.Core.Email 
{ 
	#region MessageStatus Class

	public class MessageStatus
	{			
		private decimal id;
		private string to;
		private string from;
		private string cc;
		private string bcc;
		private string subject;
		private DateTime created;
		private DateTime? sent;
		private DateTime? expiration;
		private DateTime? sendTime;
		private MailPriority priority;
		private string uniqueTag;
		private SendStatus status;
		private decimal partitionId;

		/// <summary>
		/// The reader must already be positioned on a row, for example after Read returned true.
		/// </summary>
		internal MessageStatus(SqlDataReader reader)
		{
			id = (decimal)reader["id"];
			from = (String)reader["from"];
			to = (String)reader["to"];
		    // A NULL cc or bcc leaves the field null rather than an empty string.
		    int i = reader.GetOrdinal("cc");
			bool isNull = reader.IsDBNull(i);
			if(!isNull)	
				cc = reader.GetString( i );

			i = reader.GetOrdinal("bcc");
			isNull = reader.IsDBNull(i);
			if(!isNull)	
				bcc = reader.GetString( i );

			subject = (String)reader["subject"];
			created = (DateTime)reader["created"];

			i = reader.GetOrdinal("sent");
			isNull = reader.IsDBNull(i);
			if(!isNull)	
				sent = reader.GetDateTime( i );

			i = reader.GetOrdinal("expiration");
			isNull = reader.IsDBNull(i);
			if(!isNull)	
				expiration = reader.GetDateTime( i );
			
			i = reader.GetOrdinal("sendTime");
			isNull = reader.IsDBNull(i);
			if(!isNull)	
				sendTime = reader.GetDateTime( i );

			// Unboxing to MailPriority succeeds only when the column value arrives boxed as int.
			priority = (MailPriority)reader["priority"];

			i = reader.GetOrdinal("uniqueTag");
			isNull = reader.IsDBNull(i);
			if(!isNull)	
				uniqueTag = reader.GetString( i );
			
			// A NULL sendStatus is reported as SendStatus.NotSent.
			i = reader.GetOrdinal("sendStatus");
			isNull = reader.IsDBNull(i);
			if(!isNull)	
				status = (SendStatus) reader.GetInt32( i );
			else
				status = SendStatus.NotSent;
			
			// A NULL partitionID leaves partitionId at its default of 0.
			i = reader.GetOrdinal("partitionID");
			isNull = reader.IsDBNull(i);
			if(!isNull)	
				partitionId = reader.GetDecimal( i );
			
		}

		public decimal ID
		{
			get{ return id; }
		}
        
		public String From
		{
			get{ return from; }
		}
		public String To
		{
			get{ return to; }
		}
		public String CC
		{
			get{ return cc; }
		}
		public String BCC
		{
			get{ return bcc; }
		}
		public String Subject
		{
			get{ return subject; }
		}
		public DateTime Created
		{
			get{ return created; }
		}
		public DateTime? Sent
		{
			get{ return sent; }
		}
		public DateTime? Expiration
		{
			get{ return expiration; }
		}
		/// <summary>
		/// Exposes the sendTime column; null when no send time is stored.
		/// </summary>
		public DateTime? ScheduledSendTime
		{
			get{ return sendTime; }
		}
		public MailPriority Priority
		{
			get{ return priority; }
		}
		public String UniqueTag
		{
			get{ return uniqueTag; }
		}
		public SendStatus SendStatus
		{
			get{ return status; }
		}
		public decimal PartitionID
		{
			get{ return partitionId; }
		}
	}
	#endregion
}
