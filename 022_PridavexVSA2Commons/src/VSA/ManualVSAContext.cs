/*
 * Scoped context filled in by code, with machine access fixed to Unrestricted and settable
 * partition and language. AdminId and AdminScopeId have private setters that nothing here calls,
 * so they stay zero. Construction records the creating thread's id and name.
 */
using System.Threading;
using Pridavex.VSA2.Commons.Utility;

namespace Pridavex.VSA2.Commons.VSA
{
    public class ManualVSAContext : IScopedContext
    {
        private IClock clock;
        public MachineRestrictionLevel MachineAccess { get; private set; }
        public int AdminId { get; private set; }
        public decimal AdminScopeId { get; private set; }
        public decimal PartitionId { get; set; }
        public int LanguageId { get; set; }
        public int ThreadId { get; set; }
        public string ThreadName { get; set; }
        public System.DateTime Created { get; set; }

        public ManualVSAContext(IClock clock)
        {
            this.clock = clock;

            this.MachineAccess = MachineRestrictionLevel.Unrestricted;
            this.ThreadId = Thread.CurrentThread.ManagedThreadId;
            this.ThreadName = Thread.CurrentThread.Name;
            // Created is taken from the injected clock in UTC, so a substituted clock fixes this
            // value.
            this.Created = this.clock.UtcNow;
        }
    }
}
