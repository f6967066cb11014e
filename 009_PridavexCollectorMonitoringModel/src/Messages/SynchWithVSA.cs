/*
 * Serializable protobuf contract with no members, so an instance carries no fields.
 */
using System;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages
{
    [ProtoContract]
    [Serializable]
    public class SynchWithVSA
    {
        
    }
}
