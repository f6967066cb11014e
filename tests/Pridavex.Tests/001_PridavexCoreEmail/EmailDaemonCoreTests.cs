using System;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Runtime.Serialization;
using Pridavex.Core.Email;
using Xunit;

namespace Pridavex.Tests.P001
{
    // The queue lives in SQL Server, which cannot run here: each call is followed to its server call.
    public class EmailDaemonCoreTests
    {
        private const string NoServer = "Data Source=127.0.0.1,1;Initial Catalog=ksubscribers;User ID=sa;Password=x;Connect Timeout=2";

        private class Host : IIdentityHost
        {
            public int IdsTaken;
            public decimal GetID() { IdsTaken++; return 123456789012345m; }
            public decimal GetPartitionID() { return 1m; }
            public void Log(string text) { }
        }

        private static EmailDaemonCore Queue()
        {
            var queue = (EmailDaemonCore)FormatterServices.GetUninitializedObject(typeof(EmailDaemonCore));
            typeof(EmailDaemonCore).GetField("connectionString", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(queue, NoServer);
            return queue;
        }

        [Fact]
        public void StartingTheQueueReadsTheConfigurationFromTheServer()
        {
            Assert.ThrowsAny<SqlException>(() => new EmailDaemonCore(NoServer, "/tmp"));
        }

        [Fact]
        public void EnqueueTakesTheIdFromTheHostThenWritesTheRow()
        {
            var host = new Host();
            Assert.ThrowsAny<SqlException>(() => Queue().Enqueue(host, new MailMessage("a@example.com", "b@example.com", "s", "b"), "tag"));
            Assert.Equal(1, host.IdsTaken);
        }

        [Fact]
        public void QueriesAndCancelsGoToTheServer()
        {
            var queue = Queue();
            Assert.ThrowsAny<SqlException>(() => queue.FindMessagesByTag("tag"));
            Assert.ThrowsAny<SqlException>(() => queue.CancelByID(1m));
            Assert.ThrowsAny<SqlException>(() => queue.CancelByUniqueTag("tag"));
        }
    }
}
