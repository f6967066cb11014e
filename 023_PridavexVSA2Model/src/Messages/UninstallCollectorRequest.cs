using System;

namespace Pridavex.VSA2.Model.Messages
{
    [Serializable]
    public class UninstallCollectorRequest
    {
        public long DeviceId { get; set; }
    }
}
