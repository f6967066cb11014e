/*
 * Creates, deletes and purges the MSMQ queues that a Rhino Service Bus endpoint uses. Prepare
 * turns the endpoint URI into an MSMQ path through MsmqUtil. It then creates the main queue and a
 * fixed set of companion queues chosen by QueueType, and gives each of them the same access
 * rights. Companion queues are separate queues named after the main path plus "#" and a suffix, so
 * the creation and purge lists must match. Under Mono, Prepare creates nothing.
 */
using System;
using System.Security.Principal;
using System.Messaging;
using Rhino.ServiceBus;
using Rhino.ServiceBus.Msmq;

namespace Pridavex.Monitoring.Service.Management
{
    public static class PrepareQueues
    {
        public static void Prepare(string queueName, QueueType queueType)
        {
            // Parsing and path lookup happen before the Mono check, so a malformed name throws on
            // every runtime.
            Uri queueUrl = new Uri(queueName);
            var queuePath = MsmqUtil.GetQueuePath(new Endpoint { Uri = queueUrl }).QueuePath;
            if (Type.GetType("Mono.Runtime") != null)
                return; // no MSMQ under Mono: the bus keeps each queue as a folder, made when first used
            CreateQueueAndSubQueuesIfNotExists(queuePath, queueType);
        }

        public static void Delete(string queueName, QueueType queueType)
        {
            Uri queueUrl = new Uri(queueName);
            var queuePath = MsmqUtil.GetQueuePath(new Endpoint { Uri = queueUrl }).QueuePath;
            // Only the main queue is removed; the companion "#" queues stay. There is no existence
            // check here, unlike DeleteQueueIfExists.
            MessageQueue.Delete(queuePath);
        }

        static string CombinedPath(string queuePath, string subqueueName)
        {
            // For example, "q" and "errors" give "q#errors", which MSMQ treats as its own queue.
            return queuePath + "#" + subqueueName;
        }

        static void CreateQueueIfNotExists(string queuePath)
        {
            // The second argument, false, makes the queue non-transactional.
            if (MessageQueue.Exists(queuePath) == false)
                MessageQueue.Create(queuePath, false);
            // This also runs when the queue already existed, so every Prepare applies the rights
            // again.
            SetAccessRights(queuePath);
        }

        static void DeleteQueueIfExists(string queuePath)
        {
            if (MessageQueue.Exists(queuePath) == true)
                MessageQueue.Delete(queuePath);
        }

        static void CreateQueueAndSubQueuesIfNotExists(string queuePath, QueueType queueType)
        {
            // The main queue is created before the type is checked, so an unknown QueueType throws
            // only after that queue exists.
            CreateQueueIfNotExists(queuePath);
            switch (queueType)
            {
                case QueueType.Standard:
                    CreateQueueIfNotExists(CombinedPath(queuePath, "errors"));
                    CreateQueueIfNotExists(CombinedPath(queuePath, "discarded"));
                    CreateQueueIfNotExists(CombinedPath(queuePath, "timeout"));
                    CreateQueueIfNotExists(CombinedPath(queuePath, "subscriptions"));
                    break;
                case QueueType.LoadBalancer:
                    CreateQueueIfNotExists(CombinedPath(queuePath, "endpoints"));
                    CreateQueueIfNotExists(CombinedPath(queuePath, "workers"));
                    break;
                default:
                    throw new ArgumentOutOfRangeException("queueType", "Can't handle queue type: " + queueType);
            }
        }

        private static string GetAccount(string sidNum)
        {
            SecurityIdentifier sid = new SecurityIdentifier(sidNum);
            // Translate throws if the SID cannot be mapped to an account name on this machine.
            return sid.Translate(typeof(NTAccount)).ToString();
        }

        //use this method to allow well-known groups and users like everyone
        private static string GetAccount(WellKnownSidType wellKnownSidType)
        {
            // A null domain SID is enough here because the well-known SIDs passed in are not tied
            // to a domain.
            SecurityIdentifier sid = new SecurityIdentifier(wellKnownSidType, null);
            return sid.Translate(typeof(NTAccount)).ToString();
        }

        private static void SetAccessRights(string queuePath)
        {
            // The using block releases the queue handle once all three grants are applied.
            using (MessageQueue queue = new MessageQueue(queuePath))
            {
                queue.SetPermissions(GetAccount("S-1-1-0"), MessageQueueAccessRights.FullControl); //everyone
                queue.SetPermissions(GetAccount(WellKnownSidType.AnonymousSid), MessageQueueAccessRights.FullControl); //anonymous
                queue.SetPermissions(GetAccount(WellKnownSidType.BuiltinAdministratorsSid), MessageQueueAccessRights.FullControl); //administrators
            }
        }

        static void PurgeQueue(string queuePath)
        {
            using (MessageQueue queue = new MessageQueue(queuePath))
            {
                queue.Purge();
            }
        }

        static void PurgeSubqueues(string queuePath, QueueType queueType)
        {
            // These suffix lists mirror those in CreateQueueAndSubQueuesIfNotExists. A suffix
            // added to one list must be added to the other, or its queue is never purged.
            switch (queueType)
            {
                case QueueType.Standard:
                    PurgeSubqueue(queuePath, "errors");
                    PurgeSubqueue(queuePath, "discarded");
                    PurgeSubqueue(queuePath, "timeout");
                    PurgeSubqueue(queuePath, "subscriptions");
                    break;
                case QueueType.LoadBalancer:
                    PurgeSubqueue(queuePath, "endpoints");
                    PurgeSubqueue(queuePath, "workers");
                    break;
                default:
                    throw new ArgumentOutOfRangeException("queueType", "Can't handle queue type: " + queueType);
            }
        }

        static void PurgeSubqueue(string queuePath, string subqueueName)
        {
            var subqueuePath = CombinedPath(queuePath, subqueueName);
            using (MessageQueue queue = new MessageQueue(subqueuePath))
            {
                // Purge deletes every message currently in that companion queue.
                queue.Purge();
            }
        }
    }
}
