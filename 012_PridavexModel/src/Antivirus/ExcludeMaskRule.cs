using System;

namespace Pridavex.Model.Antivirus {
    /// <summary>
    /// Antivirus exclude mask rule
    /// </summary>
    [Serializable]
    public class ExcludeMaskRule
    {
        private int _Id;
        /// <summary>
        /// Not serialized, so a deserialized rule comes back with a null Profile and must be
        /// re-attached by the caller.
        /// </summary>
        [NonSerialized]
        private AVProfile _Profile;
        private String _ObjectNameMask;
        private String _VerdictMask;
        private String _CheckingTask;

        /// <summary>
        /// Identifier
        /// </summary>
        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Profile rule belongs to
        /// </summary>
        public virtual AVProfile Profile
        {
            get { return _Profile; }
            set { _Profile = value; }
        }

        /// <summary>
        /// Objects name mask
        /// </summary>
        public virtual string ObjectNameMask
        {
            get { return _ObjectNameMask; }
            set { _ObjectNameMask = value; }
        }

        /// <summary>
        /// Verdict name mask
        /// </summary>
        public virtual string VerdictMask
        {
            get { return _VerdictMask; }
            set { _VerdictMask = value; }
        }

        /// <summary>
        /// Name of the checking task or all
        /// </summary>
        public virtual string CheckingTask
        {
            get { return _CheckingTask; }
            set { _CheckingTask = value; }
        }

        /// <summary>
        /// implements GetHashCode from object
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Equal rules must give equal hash codes, so this hash should draw only on the three
            // masks that Equals compares.
            return (ObjectNameMask ??  string.Empty + VerdictMask ?? string.Empty + CheckingTask ?? string.Empty).GetHashCode();
        }

        /// <summary>
        /// Two rules are equal when the object mask, verdict mask and checking task all match as
        /// strings. Id and Profile are ignored, so two rules with the same masks count as
        /// duplicates even across profiles.
        /// </summary>
        public override bool Equals(object obj)
        {
            
            // first of all this must not be null.
            if (obj == null || !(obj is ExcludeMaskRule)) return false;

            ExcludeMaskRule rulleToCheck = obj as ExcludeMaskRule;

            return (    rulleToCheck.ObjectNameMask == ObjectNameMask 
                     && rulleToCheck.VerdictMask == VerdictMask
                     && rulleToCheck.CheckingTask == CheckingTask
                   );
        }
    }
}
