/*
 * Builds a MailMessage and its scheduling data from the current row of a SqlDataReader, which the
 * caller must already have moved onto a row. The constructor fills Message with recipients,
 * subject, body, HTML flag and priority, then copies the timestamp and partition columns into
 * read-only fields. Attachments are added afterwards through AddAttachment.
 */
using System;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Data;
using System.IO;

namespace Pridavex.Core.Email
{
	class EmailItem
	{
		public readonly decimal ID;
		public readonly DateTime Created;
		public readonly DateTime? Expiration;
		public readonly DateTime? SendTime;
		public readonly DateTime? Sent;
		public readonly decimal PartitionID;
		public MailMessage Message;

		public EmailItem(SqlDataReader reader, string pridavexRoot)
		{
			this.ID = (decimal)reader["ID"];

			string from = (string)reader["from"];
			string to = SafeString(reader["to"]);

			Message = new MailMessage();
			Message.From = new MailAddress(from);
			// MailAddressCollection.Add parses a comma-separated list, so one column can hold
			// several recipients.
			if (!string.IsNullOrEmpty(to))
				Message.To.Add(to);

			Message.Subject = SafeString(reader["subject"]);

			int ordinal = reader.GetOrdinal("CC");
			if (!reader.IsDBNull(ordinal))
			{
				string cc = SafeString(reader.GetString(ordinal));
				if (cc != null && cc.Length > 0)
					Message.CC.Add(cc);
			}

			ordinal = reader.GetOrdinal("BCC");
			if (!reader.IsDBNull(ordinal))
			{
				string bcc = SafeString(reader.GetString(ordinal));
				if (bcc != null && bcc.Length > 0)
					Message.Bcc.Add(bcc);
			}

			ordinal = reader.GetOrdinal("bodyFileName");
			if (!reader.IsDBNull(ordinal))
			{
				// A stored file name wins over bodyContent; the file path is resolved under
				// pridavexRoot and a missing file throws here.
				string path = Path.Combine(pridavexRoot, reader.GetString(ordinal));
				Message.Body = File.ReadAllText(path);
			}
			else
			{
				ordinal = reader.GetOrdinal("bodyContent");
				if (reader.IsDBNull(ordinal))
					throw new Exception(string.Format("Both the body file name and body content are missing for email ID {0}, to {1}", this.ID, to));

				Message.Body = SafeString(reader.GetString(ordinal));
			}

			ordinal = reader.GetOrdinal("bodyType");
			if (reader.IsDBNull(ordinal))
				Message.IsBodyHtml = false;
			else
				Message.IsBodyHtml = reader.GetString(ordinal).Equals("Y");

			// The column value is unboxed straight to MailPriority, so it must come back as an
			// int: 0, 1 and 2 map to Normal, Low and High.
			Message.Priority = (MailPriority)reader["priority"];

			this.Created = (DateTime)reader["Created"];

			ordinal = reader.GetOrdinal("sent");
			if (!reader.IsDBNull(ordinal))
				this.Sent = reader.GetDateTime(ordinal);

			ordinal = reader.GetOrdinal("expiration");
			if (!reader.IsDBNull(ordinal))
				this.Expiration = reader.GetDateTime(ordinal);

			ordinal = reader.GetOrdinal("Sendtime");
			if (!reader.IsDBNull(ordinal))
				this.SendTime = reader.GetDateTime(ordinal);

			// Rows with a null partition fall into partition 1.
			ordinal = reader.GetOrdinal("partitionID");
			if (!reader.IsDBNull(ordinal))
				this.PartitionID = reader.GetDecimal(ordinal);
			else
				this.PartitionID = 1;
		}

		private string SafeString(object value)
		{
			return (value == null || value == DBNull.Value) ? null : value.ToString().Trim();
		}

		public void AddAttachment(Attachment attachment)
		{
			Message.Attachments.Add(attachment);
		}
	}
}
