namespace Lanrovel.Model.CustomTabs
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Represents a custom version value, with <strong>Major</strong>, <strong>Minor</strong>,
    /// <strong>Build</strong> and <strong>Revision</strong> information.
    /// </summary>
    [Serializable]
    public class CustomVersion : IComparable, IComparable<CustomVersion>, IEquatable<CustomVersion>, IEqualityComparer<CustomVersion>
    {
        /// <summary>
        /// Number of version elements
        /// </summary>
        private const int versionElementCount = 4;

        /// <summary>
        /// Version value
        /// </summary>
        private Version version = null;

        /// <summary>
        /// Indexed version value
        /// </summary>
        private List<int> indexedVersion;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomVersion" /> class.
        /// </summary>
        public CustomVersion()
        {
            // Empty Version gives 0.0, with Build and Revision of -1.
            version = new Version();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomVersion" /> class.
        /// </summary>
        /// <param name="version">version value</param>
        public CustomVersion(string version)
        {
            this.version = new Version(version);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomVersion" /> class using the specified
        /// major and minor values
        /// </summary>
        /// <param name="major">A value for the major version number.</param>
        /// <param name="minor">A value for the minor version number.</param>
        public CustomVersion(int major, int minor)
        {
            // Build and Revision are -1 here, which sorts below 0 in CompareTo.
            version = new Version(major, minor);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomVersion" /> class using the specified
        /// major, minor, and build values
        /// </summary>
        /// <param name="major">A value for the major version number.</param>
        /// <param name="minor">A value for the minor version number.</param>
        /// <param name="build">A value for the build number.</param>
        public CustomVersion(int major, int minor, int build)
        {
            // Revision is -1 here.
            version = new Version(major, minor, build);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomVersion" /> class using the specified
        /// major, minor, and revision values.
        /// </summary>
        /// <param name="major">A value for the major version number.</param>
        /// <param name="minor">A value for the minor version number.</param>
        /// <param name="build">A value for the build number.</param>
        /// <param name="revision">A value for the revision number.</param>
        public CustomVersion(int major, int minor, int build, int revision)
        {
            version = new Version(major, minor, build, revision);
        }

        /// <summary>
        /// Gets the build number.
        /// </summary>
        public int Build
        {
            get { return version.Build; }
        }

        /// <summary>
        /// Gets the value of the major component of the version number for this instance.
        /// </summary>
        public int Major
        {
            get { return version.Major; }
        }

        /// <summary>
        /// Gets the value of the high 16 bits of the revision number.
        /// </summary>
        public short MajorRevision
        {
            get { return version.MajorRevision; }
        }

        /// <summary>
        /// Gets the value of the minor component of the version number for this instance.
        /// </summary>
        public int Minor
        {
            get { return version.Minor; }
        }

        /// <summary>
        /// Gets the value of the low 16 bits of the revision number.
        /// </summary>
        public short MinorRevision
        {
            get { return version.MinorRevision; }
        }

        /// <summary>
        /// Gets the revision number.
        /// </summary>
        public int Revision
        {
            get { return version.Revision; }
        }

        /// <summary>
        /// Gets or sets the default version formatter value
        /// </summary>
        public static int DefaultVersionFormatter
        {
            get { return defaultFormatterValue; }
            set { defaultFormatterValue = value; }
        }

        /// <summary>
        /// Converts the string representation of a version number to an equivalent
        /// custom version object.
        /// </summary>
        /// <param name="version">A string that contains a version number to convert.</param>
        /// <returns>A CustomVersion object equivalent to the version number specified in the input parameter.</returns>
        /// <exception cref="System.ArgumentNullException">Argument must not be null</exception>
        /// <exception cref="VersionFormatException">If version does not have required format</exception>
        public static CustomVersion Parse(string version)
        {
            if (string.IsNullOrEmpty(version))
            {
                throw new ArgumentNullException(version);
            }

            // Parse pads with this value and ComparisonResult ranks it lowest, so both read the
            // same static at call time; changing DefaultVersionFormatter changes padding and
            // ordering for every instance.
            string defaultFormatter = DefaultVersionFormatter.ToString(CultureInfo.InvariantCulture);

            // '0-254' range for each of the four elements.
            Regex validIpAddressRegex = new Regex(@"^([01]?[0-9]?[0-9]|2[0-4][0-9]|25[0-4])((\.([01]?[0-9]?[0-9]|2[0-4][0-9]|25[0-4])){3})$");

            //// if it is proper version 
            if (validIpAddressRegex.IsMatch(version))
            {
                return new CustomVersion(version);
            }

            // Anything else, including fewer than four parts or an element of 255, is split on
            // dots; Version still rejects parts that are not non-negative integers.
            string[] versions = version.Split(new char[] { '.' });
            string defaultVersion = version;

            if (versions.Count() < versionElementCount)
            {
                // Three placeholders are enough because at least one part is always present, so
                // the list always holds four or more items.
                List<string> defaultVersions = new List<string>() { defaultFormatter, defaultFormatter, defaultFormatter };
                defaultVersions.InsertRange(0, versions);
                defaultVersion = string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}", defaultVersions[0], defaultVersions[1], defaultVersions[2], defaultVersions[3]);
            }

            // Get index of default formatter
            int defaultFormatterIndex = Array.FindIndex(versions, p => p.Equals(defaultFormatter, StringComparison.OrdinalIgnoreCase));

            if (defaultFormatterIndex > -1)
            {
                int factor = defaultFormatterIndex == 0 ? defaultFormatterIndex : defaultFormatterIndex - 1;
                // The pattern is not anchored, so a match anywhere in the padded string is enough.
                Regex defaultFormatterRegex = new Regex("((\\." + defaultFormatter + "){" + 
                    Convert.ToString(versionElementCount - 1 - factor, CultureInfo.InvariantCulture) + "})");

                if (!defaultFormatterRegex.IsMatch(defaultVersion))
                {
                    throw new VersionFormatException(version);
                }
            }

            // Padded or original string; Version throws on parts it cannot read.
            return new CustomVersion(defaultVersion);
        }

        /// <summary>
        /// Compares this instance with a specified custom version and indicates whether this
        /// instance is earlier than, the same as, or later than the specified custom version.
        /// </summary>
        /// <param name="obj">A custom version object to compare to this instance.</param>
        /// <returns>Less than zero: This instance is earlier than value.
        /// Zero: This instance is the same as value. Greater than zero: This instance is later than value.</returns>
        /// <exception cref="ArgumentException">When argument is not of type CustomVersion</exception>
        public int CompareTo(object obj)
        {
            // Null sorts before any instance, matching the IComparable contract.
            if (obj == null)
            {
                return 1;
            }

            CustomVersion other = obj as CustomVersion;

            // A non-null object of another type throws instead of being ordered.
            if (object.ReferenceEquals(other, null))
            {
                throw new ArgumentException("wrong type", "obj");
            }

            return CompareTo(other);
        }

        /// <summary>
        /// Compares this instance with a CustomVersion object and indicates whether this instance
        /// precedes, follows, or appears in the same position in the sort order as the specified CustomVersion object
        /// </summary>
        /// <param name="other">CustomVersion to compare.</param>
        /// <returns>Less than zero: This instance precedes other in the sort order.
        /// Zero: This instance occurs in the same position in the sort order as other.
        /// Greater than zero: This instance follows other in the sort order.</returns>
        public int CompareTo(CustomVersion other)
        {
            //// if not same type return
            if (object.ReferenceEquals(other, null))
            {
                return 1;
            }

            // Elements compare in order Major, Minor, Build, Revision; the first difference
            // decides.
            for (int i = 0; i < versionElementCount; ++i)
            {
                int thisElement = this.VersionAtIndex(i);
                int otherElement = other.VersionAtIndex(i);

                if (thisElement != otherElement)
                {
                    // Routed through ComparisonResult so a placeholder element ranks below every
                    // other value, including -1.
                    return ComparisonResult(thisElement, otherElement);
                }
            }

            return 0;
        }

        /// <summary>
        /// Get the version element with respective to index
        /// </summary>
        /// <param name="index">index of the version element</param>
        /// <returns>Represents version element. 0 represents Major, 1 Minor, 2 Build, 3 Revision</returns>
        public int VersionAtIndex(int index)
        {
            // The four elements are cached on first use; version is never reassigned after
            // construction, so the cache stays valid.
            if (indexedVersion == null)
            {
                indexedVersion = new List<int>() { version.Major, version.Minor, version.Build, version.Revision };
            }

            // Index must be 0 to 3; other values throw from the list indexer.
            return indexedVersion[index];
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified CustomVersion value.
        /// </summary>
        /// <param name="other">A CustomVersion value to compare to this instance.</param>
        /// <returns>true if other has the same value as this instance; otherwise, false.</returns>
        public bool Equals(CustomVersion other)
        {
            return CompareTo(other) == 0;
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified object.
        /// </summary>
        /// <param name="obj">An object to compare to this instance.</param>
        /// <returns>true if obj is a CustomVersion object and its value is the same as this instance; otherwise, false</returns>
        public override bool Equals(object obj)
        {
            // Unlike CompareTo(object), a non-CustomVersion argument returns false rather than
            // throwing.
            CustomVersion other = obj as CustomVersion;

            if (object.ReferenceEquals(other, null))
            {
                return false;
            }

            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            // Equal versions have equal elements, so the XOR of their element hashes always
            // matches as Equals requires.
            return GetHashCode(this);
        }

        /// <summary>
        /// Indicates whether two CustomVersion instances are not equal
        /// </summary>
        /// <param name="firstVersion">first version instance</param>
        /// <param name="secondVersion">second version instance</param>
        /// <returns>true if two instances are not equal; otherwise false</returns>
        public static bool operator !=(CustomVersion firstVersion, CustomVersion secondVersion)
        {
            return CompareVersions(firstVersion, secondVersion) != 0;
        }

        /// <summary>
        /// Indicates whether the first CustomVersion parameter is less than second CustomVersion parameter
        /// </summary>
        /// <param name="firstVersion">first version instance</param>
        /// <param name="secondVersion">second version instance</param>
        /// <returns>true if first instance is less than second; otherwise false</returns>
        public static bool operator <(CustomVersion firstVersion, CustomVersion secondVersion)
        {
            return CompareVersions(firstVersion, secondVersion) < 0;
        }

        /// <summary>
        /// Indicates whether the first CustomVersion parameter is less than or equal to second CustomVersion parameter
        /// </summary>
        /// <param name="firstVersion">first version instance</param>
        /// <param name="secondVersion">second version instance</param>
        /// <returns>true if first instance is less than or equal to second; otherwise false</returns>
        public static bool operator <=(CustomVersion firstVersion, CustomVersion secondVersion)
        {
            int result = CompareVersions(firstVersion, secondVersion);
            // A null first operand compares below anything, so null <= any non-null version is
            // true.
            return result < 0 || result == 0;
        }

        /// <summary>
        /// Indicates whether the two CustomVersion instances are equal.
        /// </summary>
        /// <param name="firstVersion">first version instance.</param>
        /// <param name="secondVersion">second version instance.</param>
        /// <returns>true if two instances are equal; otherwise false.</returns>
        public static bool operator ==(CustomVersion firstVersion, CustomVersion secondVersion)
        {
            // Covers both operands being null.
            if (object.ReferenceEquals(firstVersion, secondVersion))
            {
                return true;
            }

            // check whether one of the object is null
            if (object.ReferenceEquals(firstVersion, null) || object.ReferenceEquals(secondVersion, null))
            {
                return false;
            }

            return firstVersion.CompareTo(secondVersion) == 0;
        }

        /// <summary>
        /// Indicates whether the first custom version parameter is greater than second custom version parameter.
        /// </summary>
        /// <param name="firstVersion">first version instance</param>
        /// <param name="secondVersion">second version instance</param>
        /// <returns>true if first is greater than second; otherwise false</returns>
        public static bool operator >(CustomVersion firstVersion, CustomVersion secondVersion)
        {
            return CompareVersions(firstVersion, secondVersion) > 0;
        }

        /// <summary>
        /// Indicates whether the first custom version parameter is greater than or equal to second custom version parameter.
        /// </summary>
        /// <param name="firstVersion">first version instance</param>
        /// <param name="secondVersion">second version instance</param>
        /// <returns>true if first is greater than or equal to second; otherwise false</returns>
        public static bool operator >=(CustomVersion firstVersion, CustomVersion secondVersion)
        {
            int result = CompareVersions(firstVersion, secondVersion);
            // A null first operand is never >= a non-null version.
            return result > 0 || result == 0;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the second object.
        /// </summary>
        /// <param name="x">first version.</param>
        /// <param name="y">second version.</param>
        /// <returns>true if the specified object's are equal; otherwise false</returns>
        public bool Equals(CustomVersion x, CustomVersion y)
        {
            return CompareVersions(x, y) == 0;
        }

        /// <summary>
        /// Returns a hash code for the version object.
        /// </summary>
        /// <param name="obj">Version object for which the hash has to be computed</param>
        /// <returns>Hash code for the object</returns>
        public int GetHashCode(CustomVersion obj)
        {
            return obj.Major.GetHashCode() ^ obj.Minor.GetHashCode() ^ obj.Build.GetHashCode() ^ obj.Revision.GetHashCode();
        }

        /// <summary>
        /// Compare two custom version objects
        /// </summary>
        /// <param name="firstVersion">first version instance</param>
        /// <param name="secondVersion">second version instance</param>
        /// <returns>-1 when first version is less than second version, 0 when both are equal, 1 when first is greater than second</returns>
        private static int CompareVersions(CustomVersion firstVersion, CustomVersion secondVersion)
        {
            // Both null, or the same instance, count as equal.
            if (object.ReferenceEquals(firstVersion, secondVersion))
            {
                return 0;
            }

            // Null first ranks lowest; a null second reaches CompareTo, which returns 1.
            if (object.ReferenceEquals(firstVersion, null))
            {
                return -1;
            }

            return firstVersion.CompareTo(secondVersion);
        }

        /// <summary>
        /// Compare with respective to default version
        /// </summary>
        /// <param name="firstValue">First value</param>
        /// <param name="secondValue">Second value</param>
        /// <returns>Comparison result, where the default formatter value ranks lowest</returns>
        private static int ComparisonResult(int firstValue, int secondValue)
        {
            // The placeholder maps to int.MinValue so it sorts below any real element, for example
            // 255 compared with 3 gives less than zero.
            int firstFormatterValue = firstValue == CustomVersion.DefaultVersionFormatter ? int.MinValue : firstValue;
            // Both sides equal to the placeholder never reach here, because CompareTo only calls
            // this for differing elements.
            int secondFormatterValue = secondValue == CustomVersion.DefaultVersionFormatter ? int.MinValue : secondValue;
            return firstFormatterValue.CompareTo(secondFormatterValue);
        }

        /// <summary>
        /// Default formatter value
        /// </summary>
        private static int defaultFormatterValue = 255;
    }
}
