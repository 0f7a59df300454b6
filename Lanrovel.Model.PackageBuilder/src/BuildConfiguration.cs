/*
 * Stores a default package name and display-nodes text, plus per-culture overrides of each in
 * separate culture-keyed dictionaries. Setting a culture again replaces its earlier text. The
 * getters return null for any culture never set, and the culture properties list only cultures
 * that were set.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Lanrovel.Model.PackageBuilder
{
  public class BuildConfiguration
  {
    public string  PackageName { get; set; }

    private readonly Dictionary<CultureInfo, string> packageNames = new Dictionary<CultureInfo, string>();

    /// <summary>
    /// A null culture throws ArgumentNullException, because dictionary keys cannot be null.
    /// </summary>
    public void SetLocalizedPackageName(CultureInfo culture, string packageName)
    {
      packageNames[culture] = packageName;
    }

    /// <summary>
    /// Returns the live key collection, so cultures added later appear in it.
    /// </summary>
    public IEnumerable<CultureInfo> PackageCultures
    {
      get
      {
        return packageNames.Keys;
      }
    }

    public string GetLocalizedPackageName(CultureInfo culture)
    {
      if (packageNames.ContainsKey(culture))
      {
        return packageNames[culture];
      }

      return null;
    }

    public string DisplayNodes { get; set; }

    private readonly Dictionary<CultureInfo, string> displayNodesText = new Dictionary<CultureInfo, string>();

    public void SetLocalizedDisplayNodes(CultureInfo culture, string displayNodes)
    {
      displayNodesText[culture] = displayNodes;
    }

    public IEnumerable<CultureInfo> DisplayNodesCultures
    {
      get
      {
        return displayNodesText.Keys;
      }
    }

    public string GetLocalizedDisplayNodes(CultureInfo culture)
    {
      if (displayNodesText.ContainsKey(culture))
      {
        return displayNodesText[culture];
      }

      return null;
    }

  }

}
