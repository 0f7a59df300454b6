/*
 * Holds a four-part product version that is compared by value, with text forms of two, three or
 * all four parts.
 */
using System;

namespace Lanrovel.Setup.Frame.Contracts
{
    /// <summary>A product version of four numbers; Empty is 0.0.0.0.</summary>
    public struct LanrovelVersion : IEquatable<LanrovelVersion>
    {
        /// <summary>
        /// The struct's default value also has all four parts zero, so it equals Empty.
        /// </summary>
        public static readonly LanrovelVersion Empty = new LanrovelVersion(0, 0, 0, 0);

        public LanrovelVersion(int major, int minor, int servicePack, int buildNumber)
        {
            Major = major;
            Minor = minor;
            ServicePack = servicePack;
            BuildNumber = buildNumber;
        }

        public int Major { get; }
        public int Minor { get; }
        public int ServicePack { get; }
        public int BuildNumber { get; }

        public string Short => $"{Major}.{Minor}";

        /// <summary>Major, minor and service pack.</summary>
        public string Middle => $"{Major}.{Minor}.{ServicePack}";

        public string Long => $"{Major}.{Minor}.{ServicePack}.{BuildNumber}";

        public bool Equals(LanrovelVersion other) => Major == other.Major && Minor == other.Minor && ServicePack == other.ServicePack && BuildNumber == other.BuildNumber;
        public override bool Equals(object obj) => obj is LanrovelVersion v && Equals(v);
        /// <summary>
        /// Hashing the same four-part tuple gives equal versions equal hash codes.
        /// </summary>
        public override int GetHashCode() => (Major, Minor, ServicePack, BuildNumber).GetHashCode();
        public override string ToString() => Long;
        public static bool operator ==(LanrovelVersion a, LanrovelVersion b) => a.Equals(b);
        public static bool operator !=(LanrovelVersion a, LanrovelVersion b) => !a.Equals(b);
    }
}
