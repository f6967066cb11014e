/*
 * A networked device that also records whether it prints in colour.
 */
namespace Pridavex.VSA2.Model.Targets {
    public class Printer : NetworkedDevice {
        public virtual bool Color { get; set; }
    }
}
