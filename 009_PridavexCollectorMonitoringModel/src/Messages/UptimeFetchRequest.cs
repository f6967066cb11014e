/*
 * Protobuf message with no fields, so its type alone conveys the request.
 */
using System;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages
{
    [Serializable]
    [ProtoContract]
    public class UptimeFetchRequest
    {
    }
}
