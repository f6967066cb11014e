/*
 * Identifies one excluded potentially unwanted program by file name, checksum and size. Equality
 * and hashing use all three fields, while ordering in sorted sets uses the file name alone.
 */
using System;

namespace Pridavex.Model.Antivirus
{
	/// <summary>
	///   Class maps to PUP Exclusions
	/// </summary>
	public class AVPupExclusion : IComparable<AVPupExclusion>, IEquatable<AVPupExclusion>
	{
		private string _Filename;
        private string _Checksum;
        private int _Size;

        public AVPupExclusion()
        {
        }

        public AVPupExclusion(string name, string checksum, int size)
        {
            Filename = name;
            Checksum = checksum;
            Size = size;
        }

        public virtual string Filename
		{
            get { return _Filename; }
            set { _Filename = value; }
		}

        public virtual string Checksum
		{
            get { return _Checksum; }
            set { _Checksum = value; }
		}

        public int Size
		{
            get { return _Size; }
            set { _Size = value; }
		}

		public bool Equals(AVPupExclusion avPupExclusion)
		{
			if (avPupExclusion == null) {
				return false;
			}
            // Uses the static object.Equals: two nulls match, and otherwise strings compare
            // case-sensitively. A null checksum therefore differs from an empty one.
            if (!Equals(_Filename, avPupExclusion._Filename))
			{
				return false;
			}
            if (!Equals(_Checksum, avPupExclusion._Checksum))
			{
				return false;
			}
            if (_Size!=avPupExclusion._Size)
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
			return Equals(obj as AVPupExclusion);
		}

		public override int GetHashCode()
		{
            unchecked
            {
                int result = (_Filename != null ? _Filename.GetHashCode() : 0);
                // Combines the three fields by multiplying by 29 and adding; unchecked lets the
                // value wrap on overflow instead of throwing. With a null name, a null checksum
                // and Size 5, the result goes 0, then 0, then 5.
                result = 29 * result + (_Checksum != null ? _Checksum.GetHashCode() : 0);
                result = 29 * result + _Size;
                return result;
            }
		}

        public int CompareTo(AVPupExclusion other)
        {
            // Requires a non-null Filename on this instance. Entries with the same name compare as
            // equal whatever their checksum and size.
            return Filename.CompareTo(other.Filename);
        }
	}
}
