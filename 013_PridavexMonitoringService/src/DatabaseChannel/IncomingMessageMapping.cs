/*
 * Maps IncomingMessage with a caller-assigned Guid key and the serialized body stored as a text
 * column.
 */
using FluentNHibernate.Mapping;

namespace Pridavex.Monitoring.Service.DatabaseChannel
{
    public class IncomingMessageMapping : ClassMap<IncomingMessage>
    {
        public IncomingMessageMapping()
        {
            Id(x => x.Id).GeneratedBy.Assigned();
            Map(x => x.SerializedMessage).CustomSqlType("text");
        }
    }
}
