/*
 * Holds one named temporary value with its expiry time; nothing here compares ExpireTemp with the
 * clock, so dropping stale entries is left to the code that reads them.
 */
using System;

namespace Pridavex.Model
{
    /// <summary>
    /// Table PridavexProperty for save temp object
    /// </summary>
    public class PridavexProperty
    {
        private string _TempName;
        private string _TempValue;
        /// <summary>
        /// DateTime.MinValue until set.
        /// </summary>
        private DateTime _ExpireTemp;

        public PridavexProperty()
        {
        }

        public virtual string TempName
        {
            get { return _TempName; }
            set { _TempName = value; }
        }

        public virtual string TempValue
        {
            get { return _TempValue; }
            set { _TempValue = value; }
        }

        public virtual DateTime ExpireTemp
        {
            get { return _ExpireTemp; }
            set { _ExpireTemp = value; }
        }
    }
}
