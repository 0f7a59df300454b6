using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lanrovel.Model.PackageBuilder
{
  public interface IPackageManifest
  {
    /// <summary>
    /// Returns the package unique id.
    /// </summary>
    Guid       Id             { get; }

    /// <summary>
    /// Text form of Id.
    /// </summary>
    String     IdString       { get; }

    /// <summary>
    /// Returns the package version.
    /// </summary>
    Version    Version        { get; }
    
    /// <summary>
    /// Returns/sets the package name.
    /// </summary>
    String     PackageName    { get; set; }

    /// <summary>
    /// Returns the package name in a particular culture.
    /// </summary>
    /// <param name="culture">The culture to manipulate or null which represents the invariant culture.</param>
    String GetLocalizedPackageName(CultureInfo culture);

    /// <summary>
    /// Sets the package name in a particular culture.
    /// </summary>
    /// <param name="culture">The culture to manipulate or null which represents the invariant culture.</param>
    void SetLocalizedPackageName(CultureInfo culture, string packageName);

    /// <summary>
    /// Returns the manifest content
    /// </summary>
    String     Content        { get; }

    /// <summary>
    /// The model content for viewing. This is the original loaded content with package name overriden to not
    /// contain comments and packaging related stuff.
    /// </summary>
    String ContentForView { get; set; }

    /// <summary>
    /// Default display nodes, used when no culture-specific list applies.
    /// </summary>
    IEnumerable<string> DisplayNodes { get; set; }
    /// <summary>
    /// Returns the display nodes stored for one culture.
    /// </summary>
    IEnumerable<string> GetLocalizedDisplayNodes(CultureInfo culture);
    /// <summary>
    /// Replaces the display nodes stored for one culture.
    /// </summary>
    void SetLocalizedDisplayNodesText(CultureInfo culture, IEnumerable<string> displayNodes);

    /// <summary>
    /// Returns the manifest content as text for the given culture.
    /// </summary>
    String GetContentText(CultureInfo culture);

    /// <summary>
    /// Removes property from Arm.package element.
    /// </summary>
    void RemoveProperty(String propertyName);

    /// <summary>
    /// Removes all localized package names.
    /// </summary>
    void ClearPackageNameLocalizations();

    /// <summary>
    /// Time the package was created.
    /// </summary>
    DateTime   CreatedAt      { get; }
    /// <summary>
    /// Time the package was last updated.
    /// </summary>
    DateTime   UpdatedAt      { get; }
  }
}
