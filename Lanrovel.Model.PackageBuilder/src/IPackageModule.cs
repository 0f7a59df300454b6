/*
 * Exposes a module's version and name and accepts named string properties.
 */
using System;

namespace Lanrovel.Model.PackageBuilder
{
  public interface IPackageModule
  {
    Version Version
    {
      get;
    }

    string Name
    {
      get;
    }

    void AddProperty(string propertyName, string propertyValue);
  }
}
