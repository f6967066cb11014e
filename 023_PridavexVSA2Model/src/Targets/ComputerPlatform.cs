/*
 * Lets a device's platform gain or lose one AgentCollector. The collector is created lazily and
 * tied to the current Device.
 */
namespace Pridavex.VSA2.Model.Targets {
    public class ComputerPlatform {
        private AgentCollector agentCollector;

        public NetworkedDevice Device { get; set; }

        public AgentCollector AgentCollector {
            get { return agentCollector; }
            protected set { agentCollector = value; }
        }

        public bool HasCollector {
            get { return agentCollector != null; }
        }

        public void MakeCollector() {
            // Does nothing if a collector already exists. The new collector takes the Device
            // reference set at this moment, and a later change to Device does not reach it.
            if (!HasCollector) AgentCollector = new AgentCollector {Device = Device};
        }

        public void RemoveCollector() {
            if (HasCollector) agentCollector = null;
        }
    }
}
