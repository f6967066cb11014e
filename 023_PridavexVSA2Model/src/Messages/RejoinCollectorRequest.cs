using System;

namespace Pridavex.VSA2.Model.Messages
{
    [Serializable]
    public class RejoinCollectorRequest
    {
        public long DeviceId { get; set; }
    }
}
