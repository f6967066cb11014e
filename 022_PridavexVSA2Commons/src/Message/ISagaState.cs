/*
 * Saga state record exposing a settable Guid identifier.
 */
using System;

namespace Pridavex.VSA2.Commons.Message
{
    public interface ISagaState
    {
        Guid Id { get; set; }
    }
}
