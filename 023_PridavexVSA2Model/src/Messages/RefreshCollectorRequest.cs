using System;

namespace Pridavex.VSA2.Model.Messages
{
    [Serializable]
    public class RefreshCollectorRequest
    {
        public long[] DeviceIds { get; set; }
    }
}
