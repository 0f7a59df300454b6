/*
 * Turns a device description file into package content. The strategy manager decides whether a
 * file qualifies. BuildupPackage opens the file as an LDP, reads the device or device-module
 * identity from its first main document, and fills the manifest's content type, install strategy,
 * default and localized package names and display nodes. It then adds the file as a module.
 * UpdatePackage only adds or replaces the module when the file is new to the package or carries a
 * higher version. The strategy manager is injected, or pulled in lazily through SystemManager the
 * first time the property is read.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;

using LanrovelDocumentPackage;
using LanrovelPackage;
using LanrovelPackage.Manifest;

using Lanrovel.Engineering;
using Lanrovel.Model.PackageBuilder;
using Lanrovel.Services.Packages;
using Lanrovel.Services.PackageBuilder;

using Lanrovel.Implementations.PackageBuilder.Properties;

using DorsaVo;
using Unity;

namespace Lanrovel.Implementations.PackageBuilder.Strategies
{
    internal class DeviceDescriptionBuildupStrategy : IBuildupPackageStrategy
    {
      /// <summary>
      /// Backing field for the strategy manager; it stays null until the Dependency setter or the
      /// lazy injection in the getter fills it.
      /// </summary>
      private IPackageStrategyManager packageStrategyManager;


      [Dependency]
      public IPackageStrategyManager PackageStrategyManager
      {
        get
        {
          // When nothing has been injected yet, asks SystemManager to inject services into this
          // instance; the getter then returns whatever the field holds after that call.
          if (this.packageStrategyManager == null)
            SystemManager.InjectServices(this);

          return this.packageStrategyManager;
        }
        set { this.packageStrategyManager = value; }
      }
  
  
      #region IBuildupPackageStrategy Members
  
      public Boolean IsSupported(FileInfo moduleFile)
      {
        return PackageStrategyManager.IsDeviceDescription(moduleFile);
      }
  

      [Localizable(false)]
      public IResult<Boolean> BuildupPackage(IPackage package, FileInfo moduleFile)
      {
        // Only a LanrovelPackage Package is accepted, because its Lpk manifest is written directly
        // below.
        if (package == null)
          throw new ArgumentNullException("package");

        Package lpkPackage = package as Package;
        if (lpkPackage == null)
          throw new ArgumentException("Parameter has unexpected type", "package");

        if((!this.PackageStrategyManager.IsDeviceDescription(moduleFile)) || moduleFile == null)
          return new Result<Boolean>(false,Resources.DeviceDescriptionNotValid);

        LDP ldpModule = new LDP();
        // The try/finally closes the LDP on every exit, including the early invalid results and
        // any exception while reading.
        try
        {
          ldpModule.Open(moduleFile.FullName, FileAccess.Read);
          System.Collections.Generic.IList<String> mainDocs = ldpModule.GetMainDocumentNames();
          // A package without main documents cannot supply an identity, so it is reported as an
          // invalid device description.
          if(mainDocs.Count == 0)
            return new Result<Boolean>(false,Resources.DeviceDescriptionNotValid);
          
          // Only the first main document is read, loaded together with the string tables of its
          // cultures so localized product names are available below.
          DorsaVo.LXD lxdDevice = ldpModule.GetLXD(mainDocs[0],ldpModule.GetCulturesOfStringTables(mainDocs[0]));

          
          // The identity comes from the device or the device module; a document that is neither
          // yields the invalid-description result before the manifest is touched.
          LXDIdentity lxdIdentity;

          // get device or device module identity
          if(lxdDevice.IsDeviceDocument)
            lxdIdentity = lxdDevice.Device.Identity;
          else if(lxdDevice.IsDeviceModuleDocument)
            lxdIdentity = lxdDevice.DeviceModule.Identity;
          else
            return new Result<Boolean>(false,Resources.DeviceDescriptionNotValid);

          LanrovelPackage.Manifest.PackageManifest lpkManifest = lpkPackage.Lpk.PackageManifest;

          // Device documents get their content type from the encoded software type, while device
          // modules always get the fixed module content; both use the same install strategy.
          if(lxdDevice.IsDeviceDocument)
          {
            lpkManifest.Content = GetContentForDeviceDescription(lxdIdentity);
            lpkManifest.InstallStrategyName = "DeviceDescriptionStrategy";
          }
          else if(lxdDevice.IsDeviceModuleDocument)
          {
            lpkManifest.Content = "DeviceModuleDescription";
            lpkManifest.InstallStrategyName = "DeviceDescriptionStrategy";
          }

          // default text for package name
          lpkManifest.PackageName.Text = String.Format(CultureInfo.InvariantCulture,
                                                       "{0} V{1}",
                                                       lxdIdentity.ProductName,
                                                       lxdIdentity.ProductRevision);
      
          // produce localized texts for package name
          foreach(System.Globalization.CultureInfo culture in lxdDevice.AvailableLocalizations)
          {
            // Each available localization gets "name V revision" with the localized product name,
            // for example "Drive X V2.1", on top of the invariant default text set just before.
            String packageName = String.Format(CultureInfo.InvariantCulture,
                                               "{0} V{1}",
                                               lxdIdentity.ProductNameElement.GetLocalizedCDATA(culture), 
                                               lxdIdentity.ProductRevision);

            lpkManifest.PackageName.SetLocalizedText(culture, packageName);
          }

          // set package display nodes
          if("---" != lxdIdentity.ProductInfoText)
            lpkManifest.SetDisplayNodes(new String[] {lxdIdentity.ProductFamily,lxdIdentity.ProductInfoText});
          else
            lpkManifest.SetDisplayNodes(new String[] { lxdIdentity.ProductFamily });

          
          // add the lxd/lxt module
          lpkPackage.Lpk.AddModule(moduleFile, moduleFile.Name,ldpModule.Version);

        }
        finally
        {
          ldpModule.Close();
        }
        // Success is only reached when none of the validity checks returned early.
        return new Result<Boolean>(true);
      }

      /// <summary>
      /// Example: EncodedType "1900#A#150" splits into three parts, 150 parses and is at least 100,
      /// giving "UserDeviceDescription". "1900#A#42", a null identity or identification, a
      /// different prefix, or a part count other than three all give "DeviceDescription".
      /// </summary>
      private static String GetContentForDeviceDescription(DorsaVo.LXDIdentity lxdIdentity)
      {
        String softwareType = lxdIdentity?.LanrovelSoftwareIdentification?.EncodedType;

        if(softwareType == null || !softwareType.StartsWith(@"1900"))
          return "DeviceDescription";

        // split the encoded type
        String[] splitedType = softwareType.Split(new []{'#'});

        if(splitedType.Length != 3)
          return "DeviceDescription";

        Int32 lanrovel9400VariantNumber;
        // A non-numeric third part falls back to the plain device description instead of throwing.
        if(!Int32.TryParse(splitedType[2], out lanrovel9400VariantNumber))
          return "DeviceDescription";
        
        return 100 <= lanrovel9400VariantNumber ? "UserDeviceDescription" : "DeviceDescription";
      }
  

      /// <summary>
      /// A null file returns null rather than throwing. The module is looked up by file, and a new
      /// PackageModule wrapper is returned only when something was added.
      /// </summary>
      [Localizable(false)]
      public IPackageModule UpdatePackage(IPackage package, FileInfo moduleFile)
      {
        if (package == null)
          throw new ArgumentNullException("package");
  
        if (moduleFile == null)
          return null;

        Package lpkPackage = package as Package;
        if (lpkPackage == null)
          throw new ArgumentException("Parameter has unexpected type", "package");

        // Look for a matching LPK module
        LanrovelPackage.Manifest.PackageModule lpkModule = lpkPackage.Lpk.GetModule(moduleFile);
        
        LDP ldpModule = new LDP();
        IPackageModule packageModule = null;
        
        try
        {
          ldpModule.Open(moduleFile.FullName, FileAccess.Read);

          // An existing module with an equal or higher version is left alone and the method
          // returns null, so callers can tell that no update happened.
          if (lpkModule != null)
          {
            // Compare versions and perform an update if LDP module is newer
            if (ldpModule.Version > lpkModule.Version)
              packageModule = new PackageModule(lpkPackage.Lpk.AddModule(moduleFile, moduleFile.Name,
                                                                         ldpModule.Version));
          }
          else
            packageModule = new PackageModule(lpkPackage.Lpk.AddModule(moduleFile, moduleFile.Name,ldpModule.Version));

        }
        finally
        {
          // Closed in finally so the file is released even if AddModule or the version read
          // throws.
          ldpModule.Close();
        }

        return packageModule;
      }
  
      #endregion
    }
}
