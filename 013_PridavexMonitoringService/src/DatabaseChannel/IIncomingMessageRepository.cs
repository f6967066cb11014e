/*
 * Repository contract for incoming messages: enumerate every stored message, or delete one by its
 * Guid id.
 */
using System;
using System.Collections.Generic;

namespace Pridavex.Monitoring.Service.DatabaseChannel
{
    public interface IIncomingMessageRepository
    {
        void Delete(Guid id);
        IEnumerable<IncomingMessage> GetAll();
    }
}
