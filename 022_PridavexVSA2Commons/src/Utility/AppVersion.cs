using System;
using ProtoBuf;

namespace Pridavex.VSA2.Commons.Utility
{
    [Serializable]
    [ProtoContract]
    public class AppVersion
    {
        public AppVersion()
        {
        }

        public AppVersion(int major, int minor, int build, int revision)
        {
            Major = major;
            Minor = minor;
            Build = build;
            Revision = revision;
        }

        [ProtoMember(1)]
        public virtual int Major { get; set; }
        [ProtoMember(2)]
        public virtual int Minor { get; set; }
        [ProtoMember(3)]
        public virtual int Build { get; set; }
        [ProtoMember(4)]
        public virtual int Revision { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as AppVersion;
            if (ReferenceEquals(null, other)) return false;
            return Major == other.Major && Minor == other.Minor && Build == other.Build && Revision == other.Revision;
        }

        public override int GetHashCode()
        {
            return ((Major * 397 ^ Minor) * 397 ^ Build) * 397 ^ Revision;
        }

        public static bool operator ==(AppVersion left, AppVersion right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(AppVersion left, AppVersion right)
        {
            return !Equals(left, right);
        }

        public override string ToString()
        {
            return string.Format("{0}.{1}.{2}.{3}", Major, Minor, Build, Revision);
        }
    }
}
