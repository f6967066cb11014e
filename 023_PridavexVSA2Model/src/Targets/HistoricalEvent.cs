namespace Pridavex.VSA2.Model.Targets
{
    public class HistoricalEvent : DeviceEvent
    {
    }
}
