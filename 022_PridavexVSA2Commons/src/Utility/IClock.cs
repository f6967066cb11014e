/*
 * Supplies current UTC and local time through an injectable abstraction.
 */
using System;

namespace Pridavex.VSA2.Commons.Utility
{
    public interface IClock
    {
        DateTime UtcNow { get; }
        DateTime Now { get; }
    }
}
