/*
 * Wraps a LanrovelPackage manifest module behind IPackageModule, passing Version and Name reads
 * straight through and forwarding AddProperty to the wrapped module, which is fixed at
 * construction.
 */
using System;

using LanrovelPackage.Manifest;

using Lanrovel.Model.PackageBuilder;


namespace Lanrovel.Implementations.PackageBuilder
{
    internal class PackageModule : IPackageModule
    {
      private readonly LanrovelPackage.Manifest.PackageModule lpkPackageModule;

      public PackageModule(LanrovelPackage.Manifest.PackageModule lpkPackageModule)
      {
        this.lpkPackageModule = lpkPackageModule;
      }


      #region IPackageModule Members

      public Version Version
      {
        get { return this.lpkPackageModule.Version; }
      }

      public String Name
      {
        get { return this.lpkPackageModule.Name; }
      }

      public void AddProperty(String propertyName, String propertyValue)
      {
        // A null wrapped module turns AddProperty into a silent no-op instead of raising an error.
        if (this.lpkPackageModule == null)
          return;
  
        this.lpkPackageModule.AddProperty(propertyName, propertyValue);
      }

      #endregion
    }
}
