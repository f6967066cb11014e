/*
 * Declares the alarm kinds and the contract an antivirus alarm rule meets. A rule lists the client
 * event codes it reacts to in ApplicableEventCodes. It turns an event plus its alarm set
 * assignment into AVAlarmInformation, and it processes the event against an alert registration id.
 * AlarmType values are sparse: 0, 3 to 7, 16 to 18, 21, 22 and 450 to 460.
 */
using System;
using System.Collections.Generic;

namespace Pridavex.Model.Antivirus.Alarm
{
    public enum AlarmType
    {
        VirusDetected = 0,

        //KAV specific
        ProtectionEnabled = 3,
        ProtectionDisabled = 4,
        ServiceError = 5,
        DefinitionUpdated = 6,
        DefinitionNotUpdated = 7,
        ScheduledScanCompleted = 16,
        ScheduledScanDidNotComplete = 17,
        RebootRequired = 18,
        RemovedByUser = 21,

        LicenseExpiring = 22,
        ConfigurationChanged = 450,
        InfectionsDetected = 451,
        MalfunctioningDetected = 452,
        ServiceNotRunning = 453,
        ScanTimeTooLong = 454,
        ScanWasAborted = 455,
        ScanStarted = 456,
        ScanInterruptedRestartSuccess = 457,
        ScanInterruptedSystemRestarted = 458,
        DeviceControlAction = 459,
        WebControlAction = 460,
    }
    public interface IAVAlarmRule
    {
        AVAlarmInformation ProcessEventCode(AVClientEvent theEvent, AVAlarmSetAssignment setAssignment);

        void processEvent(Int32 alrtRegId, AVClientEvent theEvent, AVAlarmSetAssignment setAssignment);

        IList<Int32> ApplicableEventCodes {get; set;}

        AlarmType AlarmTypeValue { get; set; }
    }
}
