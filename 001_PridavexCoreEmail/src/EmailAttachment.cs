/*
 * Turns one dbo.EmailAttachment row into a System.Net.Mail Attachment that carries its email's ID.
 * FindItems in EmailDaemonCore uses that ID to add the attachment to the matching queued message.
 */
using System;
using System.Text;
using System.Net.Mail;
using System.IO;
using System.Net.Mime;
using System.Data.SqlClient;

namespace Pridavex.Core.Email
{
    // internal class
    class EmailAttachment
    {
        public decimal EmailID;
        public Attachment Attachment;

        /// <summary>
        /// A stored file name takes precedence over inline bytes. A row with neither throws, so a
        /// bad attachment row reaches the caller as an exception.
        /// </summary>
        public EmailAttachment(SqlDataReader reader, string pridavexRoot)
        {
            EmailID = (Decimal)reader["EmailFK"];

            ContentType type;

            int ord = reader.GetOrdinal("attachmentType");
            if (!reader.IsDBNull(ord))
                type = new ContentType(reader.GetString(ord));
            else
                type = null;

            // first, look for filename
            ord = reader.GetOrdinal("attachmentFileName");
            if (!reader.IsDBNull(ord))
            {
                string filename = Path.Combine(pridavexRoot, reader.GetString(ord));
                Attachment = new Attachment(filename, type);
            }
            else
            {
                ord = reader.GetOrdinal("attachmentContent");
                if (!reader.IsDBNull(ord))
                {
                    // With a null buffer, GetBytes returns the field's total length. That length
                    // sizes the array before the second call copies the bytes.
                    long len = reader.GetBytes(ord, 0, null, 0, 0);
                    byte[] data = new byte[len];
                    reader.GetBytes(ord, 0, data, 0, data.Length);
                    MemoryStream stream = new MemoryStream(data);
                    Attachment = new Attachment(stream, type);
                }
                else
                    throw new Exception(string.Format("The attachment for email {0} has no content", EmailID));
            }
        }
    }
}
