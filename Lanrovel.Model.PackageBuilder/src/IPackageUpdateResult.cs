/*
 * Reports whether a package update happened, its change descriptions, and any error.
 */
using System.Collections.Generic;

namespace Lanrovel.Model.PackageBuilder
{
  public interface IPackageUpdateResult
  {
    bool PackageUpdated { get; }
    IEnumerable<string> Changes { get; }
    bool HasError { get;  }
    string ErrorMessage { get; }
  }
}
