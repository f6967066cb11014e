/*
 * Settings for assigning an alarm set to an agent: whether to create an alarm or a ticket, send
 * email to the listed recipients, or run a script on a target agent.
 */
using System;
using Pridavex.Model.Antivirus.Alarm;

namespace Pridavex.Model.Monitor
{
    public interface IMonitorSetAssignment
    {
        Boolean CreateAlarm { get; set; }
        Boolean SendEmail { get; set; }
        String EmailRecipients { get; set; }
        Boolean CreateTicket { get; set; }
        Boolean RunScript { get; set; }
        Script ScriptToRun { get; set; }
        Agent ScriptTargetAgent { get; set; }
        AVAlarmSet AlarmSet { get; set; }
        Agent Agent { get; set; }
    }
}
