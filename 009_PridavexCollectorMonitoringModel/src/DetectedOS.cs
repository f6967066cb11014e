/*
 * Describes an operating system guess, with a name, a confidence number and family, vendor and
 * generation texts, and supports copying and change detection for it.
 */
#region Using Directives

using System;
using Pridavex.VSA2.Commons.Synch;

#endregion

namespace Pridavex.Collector.Monitoring.Model
{
    #region Using Directives

    #endregion

    [Serializable]
    public class DetectedOS : ICloneable<DetectedOS>, IDirtyChecking<DetectedOS>
    {
        #region Properties

        public string OSName { get; set; }

        public int Confidence { get; set; }

        public string Family { get; set; }

        public string Vendor { get; set; }

        public string Generation { get; set; }

        #endregion

        #region ICloneable<DetectedOS> Members

        /// <summary>
        /// MemberwiseClone gives a shallow copy. Every property is a string or an int, so the copy
        /// shares no mutable state.
        /// </summary>
        public DetectedOS Clone()
        {
            return MemberwiseClone() as DetectedOS;
        }

        #endregion

        #region IDirtyChecking<DetectedOS> Members

        /// <summary>
        /// A null original or the same instance counts as unchanged. Otherwise any value difference
        /// in the five properties reports a change.
        /// </summary>
        public bool HasChangedFrom(DetectedOS original)
        {
            if (ReferenceEquals(null, original)) return false;
            if (ReferenceEquals(this, original)) return false;
            return !(Equals(original.OSName, OSName) && original.Confidence == Confidence && Equals(original.Family, Family) && Equals(original.Vendor, Vendor) && Equals(original.Generation, Generation));
        }

        #endregion
    }
}
