using System.Collections.Generic;

using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;

namespace Lanrovel.Implementations.Packages.Model
{
  /// <summary>
  /// Symbol for an import file containing supplemental information like warnings and errors.
  /// </summary>
  internal class FileSupplementBase : IImportFileSupplement
  {
    /// <summary>
    /// Carries an import file's package, state, dialog text and warnings through the import steps;
    /// the two names are fixed at construction.
    /// </summary>
    public FileSupplementBase(string packageFileName, string packageFullName)
    {
      this.PackageFileName = packageFileName;
      this.PackageFullName = packageFullName;
    } 
    
    /// <summary>
    /// The original file name is used to display the package in the dialog.
    /// </summary>
    public string PackageFileName { get; private set; }

    /// <summary>
    /// The original file path is used to get information about doubled file names.
    /// </summary>
    public string PackageFullName { get; private set; }

    /// <summary>
    /// Gets the associated package
    /// </summary>
    public IPackage Package { get; set; }

    /// <summary>
    /// Gets or sets installation state of the device description.
    /// </summary>
    public InstallationState InstallationState { get; set; }

    /// <summary>
    /// Gets or sets the text which describes the installation state in the import dialog.
    /// </summary>
    public string Text { get; set; }

    /// <summary>
    /// States if the package will be installed in next installation step.
    /// </summary>
    public bool IsInstallable
    {
      // An explicit installation state decides; without one, a file is installable exactly when a
      // package was opened from it.
      get { return (this.InstallationState != null) ? this.InstallationState.IsInstallable : (this.Package != null); }
    }
    
    /// <summary>
    /// Adds a new warning.
    /// </summary>
    /// <param name="text">The warning text</param>
    public void AddWarning(string text)
    {
      this.warnings.Add(text);
    }

    /// <summary>
    /// Gets the warnings.
    /// </summary>
    public IEnumerable<string> Warnings
    {
      // Exposes the live list, so warnings added later also appear to callers already holding this
      // sequence.
      get { return this.warnings; }
    }

    /// <summary>
    /// States if warnings exist.
    /// </summary>
    public bool HasWarnings
    {
      get { return this.warnings.Count > 0; }
    }

    /// <summary>
    /// Gets or sets the online identification attributes..
    /// </summary>
    public IOnlineIdentificationAttributes OnlineIdentificationAttributes { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether outcome of comparing identification attributes is ambiguous.
    /// </summary>
    public bool IsAmbiguous { get; set; }

    /// <summary>
    /// Contains the warnings.
    /// </summary>
    private readonly List<string> warnings = new List<string>();

  }
}
