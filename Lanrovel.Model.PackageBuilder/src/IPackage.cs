using System.Collections.Generic;

namespace Lanrovel.Model.PackageBuilder
{
  /// <summary>
  /// A package pairs its manifest with the modules it contains.
  /// </summary>
  public interface IPackage
  {
    IPackageManifest PackageManifest { get; }

    /// <summary>
    /// Lists the modules in the package.
    /// </summary>
    IEnumerable<IPackageModule> PackageModules { get; }
  }
}
