/*
 * A grid row that pairs an agent with its set assignment and a Parent flag.
 */
using System;
using Pridavex.Model.Antivirus.Alarm;

namespace Pridavex.Model.Monitor
{
    public interface IMonitorSetGridItem
    {
        Agent Agent { get; set; }
        IMonitorSetAssignment SetAssignment { get; set; }
        Boolean Parent { get; set; }
    }
}
