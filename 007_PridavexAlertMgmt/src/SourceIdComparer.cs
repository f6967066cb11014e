/*
 * Orders TicketSourceParameter objects by ascending SourceId using integer CompareTo.
 */
using System;
using System.Collections.Generic;

namespace Pridavex.AlertMgmt
{
    public class SourceIdComparer : IComparer<TicketSourceParameter>
    {
        public int Compare(TicketSourceParameter x, TicketSourceParameter y)
        {
            // Equal ids return zero, and Array.Sort leaves their relative order undefined.
            return x.SourceId.CompareTo(y.SourceId);
        }
    }
}
