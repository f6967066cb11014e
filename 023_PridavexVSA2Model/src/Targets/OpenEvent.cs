using System;

namespace Pridavex.VSA2.Model.Targets
{
    public class OpenEvent : DeviceEvent
    {
        public virtual void AnotherIncident(DateTime eventTimeUTC)
        {
            Count++;
            if (eventTimeUTC > Last) Last = eventTimeUTC;
        }

        public virtual HistoricalEvent HistoricalCopy()
        {
            return new HistoricalEvent
            {
                Device = Device,
                ReportingDevice = ReportingDevice,
                Category = Category,
                Name = Name,
                Description = Description,
                Severity = Severity,
                First = First,
                Last = Last,
                Count = Count
            };
        }
    }
}
