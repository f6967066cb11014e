using System;

namespace Pridavex.VSA2.Commons.Message
{
    /// <summary>
    /// How long a message stays worth delivering after it was sent.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class ExpireAfterAttribute : Attribute
    {
        public int Hours { get; set; }
        public int Minutes { get; set; }
        public int Seconds { get; set; }

        public TimeSpan TimeSpan
        {
            get { return new TimeSpan(Hours, Minutes, Seconds); }
        }
    }
}
