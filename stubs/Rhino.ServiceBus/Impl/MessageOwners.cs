// Stand-in for Rhino.ServiceBus: reads <messages><add name="..." endpoint="..."/></messages> and finds a message's owner.
using System;
using System.Linq;
using Castle.Core.Configuration;
using Rhino.ServiceBus.Exceptions;

namespace Rhino.ServiceBus.Impl
{
    internal static class MessageOwners
    {
        public static MessageOwner[] Read(IConfiguration facilityConfig)
        {
            var messages = facilityConfig == null ? null : facilityConfig.Children["messages"];
            if (messages == null)
                return new MessageOwner[0];
            return messages.Children
                .Select(add => new MessageOwner { Name = add.Attributes["name"], Endpoint = new Uri(add.Attributes["endpoint"]) })
                .ToArray();
        }

        // the longest owner name the message's full type name starts with
        public static Uri EndpointFor(MessageOwner[] owners, object[] messages)
        {
            if (messages.Length == 0)
                throw new MessagePublicationException("Cannot send an empty set of messages");
            var typeName = messages[0].GetType().FullName;
            var owner = owners
                .Where(o => typeName == o.Name || typeName.StartsWith(o.Name + ".") || typeName.StartsWith(o.Name + "+"))
                .OrderByDescending(o => o.Name.Length)
                .FirstOrDefault();
            if (owner == null)
                throw new MessagePublicationException("No message owner is configured for " + typeName);
            return owner.Endpoint;
        }
    }
}
