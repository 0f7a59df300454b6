/*
 * Holds a device description's type, id and version, which only the constructor sets. Alongside
 * these it keeps display names keyed by culture name and an ordered list of file names that
 * callers add to. The two Ldp properties stay freely settable.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lanrovel.PackageStrategy.ImportStrategyLibrary
{
    internal class DevDescInformation
    {
        public DevDescInformation(string type, string id, string version)
        {
            this.Type = type;
            this.Id = id;
            this.Version = version;
        }

        public string Type { get; private set; }
        public string Id { get; private set; }
        public string Version { get; private set; }

        private readonly Dictionary<string, string> displayNames = new Dictionary<string, string>();
        public IEnumerable<KeyValuePair<string, string>> DisplayNames => displayNames;

        private readonly List<string> fileNames = new List<string>();
        public IEnumerable<string> FileNames => fileNames;

        public void SetDisplayName(CultureInfo culture, string value)
        {
            // Keyed by CultureInfo.Name, so setting the same culture again overwrites the earlier
            // value; GetDisplayName returns an empty string for a culture never set and tries no
            // parent culture.
            displayNames[culture.Name] = value;
        }

        public string GetDisplayName(CultureInfo culture)
        {
            if (displayNames.ContainsKey(culture.Name))
                return displayNames[culture.Name];
            else
                return String.Empty;
        }

        public void AddFileName(string fileName)
        {
            // Duplicates are kept and insertion order is preserved.
            fileNames.Add(fileName);
        }

        public string LdpEncodedType { get; set; }

        public string LdpVersion { get; set; }
    }

}
