/*
 * Queues outgoing mail in SQL Server tables and later delivers it over SMTP, with one SMTP
 * configuration per partition. The constructor loads the configuration rows once. Enqueue writes a
 * message and its attachments as rows. SendEmails and SendEmailsImmediate read pending rows back
 * through FindItems, mark each one Sending, send it with a client built by CreateClient, then
 * record the outcome with LogStatus. LogStatus adds an emailStatus history row and sets the
 * message row's status, turning a retryable failure back into NotSent so a later query picks the
 * message up again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Mail;
using System.IO;
using System.Data.SqlClient;
using System.Data;

namespace Pridavex.Core.Email
{
    /// <summary>
    /// Between calls an instance holds only the connection string, the root path and the
    /// configuration list; each public method opens its own SqlConnection, so no connection stays
    /// open across calls.
    /// </summary>
    public class EmailDaemonCore
    {
        /// <summary>
        /// Marks a stored SMTP password that CreateClient must pass through UncoverPasswordFromDb;
        /// a password without this prefix is used exactly as stored.
        /// </summary>
        private const string DatabasePrefix = "CoveredPwd::";

        private string connectionString;
        private string pridavexRoot;
        /// <summary>
        /// Filled once in the constructor, so configuration rows added later are not seen until a
        /// new instance is built.
        /// </summary>
        private List<EmailConfiguration> configList;

        /// <summary>
        /// Reads every configuration row eagerly, so construction throws if the database cannot be
        /// reached; each row is handed to EmailConfiguration through the open reader, which
        /// supplies the seven selected columns.
        /// </summary>
        public EmailDaemonCore(string connectionString, string pridavexRoot)
        {
            this.connectionString = connectionString;
            this.pridavexRoot = pridavexRoot;

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                configList = new List<EmailConfiguration>();

                using (SqlCommand command = new SqlCommand("SELECT [hostName], [port], [userName], [password], purgeCycle, PartitionID, [useSsl] FROM [dbo].[emailConfigure]", connection))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            configList.Add(new EmailConfiguration(reader));
                        }
                        reader.Close();
                    }
                }

                connection.Close();
            }
        }

        /// <summary>
        /// All four public overloads funnel into the private Enqueue; a missing tag or scheduled
        /// time is stored as NULL.
        /// </summary>
        public decimal Enqueue(IIdentityHost host, MailMessage message)
        {
            return Enqueue(host, message, null);
        }

        /// <summary>
        /// The time is stored as sendTime, and SendEmails picks the row only once sendTime is
        /// strictly earlier than DateTime.Now at query time.
        /// </summary>
        public decimal Enqueue(IIdentityHost host, MailMessage message, DateTime scheduledTime)
        {
            return Enqueue(host, message, null, scheduledTime);
        }

        public decimal Enqueue(IIdentityHost host, MailMessage message, string uniqueTag)
        {
            return Enqueue(host, message, uniqueTag, null);
        }

        /// <summary>
        /// The argument order differs from the private overload, which takes the tag before the
        /// time, so this call swaps them.
        /// </summary>
        public decimal Enqueue(IIdentityHost host, MailMessage message, DateTime scheduledTime, string uniqueTag)
        {
            return Enqueue(host, message, uniqueTag, scheduledTime);
        }

        /// <summary>
        /// Matches the tag exactly through a parameter and builds one MessageStatus per matching
        /// row of the email table.
        /// </summary>
        public MessageStatus[] FindMessagesByTag(string uniqueTag)
        {
            List<MessageStatus> list = new List<MessageStatus>();

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                using (SqlCommand command = new SqlCommand("SELECT * FROM [dbo].[email] WHERE [uniqueTag]=@tag", connection))
                {
                    command.Parameters.AddWithValue("@tag", uniqueTag);

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            list.Add(new MessageStatus(reader));
                        }
                        reader.Close();
                    }
                }

                connection.Close();
            }

            // An empty result yields null rather than a zero-length array, so callers must check
            // for null before using the result.
            if (list.Count == 0)
                return null;

            return list.ToArray();
        }

        /// <summary>
        /// Runs a send-and-purge pass for each configuration, in list order, on one shared
        /// connection; the inner pass closes and reopens that connection around each SMTP send.
        /// </summary>
        public void SendEmails(IIdentityHost host)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                foreach (EmailConfiguration config in configList)
                {
                    SendEmails(host, connection, config);
                }

                connection.Close();
            }
        }

        /// <summary>
        /// Sends only rows flagged Immediate in the host's partition, using the first configuration
        /// whose PartitionID matches; if none matches, it returns without touching the database. It
        /// does not count earlier attempts, so whether a failure is retried depends only on the
        /// exception type seen by HandleException.
        /// </summary>
        public void SendEmailsImmediate(IIdentityHost host)
        {
            SmtpClient client = null;
            
            foreach (EmailConfiguration config in configList)
            {
                if (config.PartitionID == host.GetPartitionID())
                {
                    client = CreateClient(config);
                    break;
                }
            }
            if (client == null)
                return;

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                try
                {
                    connection.Open();

                    /* Select the messages to send immediately and send them */
                    SqlCommand cmd = new SqlCommand("SELECT * FROM dbo.Email WHERE sendStatus=@status AND PartitionID=@PartitionID", connection);
                    cmd.Parameters.AddWithValue("@status", (int)SendStatus.Immediate);
                    cmd.Parameters.AddWithValue("@PartitionID", host.GetPartitionID());
                    cmd.CommandType = CommandType.Text;

                    // FindItems reads every matching row and its attachments before any send, so
                    // its readers are closed before the UPDATE commands below reuse the
                    // connection.
                    Dictionary<decimal, EmailItem> items = FindItems(host, cmd, connection);
                    if (items.Count > 0)
                        host.Log(string.Format("There are {0} emails to send immediately", items.Count));
                    foreach (KeyValuePair<decimal, EmailItem> pair in items)
                    {
                        /* First, set sendstatus to Sending */
                        SendStatus status = SendStatus.Sending;

                        // Setting Sending before the SMTP call takes the row out of the Immediate
                        // query while the send is in progress.
                        cmd = new SqlCommand("UPDATE dbo.Email SET SendStatus=@status WHERE ID=@ID", connection);
                        cmd.Parameters.AddWithValue("@status", (int)status);
                        cmd.Parameters.AddWithValue("@id", pair.Key);
                        cmd.ExecuteNonQuery();

                        // The connection stays closed during the SMTP call and is reopened just
                        // before LogStatus needs it.
                        connection.Close();

                        string errorText = null;

                        // Starts true; HandleException may clear it, and LogStatus then decides
                        // from it whether a Failed row goes back to NotSent.
                        bool retryable = true;
                        try
                        {
                            client.Send(pair.Value.Message);
                            status = SendStatus.Sent;
                        }
                        catch (Exception ex)
                        {
                            status = SendStatus.Failed;
                            errorText = HandleException(ex, ref retryable);
                        }

                        connection.Open();
                        LogStatus(host, status, errorText, pair.Key, connection, retryable);
                    }

                    connection.Close();
                }
                finally
                {
                    // Closing a connection that is already closed does nothing, so this also
                    // covers a loop that exits with an exception.
                    if (connection != null)
                        connection.Close();
                }
            }
        }

        /// <summary>
        /// Cancels one message only while its status is NotSent. The UPDATE runs first, and the
        /// exceptions are raised only after the connection is closed. A missing ID raises
        /// NotFoundException, and any other status raises InvalidSendStatusException carrying the
        /// status that was found.
        /// </summary>
        public void CancelByID(decimal ID)
        {
            bool found;
            SendStatus status;

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                using (SqlCommand command = new SqlCommand("SELECT sendStatus FROM [dbo].[email] WHERE ID=@id", connection))
                {
                    command.Parameters.AddWithValue("@id", ID);

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // A NULL sendStatus counts as NotSent, matching the "sendStatus IS
                            // NULL" case of the send query.
                            if (reader.IsDBNull(0))
                                status = SendStatus.NotSent;
                            else
                                status = (SendStatus)reader.GetInt32(0);

                            found = true;
                        }
                        else
                        {
                            found = false;
                            status = SendStatus.NotSent;
                        }

                        reader.Close();
                    }
                }

                if (found && (status == SendStatus.NotSent))
                {
                    using (SqlCommand command = new SqlCommand("UPDATE [dbo].[email] SET [sendStatus]=@status WHERE ID=@ID", connection))
                    {
                        command.Parameters.AddWithValue("@id", ID);
                        command.Parameters.AddWithValue("@status", (int)SendStatus.Cancelled);

                        command.ExecuteNonQuery();
                    }
                }

                connection.Close();
            }

            if (!found)
                throw new NotFoundException();
            if (status != SendStatus.NotSent)
                throw new InvalidSendStatusException(status);
        }

        /// <summary>
        /// Cancels every row with this tag whose sent column is NULL, whatever its current status.
        /// Nothing is reported when no row matches.
        /// </summary>
        public void CancelByUniqueTag(string uniqueTag)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                using (SqlCommand command = new SqlCommand("UPDATE [dbo].[email] SET sendStatus=@status WHERE uniqueTag=@tag AND sent IS NULL", connection))
                {
                    command.Parameters.AddWithValue("@tag", uniqueTag);
                    command.Parameters.AddWithValue("@status", (int)SendStatus.Cancelled);

                    command.ExecuteNonQuery();
                }

                connection.Close();
            }
        }

        /// <summary>
        /// Drains one partition by repeating a TOP 1 query for due rows until it returns none,
        /// sending each row through one client, then disposes the client and purges old sent rows.
        /// Example: a message whose send keeps throwing SmtpException collects one status row per
        /// attempt. With 0 to 4 earlier rows the failure is retryable, so the row returns to
        /// NotSent and can be selected again. With 5 earlier rows it stays Failed.
        /// </summary>
        private void SendEmails(IIdentityHost host, SqlConnection connection, EmailConfiguration config)
        {
            SmtpClient client = CreateClient(config);
            SqlCommand cmd;
            Dictionary<decimal, EmailItem> items;

            do
            {
                /* Select the next message and send it */
                cmd = new SqlCommand("SELECT TOP 1 * FROM dbo.Email WHERE (sendTime IS NULL OR sendTime < @when) AND (sendStatus IS NULL OR sendStatus=@status) AND PartitionID=@PartitionID", connection);
                // DateTime.Now is local time, and a row is due only when its sendTime is strictly
                // earlier.
                cmd.Parameters.AddWithValue("@when", DateTime.Now);
                cmd.Parameters.AddWithValue("@status", (int)SendStatus.NotSent);
                cmd.Parameters.AddWithValue("@PartitionID", config.PartitionID);
                cmd.CommandType = CommandType.Text;

                items = FindItems(host, cmd, connection);

                if (items.Count > 0)
                    host.Log(string.Format("There are {0} emails to send", items.Count));
                foreach (KeyValuePair<decimal, EmailItem> pair in items)
                {
                    /* First, set sendstatus to Sending */
                    SendStatus status = SendStatus.Sending;
                    
                    // Opens the shared connection only when it is not already open, because
                    // calling Open on an open SqlConnection throws.
                    if (connection.State != ConnectionState.Open)
                        connection.Open();

                    cmd = new SqlCommand("UPDATE dbo.Email SET SendStatus=@status WHERE ID=@ID", connection);
                    cmd.Parameters.AddWithValue("@status", (int)status);
                    cmd.Parameters.AddWithValue("@id", pair.Key);
                    cmd.ExecuteNonQuery();

                    // Counts earlier emailStatus rows for this message; each LogStatus call adds
                    // one, including failures that FindItems logged.
                    cmd = new SqlCommand("SELECT COUNT(ID) FROM [dbo].[emailStatus] WHERE emailFK=@ID", connection);
                    cmd.Parameters.AddWithValue("@id", pair.Key);
                    // COUNT comes back from ExecuteScalar as a boxed int, so it is unboxed as int
                    // before being widened to decimal.
                    decimal attempts = (int)cmd.ExecuteScalar();

                    connection.Close();

                    string errorText = null;
                   
                    // Five or more earlier status rows make this attempt non-retryable, so a
                    // failure now stays Failed instead of returning to NotSent.
                    bool retryable = (attempts < 5);
                    try
                    {
                        client.Send(pair.Value.Message);
                        status = SendStatus.Sent;
                    }
                    catch (Exception ex)
                    {
                        status = SendStatus.Failed;
                        errorText = HandleException(ex, ref retryable);
                    }

                    connection.Open();
                    LogStatus(host, status, errorText, pair.Key, connection, retryable);
                }
            }
            while (items.Count > 0);

            client.Dispose();

            // purge old emails if a purge cycle is configured
            DateTime? purgeTime = config.PurgeTime;
            if (purgeTime != null)
            {
                // The files are deleted before the rows that name them, because the paths can no
                // longer be found once the rows are gone. The three DELETEs then remove child rows
                // first: attachments, then status rows, then the email rows they reference.
                DeleteFiles(host,"SELECT attachmentFileName FROM dbo.EmailAttachment WHERE emailFK IN (SELECT id FROM email WHERE sent < @purgeTime AND partitionID=@PartitionID) AND attachmentFileName IS NOT NULL", config, connection);
                DeleteFiles(host,"SELECT bodyFileName FROM dbo.Email WHERE sent < @purgeTime AND partitionID=@PartitionID AND bodyFileName IS NOT NULL", config, connection);

                cmd = new SqlCommand("DELETE FROM dbo.EmailAttachment WHERE emailFK IN (SELECT id from email WHERE sent < @purgeTime AND partitionID=@PartitionID)", connection);
                // The same command object is reused with new CommandText, so both parameters stay
                // bound for the two DELETE statements that follow.
                cmd.Parameters.AddWithValue("@purgeTime", config.PurgeTime.Value);
                cmd.Parameters.AddWithValue("@PartitionID", config.PartitionID);
                cmd.ExecuteNonQuery();

                cmd.CommandText = "DELETE FROM dbo.EmailStatus WHERE emailFK IN (SELECT id from email WHERE sent < @purgeTime AND PartitionID=@PartitionID)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "DELETE from email WHERE sent < @purgeTime AND PartitionID=@PartitionID";
                cmd.ExecuteNonQuery();
            }
        }

        private void DeleteFiles(IIdentityHost host, string commandText, EmailConfiguration config, SqlConnection connection)
        {
            using (SqlCommand command = new SqlCommand(commandText, connection))
            {
                command.Parameters.AddWithValue("@purgeTime", config.PurgeTime.Value);
                command.Parameters.AddWithValue("@PartitionID", config.PartitionID);

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string fileName = reader.GetString(0);
                        if (File.Exists(fileName))
                            File.Delete(fileName);
                        else
                            host.Log(string.Format("The file '{0}' no longer exists", fileName));
                    }
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Builds an SmtpClient from one configuration row. An empty host name falls back to
        /// localhost, and port 0 keeps the client's default port. Credentials are set only when
        /// both the user name and the password are non-null, and EnableSsl changes only when useSsl
        /// has a value. Example: an empty host, port 0 and no user name give an unauthenticated
        /// client on localhost.
        /// </summary>
        private SmtpClient CreateClient(EmailConfiguration config)
        {
            string hostName = config.HostName;
            if (string.IsNullOrEmpty(hostName))
                hostName = "localhost";

            SmtpClient client = new SmtpClient(hostName);

            int port = config.Port;
            if (port != 0)
                client.Port = port;

            string userName = config.UserName;
            string password = config.Password;
            // A prefixed password is unmasked with the user name as key, so a prefixed password
            // with a null user name throws ArgumentNullException inside CalculateSHA1.
            if ((password != null) && password.StartsWith(DatabasePrefix))
                password = UncoverPasswordFromDb(password, userName);

            if ((userName != null) && (password != null))
                client.Credentials = new System.Net.NetworkCredential(userName, password);

            if (config.useSsl != null)
                client.EnableSsl = (config.useSsl == true);

            return client;
        }

        /// <summary>
        /// Runs cmd into a map from ID to item, then loads the attachments for all collected IDs
        /// with one extra query. A row that EmailItem cannot build is logged as a non-retryable
        /// Failed status on a separate connection, because the shared connection is busy with the
        /// open reader. That row is left out of the result and so is not sent.
        /// </summary>
        private Dictionary<decimal, EmailItem> FindItems(IIdentityHost host, SqlCommand cmd, SqlConnection connection)
        {
            Dictionary<decimal, EmailItem> list = new Dictionary<decimal, EmailItem>();

            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                // GetOrdinal works before the first Read, so the position of the ID column is
                // looked up once per result set.
                int ID = reader.GetOrdinal("ID");
                while (reader.Read())
                {
                    decimal emailID = reader.GetDecimal(ID);
                    try
                    {
                        EmailItem item = new EmailItem(reader, pridavexRoot);
                        list.Add(emailID, item);
                    }
                    catch (Exception ex)
                    {
                        // HandleException needs a ref flag, but a row that fails to load is always
                        // logged as non-retryable, whatever value the flag ends with.
                        bool dummy = false;
                        string errorText = HandleException(ex, ref dummy);

                        using (SqlConnection conn = new SqlConnection(connectionString))
                        {
                            conn.Open();
                            LogStatus(host, SendStatus.Failed, errorText, emailID, conn, false);
                            conn.Close();
                        }
                    }
                }

                reader.Close();
            }

            /* Now get attachments for items */
            StringBuilder builder = null;
            // Builds a comma-separated IN list from the decimal keys. For example, keys 12 and 15
            // give "...WHERE emailFK IN (12,15)". With no keys the builder stays null and no
            // attachment query runs.
            foreach (KeyValuePair<decimal, EmailItem> pair in list)
            {
                if (builder == null)
                {
                    builder = new StringBuilder();
                    builder.Append("SELECT * FROM dbo.EmailAttachment WHERE emailFK IN (");
                }
                else
                    builder.Append(",");

                builder.Append(pair.Key);
            }

            if (builder != null)
            {
                builder.Append(")");

                cmd = new SqlCommand(builder.ToString(), connection);

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        EmailAttachment at = new EmailAttachment(reader, pridavexRoot);
                        // Each attachment is added to its parent item by EmailID; the indexer
                        // expects every returned emailFK to be one of the keys in the IN list.
                        list[at.EmailID].AddAttachment(at.Attachment);
                    }

                    reader.Close();
                }
            }

            return list;
        }

        /// <summary>
        /// Turns an exception chain into one string and decides whether the failure can be retried.
        /// SmtpFailedRecipientsException, or any exception that is not an SmtpException, clears
        /// retryable; any other SmtpException leaves it as the caller set it. The derived
        /// recipients exception is tested first because it would also pass the SmtpException cast.
        /// Example: an SmtpException with status MailboxBusy and one inner exception gives
        /// "SmtpException (Status MailboxBusy)  --&gt; outer message --&gt; inner message".
        /// </summary>
        private string HandleException(Exception ex, ref bool retryable)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(ex.GetType().Name);

            SmtpFailedRecipientsException srex = ex as SmtpFailedRecipientsException;
            if (srex != null)
            {
                builder.Append(" (Status ");
                builder.Append(srex.StatusCode.ToString());
                builder.Append(") ");
                retryable = false;
            }
            else
            {
                SmtpException sex = ex as SmtpException;
                if (sex != null)
                {
                    builder.Append(" (Status ");
                    builder.Append(sex.StatusCode.ToString());
                    builder.Append(") ");
                }
                else
                    retryable = false;
            }

            builder.Append(" --> ");
            builder.Append(ex.Message);

            Exception iex = ex.InnerException;
            while (iex != null)
            {
                builder.Append(" --> ");
                builder.Append(iex.Message);

                iex = iex.InnerException;
            }

            return builder.ToString();
        }

        /// <summary>
        /// Appends one emailStatus history row, then rewrites the email row. With a null host, the
        /// INSERT leaves out the ID and partitionID columns. With a host, the ID comes from
        /// host.GetID() and the partition from host.GetPartitionID().
        /// </summary>
        private void LogStatus(IIdentityHost host, SendStatus status, string errorText, decimal emailID, SqlConnection connection, bool retryable)
        {
            SqlCommand cmd;
            if (host == null)
            {
                cmd = new SqlCommand("INSERT INTO [dbo].[emailStatus] (emailFK, statusTime, sendStatus, errorText) VALUES (@ID, GetDate(), @status, @errorText)", connection);
                cmd.Parameters.AddWithValue("@ID", emailID);
            }
            else
            {
                cmd = new SqlCommand("INSERT INTO [dbo].[emailStatus] (ID, emailFK, statusTime, sendStatus, errorText, partitionID) VALUES (@ID, @emailID, GetDate(), @status, @errorText, @partitionID)", connection);
                cmd.Parameters.AddWithValue("@ID", host.GetID());
                cmd.Parameters.AddWithValue("@emailID", emailID);
                cmd.Parameters.AddWithValue("@partitionID", host.GetPartitionID());
            }
            
            cmd.Parameters.AddWithValue("@status", (int)status);

            // Error text is written only for Failed, and the history row keeps Failed even when
            // the email row is reset to NotSent below.
            if (status == SendStatus.Failed)
                cmd.Parameters.AddWithValue("@errorText", errorText);
            else
                cmd.Parameters.AddWithValue("@errorText", DBNull.Value);

            cmd.ExecuteNonQuery();

            if ((status==SendStatus.Failed) && retryable)
                status = SendStatus.NotSent;

            // Only this statement sets sent, and only for Sent, so the purge queries that filter
            // on sent < @purgeTime remove only delivered messages.
            cmd = new SqlCommand("UPDATE dbo.email SET sent=@when, sendStatus=@status WHERE ID=@ID", connection);
            if (status == SendStatus.Sent)
                cmd.Parameters.AddWithValue("@when", DateTime.Now);
            else
                cmd.Parameters.AddWithValue("@when", DBNull.Value);

            cmd.Parameters.AddWithValue("@status", (int)status);
            cmd.Parameters.AddWithValue("@ID", emailID);

            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Inserts the message row and then one row per attachment on one connection, taking each
        /// ID from host.GetID(). It returns the new message ID, which CancelByID accepts.
        /// </summary>
        private decimal Enqueue(IIdentityHost host, MailMessage message, string uniqueTag, DateTime? scheduledTime)
        {
            decimal newid = host.GetID();
            decimal partitionID = host.GetPartitionID();
            SqlCommand cmd;

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                using (cmd = new SqlCommand("INSERT INTO [dbo].[email] ([id], [from], [to], cc, bcc, [subject], bodyContent, bodyType, [created], sendTime, [priority], [uniqueTag], [sendStatus], partitionID) VALUES (@id, @from, @to, @cc, @bcc, @subject, @bodyContent, @bodyType, @created, @sendTime, @priority, @uniqueTag, 0, @partitionID)", connection))
                {
                    cmd.Parameters.AddWithValue("@id", newid);
                    // To and From are stored as the text of their ToString; From must be non-null
                    // or this step throws.
                    cmd.Parameters.AddWithValue("@to", message.To.ToString());
                    cmd.Parameters.AddWithValue("@from", message.From.ToString());

                    // Empty CC and Bcc lists are stored as NULL rather than as empty strings.
                    if (message.CC.Count > 0)
                        cmd.Parameters.AddWithValue("@cc", message.CC.ToString());
                    else
                        cmd.Parameters.AddWithValue("@cc", DBNull.Value);

                    if (message.Bcc.Count > 0)
                        cmd.Parameters.AddWithValue("@bcc", message.Bcc.ToString());
                    else
                        cmd.Parameters.AddWithValue("@bcc", DBNull.Value);

                    cmd.Parameters.AddWithValue("@subject", message.Subject);
                    cmd.Parameters.AddWithValue("@bodyContent", message.Body);
                    // Stores Y for an HTML body and N for plain text.
                    cmd.Parameters.AddWithValue("@bodyType", message.IsBodyHtml?"Y":"N");
                    cmd.Parameters.AddWithValue("@created", DateTime.Now);

                    if (scheduledTime != null)
                        cmd.Parameters.AddWithValue("@sendTime", scheduledTime.Value);
                    else
                        cmd.Parameters.AddWithValue("@sendTime", DBNull.Value);

                    // The MailPriority value is stored as its integer.
                    cmd.Parameters.AddWithValue("@priority", (int)message.Priority);

                    // An empty tag is treated like no tag and stored as NULL, so FindMessagesByTag
                    // and CancelByUniqueTag cannot reach the message by tag.
                    if (!string.IsNullOrEmpty(uniqueTag))
                        cmd.Parameters.AddWithValue("@uniqueTag", uniqueTag);
                    else
                        cmd.Parameters.AddWithValue("@uniqueTag", DBNull.Value);

                    cmd.Parameters.AddWithValue("@partitionID", partitionID);

                    cmd.ExecuteNonQuery();
                }

                foreach (Attachment attach in message.Attachments)
                {
                    decimal attachID = host.GetID();

                    using (cmd = new SqlCommand("INSERT INTO [dbo].[emailAttachment] (ID, emailFK, contentName, attachmentContent, attachmentType, partitionId) VALUES (@id, @emailFK, @contentName, @attachmentContent, @attachmentType, @partitionID)", connection))
                    {
                        cmd.Parameters.AddWithValue("@id", attachID);
                        cmd.Parameters.AddWithValue("@emailFK", newid);
                        // A null attachment name is stored as an empty string.
                        cmd.Parameters.AddWithValue("@contentName", attach.Name ?? string.Empty);

                        // Copies the whole stream into memory, which needs a seekable stream.
                        // Length sizes the buffer, and Position is rewound to 0 so earlier reads
                        // do not shorten the copy. Read is looped because one call may return
                        // fewer bytes than asked, and the loop stops early if Read returns 0.
                        byte[] data = new byte[attach.ContentStream.Length];
                        attach.ContentStream.Position = 0;
                        int offset = 0, read;
                        while (offset < data.Length && (read = attach.ContentStream.Read(data, offset, data.Length - offset)) > 0)
                            offset += read;

                        cmd.Parameters.AddWithValue("@attachmentContent", data);
                        cmd.Parameters.AddWithValue("@attachmentType", attach.ContentType.ToString());
                        cmd.Parameters.AddWithValue("@partitionId", partitionID);

                        cmd.ExecuteNonQuery();
                    }
                }

                connection.Close();
            }

            return newid;
        }

        /// <summary>
        /// Hashes the text with the runtime's default encoding, so the key for a user name with
        /// non-ASCII characters depends on that encoding.
        /// </summary>
        private string CalculateSHA1(string text)
        {
            return CalculateSHA1(text, Encoding.Default);
        }

        /// <summary>
        /// Returns the SHA-1 digest as 40 lowercase hex digits: BitConverter's dash-separated
        /// uppercase pairs are stripped of dashes and lowercased.
        /// </summary>
        private string CalculateSHA1(string text, Encoding enc)
        {
            byte[] buffer = enc.GetBytes(text);
            System.Security.Cryptography.SHA1CryptoServiceProvider cryptoTransformSHA1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
            return BitConverter.ToString(cryptoTransformSHA1.ComputeHash(buffer)).Replace("-", "").ToLower();
        }

        /// <summary>
        /// Strips the prefix and unmasks the rest, using the SHA-1 hex of the user name as key. The
        /// exception branch is reached only by callers that skip the prefix check CreateClient
        /// makes.
        /// </summary>
        private string UncoverPasswordFromDb(string hash, string userName)
        {
            string data;
            if (hash.StartsWith(DatabasePrefix))
                data = hash.Substring(DatabasePrefix.Length);
            else
                throw new ApplicationException("The hash code is invalid");

            string keyMask = CalculateSHA1(userName);

            string temp = UnmaskDataString(data, keyMask);
            return temp;
        }

        /// <summary>
        /// Reads data and keyMask as parallel two-digit hex pairs, XORs each pair of bytes and
        /// appends the result as one character. Example: a data pair "41" with a key pair "03"
        /// gives 0x41 ^ 0x03 = 0x42, the character 'B'. data must have an even length no longer
        /// than keyMask, or Substring or byte.Parse throws.
        /// </summary>
        private string UnmaskDataString(string data, string keyMask)
        {
            StringBuilder builder = new StringBuilder();

            for (Int32 i = 0; i < data.Length; i += 2)
            {
                byte m = byte.Parse(data.Substring(i, 2),System.Globalization.NumberStyles.AllowHexSpecifier);
                byte k = byte.Parse(keyMask.Substring(i, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                builder.Append((char)(m ^ k));
            }

            return builder.ToString();
        }
    }
        
}
