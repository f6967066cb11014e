/*
 * Protobuf message with no fields, so its type alone conveys the request.
 */
using Pridavex.VSA2.Commons.Message;
using System;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages
{
    [Serializable]
    [ProtoContract]
    public class PerlDaemonRequest
    {
    }
}
