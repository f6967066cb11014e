using System;

namespace Pridavex.VSA2.Model.Messages
{
    [Serializable]
    public class InstallCollectorRequest
    {
        public long DeviceId { get; set; }
        public int AdminId { get; set; }
    }
}
