/*
 * Represents one excluded file by its name alone. Equality, hashing and ordering all depend only
 * on Filename, so hashed and sorted sets treat two instances the same way.
 */
using System;

namespace Pridavex.Model.Antivirus
{
	/// <summary>
	///   Class maps to File Exclusions
	/// </summary>
    public class AVFileExclusion : IComparable<AVFileExclusion>, IEquatable<AVFileExclusion>
	{
		private string _Filename;

        public AVFileExclusion()
        {
        }

        public AVFileExclusion(string name)
        {
            Filename = name;
        }

        public virtual string Filename
		{
            get { return _Filename; }
            set { _Filename = value; }
		}

		public bool Equals(AVFileExclusion avFileExclusion)
		{
			if (avFileExclusion == null) {
				return false;
			}
            // This resolves to the static object.Equals, so two null names count as equal;
            // otherwise the strings compare case-sensitively.
            if (!Equals(_Filename, avFileExclusion._Filename))
			{
				return false;
			}
			return true;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj)) {
				return true;
			}
			return Equals(obj as AVFileExclusion);
		}

		public override int GetHashCode()
		{
            unchecked
            {
                int result = (_Filename != null ? _Filename.GetHashCode() : 0);
                return result;
            }
		}

        public int CompareTo(AVFileExclusion other)
        {
            // This needs a non-null Filename on this instance. A null name on the other side sorts
            // before this one, because string.CompareTo(null) returns a positive value.
            return Filename.CompareTo(other.Filename);
        }
	}
}
