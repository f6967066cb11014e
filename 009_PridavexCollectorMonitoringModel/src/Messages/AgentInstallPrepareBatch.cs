#region
using System;
using ProtoBuf;
#endregion

namespace Pridavex.Collector.Monitoring.Model.Messages
{
    /// <summary>
    /// Issued by the UI in response to an operator clicking "Install" next to a desired device.
    /// </summary>
    [ProtoContract]
    public class AgentInstallPrepareBatch
    {
        [ProtoMember(1)]
        public Guid CorrelationId { get; set; }
        [ProtoMember(2)]
        public string RelativePathToInstaller { get; set; }
        [ProtoMember(3)]
        public int AgentInstallPackageId { get; set; }
    }
}
