/*
 * Describes a machine group by id and dotted path, and supplies a shared empty group as a null
 * object.
 */
namespace Pridavex.VSA2.Model.Targets {
    public class MachineGroup {
        public static char PathSeparator = '.';

        public virtual decimal Id { get; set; }
        public virtual decimal VSAId { get { return Id; } }
        public virtual string FullPath { get; set; }
        public virtual string ReverseFullPath { get; set; }
        /// <summary>
        /// Returns "" instead of null when FullPath is unset.
        /// </summary>
        public virtual string CalculatedFullPath {get { return FullPath ?? ""; }}
    }

    public class NullMachineGroup : MachineGroup {
        /// <summary>
        /// Has the default id 0 and a null FullPath, so its CalculatedFullPath is "".
        /// </summary>
        public static readonly MachineGroup Instance = new NullMachineGroup();
    }
}
