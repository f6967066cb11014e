/*
 * Per-device task holding an NMap command line, reported under the NMapScanner job key.
 */
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model {
  public class NMapTask : PerDeviceTask {
    public virtual string CommandLine { get; set; }
    public override string JobKey {
      get { return "NMapScanner"; }
    }
  }
}
