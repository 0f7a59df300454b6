/*
 * Loads installed add-ons from the registry into a static dictionary keyed by Guid and answers
 * membership queries against it. Initialize reads the subkeys of the tool registration's Customers
 * key, keeps those named by a Guid that carry a parsable Version, and records their install date.
 * IsInstalled consults only that dictionary, so it returns false for every id until Initialize has
 * run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanrovel.Engineering.OEMManagement;

namespace Lanrovel.Engineering.AddOns {

  internal class InstalledAddOn {
    internal InstalledAddOn(Guid id, Version version, DateTime installationDate) {
      Id = id;
      Version = version;
      InstallationDate = installationDate;
    }

    public Guid Id { get; private set; }

    public Version Version { get; private set; }

    public DateTime InstallationDate { get; private set; }
  }

  internal static class AddOnRegistry {
    /// <summary>
    /// Filled only by Initialize; a second call that finds the same subkeys makes Dictionary.Add
    /// throw on the first repeated Guid.
    /// </summary>
    private static readonly Dictionary<Guid, InstalledAddOn> InstalledAddOns = new Dictionary<Guid, InstalledAddOn>();

    /// <summary>
    /// Add-ons are keyed by Guid subkey names under the company's Customers key; subkeys without a
    /// parsable Version are ignored.
    /// </summary>
    internal static void Initialize() {
      // Read the registry to determine the existing add-ons
      var foundValues = OEMSettings.GetRegistryKeyFromToolRegistration("Customers");
      if (foundValues == null)
        return;

      foreach (var name in foundValues.GetSubKeyNames()) {
        Guid id;
        if (!Guid.TryParse(name, out id))
          continue;

        var subKey = foundValues.OpenSubKey(name);
        if (subKey == null)
          continue;

        Version version = null;
        // A missing value comes back null from GetValue and becomes an empty string here, so
        // parsing is skipped.
        var versionString = Convert.ToString(subKey.GetValue("Version"), CultureInfo.InvariantCulture);
        if (!string.IsNullOrEmpty(versionString)) {
          if (!Version.TryParse(versionString, out version))
            version = null;
        }

        // A missing or unparsable InstallDate falls back to DateTime.MinValue without excluding
        // the add-on.
        var installDate = DateTime.MinValue;
        var installDateString = Convert.ToString(subKey.GetValue("InstallDate"), CultureInfo.InvariantCulture);
        if (!string.IsNullOrEmpty(installDateString)) {
          if (!DateTime.TryParse(installDateString, CultureInfo.InvariantCulture, DateTimeStyles.None, out installDate))
            installDate = DateTime.MinValue;
        }
        
        // A subkey with Version "1.2" is kept, while one with no Version or "abc" is left out.
        if (version != null)
          InstalledAddOns.Add(id, new InstalledAddOn(id, version, installDate));
      }
    }

    public static bool IsInstalled(Guid id) {
      return InstalledAddOns.ContainsKey(id);
    }
  }
}
