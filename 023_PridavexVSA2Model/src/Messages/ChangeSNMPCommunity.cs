using System;

namespace Pridavex.VSA2.Model.Messages
{
    [Serializable]
    public class ChangeSNMPCommunity
    {
        public long[] DeviceIDs { get; set; }
        public string Community { get; set; }
    }
}
