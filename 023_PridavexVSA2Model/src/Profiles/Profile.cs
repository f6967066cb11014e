using System;

namespace Pridavex.VSA2.Model.Profiles
{
    /// <summary>
    /// A scan the collectors run every interval.
    /// </summary>
    public class Profile
    {
        public virtual long Id { get; set; }
        public virtual Guid UniversalId { get; set; }
        public virtual string Name { get; set; }
        public virtual string Description { get; set; }
        public virtual string CommandLine { get; set; }
        public virtual bool UseCommandLine { get; set; }
        public virtual int MinuteInterval { get; set; }
        public virtual int IntervalAmount { get; set; }
        public virtual int IntervalUnit { get; set; }
    }
}
