/*
 * Supplies a null-object device and a placeholder agent, so callers get empty values instead of
 * null references.
 */
using NHibernate.Validator.Constraints;
using Pridavex.VSA2.Commons;

namespace Pridavex.VSA2.Model.Targets
{
    public class NullDevice : NetworkedDevice
    {
        public static NullDevice Instance = new NullDevice();
        /// <summary>
        /// A shared agent marked IsNull whose group is the shared null machine group.
        /// </summary>
        public static ShortAgent ShortAgentInstance = new ShortAgent{MachineGroup = NullMachineGroup.Instance, IsNull = true};

        /// <summary>
        /// Always reads as empty. Writes are discarded.
        /// </summary>
        public override string Name { get { return ""; } set { } }
        /// <summary>
        /// Every NullDevice returns the same shared placeholder agent.
        /// </summary>
        public override ShortAgent OwningAgent { get { return ShortAgentInstance; } }
    }
    public class ShortAgent
    {
        public virtual decimal Id { get; set; }
        public virtual MachineGroup MachineGroup { get; set; }
        public virtual bool IsNull { get; set; }
    }
}
