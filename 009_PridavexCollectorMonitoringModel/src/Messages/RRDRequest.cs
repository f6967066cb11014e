/*
 * Protobuf message carrying a command, a data source and a target as strings, each tagged by field
 * number, with no expiry attribute.
 */
using System;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages
{
    [Serializable]
    [ProtoContract]
    public class RRDRequest
    {
        [ProtoMember(1)]
        public string Command { get; set; }
        [ProtoMember(2)]
        public string DataSource { get; set; }
        [ProtoMember(3)]
        public string Target { get; set; }
    }
}
