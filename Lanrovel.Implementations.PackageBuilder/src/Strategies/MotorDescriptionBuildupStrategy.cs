/*
 * Turns a motor description file into package content. After the strategy manager accepts the
 * file, BuildupPackage opens it as an LDP and requires a motor document with an identity. From the
 * first main document it sets content types, install strategy, package names built from product
 * name, rated power and the C86 id, display nodes and properties. It then adds the file as a
 * module. User motors and standard motors differ in names, nodes, properties and versioning.
 * UpdatePackage adds or replaces the module only when it is new or has a higher version. The
 * strategy manager is injected or resolved lazily through SystemManager.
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


using Unity;

namespace Lanrovel.Implementations.PackageBuilder.Strategies
{
  internal class MotorDescriptionBuildupStrategy : IBuildupPackageStrategy
  {

    /// <summary>
    /// Filled by the Dependency setter or, on first read, by SystemManager injection in the getter.
    /// </summary>
    private IPackageStrategyManager packageStrategyManager;

    [Dependency]
    public IPackageStrategyManager PackageStrategyManager
    {
      get
      {
        // Injection is attempted only while the field is still null; the field's value after that
        // call is returned as is.
        if(this.packageStrategyManager == null)
          SystemManager.InjectServices(this);

        return this.packageStrategyManager;
      }
      set { this.packageStrategyManager = value; }
    }
    
    #region IBuildupPackageStrategy Members

    public Boolean IsSupported(FileInfo moduleFile)
    {
      return this.PackageStrategyManager.IsMotorDescription(moduleFile);
    }

    [Localizable(false)]
    public IResult<Boolean> BuildupPackage(IPackage package, FileInfo moduleFile)
    {
      if(package == null)
        throw new ArgumentNullException("package");

      Package lpkPackage = package as Package;
      if(lpkPackage == null)
        throw new ArgumentException("Parameter has unexpected type", "package");

      // Reuses the device-description error text for every invalid motor input.
      if((!this.PackageStrategyManager.IsMotorDescription(moduleFile)) || moduleFile == null)
        return new Result<Boolean>(false,Resources.DeviceDescriptionNotValid);

      LDP ldpModule = new LDP();
      // The try/finally closes the LDP on every exit, including early invalid results and parse
      // failures below.
      try
      {
        ldpModule.Open(moduleFile.FullName, FileAccess.Read);
        System.Collections.Generic.IList<String> mainDocs = ldpModule.GetMainDocumentNames();
        if(mainDocs.Count == 0)
          return new Result<Boolean>(false,Resources.DeviceDescriptionNotValid);

        // Only the first main document is read, with the string tables of its cultures so
        // localized product names can be produced.
        var lxdMotor = ldpModule.GetLXD(mainDocs[0], ldpModule.GetCulturesOfStringTables(mainDocs[0]));
        
        // Both checks are needed because every later step reads from MotorIdentity.
        if((!(lxdMotor.IsMotorDocument)) || lxdMotor.Motor.MotorIdentity == null)
          return new Result<Boolean>(false,Resources.DeviceDescriptionNotValid);

        LanrovelPackage.Manifest.PackageManifest lpkManifest = lpkPackage.Lpk.PackageManifest;

        // set content and install strategy
        if(lxdMotor.Motor.MotorIdentity.UserMotor)
        {
          // User motors get their own content type but are viewed as plain motor descriptions;
          // standard motors leave ContentForView unchanged.
          lpkManifest.Content = @"UserMotorDescription";
          lpkManifest.ContentForView = @"MotorDescription";
        }
        else
          lpkManifest.Content = @"MotorDescription";

        // Read for both motor kinds, but only used for user motors, in the install strategy choice
        // and the UserPackageId property.
        DorsaVo.LXDProperty userPackageIdProperty = lxdMotor.Motor.GetProperty(@"UserPackageId");

        // The user package id strategy needs a user motor whose UserPackageId property exists and
        // is non-empty; all other motors use the ordinary motor install strategy.
        if(lxdMotor.Motor.MotorIdentity.UserMotor  && userPackageIdProperty != null && (!String.IsNullOrEmpty(userPackageIdProperty.Value)))
          lpkManifest.InstallStrategyName = @"MotorWithUserPackageIdInstallStrategy";
        else
          lpkManifest.InstallStrategyName = "MotorDescriptionInstallStrategy";
        
        // default values for package name
        Double powerAmount = 0.0d;
        // Power stays null, and the amount zero, unless the "Allgemeine Daten" partition contains
        // a "PN" item.
        DorsaVo.LXDMotorDataItem power = null;
        
        DorsaVo.LXDMDSPartition generalMotorDatas = lxdMotor.Motor.MotorDataSet.GetPartition(@"Allgemeine Daten");
        if(generalMotorDatas != null)
        {
          power = generalMotorDatas.GetItem(@"PN");
          // Parsed with the LXD numeric format provider; a value that does not parse throws out of
          // BuildupPackage after the LDP is closed.
          if(power != null)
            powerAmount = Double.Parse(power.Value,NumberStyles.Float,DorsaVo.LXD.NUMERICFORMATPROVIDER);
        }
        
        if(power != null)
        {
          // A missing unit is set to kW on the loaded data item itself, so the localized names
          // below see the same unit.
          if(power.Unit == null)
            power.Unit = "kW";

          // Example with name "M1", PN "1.5", unit defaulted to kW and C86 id "123": a user motor
          // gives "M1 [1.5kW]", a standard motor "M1 [1.5kW C86=123]"; without PN they give "M1"
          // and "M1 [C86=123]".
          if(lxdMotor.Motor.MotorIdentity.UserMotor)
            lpkManifest.PackageName.Text = String.Format(CultureInfo.InvariantCulture,
                                                               "{0} [{1}{2}]",
                                                               lxdMotor.Motor.MotorIdentity.ProductName,
                                                               powerAmount, power.Unit);
          else
            lpkManifest.PackageName.Text = String.Format(CultureInfo.InvariantCulture,
                                                               "{0} [{1}{2} C86={3}]",
                                                               lxdMotor.Motor.MotorIdentity.ProductName,
                                                               powerAmount, power.Unit,
                                                               lxdMotor.Motor.MotorIdentity.LanrovelMotorIdC86);
        }
        else
        {
          if(lxdMotor.Motor.MotorIdentity.UserMotor)
            lpkManifest.PackageName.Text = String.Format(CultureInfo.InvariantCulture,
                                                               "{0}",
                                                               lxdMotor.Motor.MotorIdentity.ProductName);
          else
            lpkManifest.PackageName.Text = String.Format(CultureInfo.InvariantCulture,
                                                               "{0} [C86={1}]",
                                                               lxdMotor.Motor.MotorIdentity.ProductName,
                                                               lxdMotor.Motor.MotorIdentity.LanrovelMotorIdC86);
        }
        
        // produce localized texts for package name
        foreach(System.Globalization.CultureInfo culture in lxdMotor.AvailableLocalizations)
        {
          // The document's own culture is skipped so it keeps the default text. Other cultures
          // format with their own rules, so under de-DE the amount 1.5 becomes "1,5".
          if(!culture.Equals(lxdMotor.Culture))
          {
            String packageName;
            if(power != null)
            {
              if(power.Unit == null)
                power.Unit = "kW";

              if(lxdMotor.Motor.MotorIdentity.UserMotor)
                packageName = String.Format(culture,
                                                  "{0} [{1}{2}]",
                                                  lxdMotor.Motor.MotorIdentity.ProductNameElement.GetLocalizedCDATA(culture),
                                                  powerAmount, power.Unit);
              else
                packageName = String.Format(culture,
                                                  "{0} [{1}{2} C86={3}]",
                                                  lxdMotor.Motor.MotorIdentity.ProductNameElement.GetLocalizedCDATA(culture),
                                                  powerAmount, power.Unit,
                                                  lxdMotor.Motor.MotorIdentity.LanrovelMotorIdC86);
            }
            else
            {
              if(lxdMotor.Motor.MotorIdentity.UserMotor)
                packageName = String.Format(culture,
                                                  "{0}",
                                                  lxdMotor.Motor.MotorIdentity.ProductNameElement.GetLocalizedCDATA(culture));
              else
                packageName = String.Format(culture,
                                                  "{0} [C86={1}]",
                                                  lxdMotor.Motor.MotorIdentity.ProductNameElement.GetLocalizedCDATA(culture),
                                                  lxdMotor.Motor.MotorIdentity.LanrovelMotorIdC86);

            }
            // Only cultures other than the document culture get an explicit localized name.
            lpkManifest.PackageName.SetLocalizedText(culture, packageName);
          }
        }
  
        // Set package display nodes
        if(lxdMotor.Motor.MotorIdentity.UserMotor)
        {
          // User motors are placed under vendor and family and get the InstallGuid property.
          lpkManifest.SetDisplayNodes(new String[] {lxdMotor.Motor.MotorIdentity.VendorName, lxdMotor.Motor.MotorIdentity.ProductFamily},CultureInfo.InvariantCulture);
          lpkManifest.Properties.Add("InstallGuid","true");

          // Incomplete user motors also get the InComplete property.
          if(lxdMotor.Motor.InComplete) //Add also lpk property incomplete if motor isn't complete.
            lpkManifest.Properties.Add("InComplete","true");

          // Added whenever the property exists, even with an empty value, though the install
          // strategy choice above ignores empty ids.
          if(userPackageIdProperty != null)
            lpkManifest.Properties.Add("UserPackageId",userPackageIdProperty.Value);
        }
        else
        {
          // Standard motors are placed under their family only, and their manifest version is
          // raised to at least 2.0: null or 1.5 becomes 2.0, while 2.3 stays.
          lpkManifest.SetDisplayNodes(new String[] { lxdMotor.Motor.MotorIdentity.ProductFamily},CultureInfo.InvariantCulture);
          if(lpkManifest.Version == null || lpkManifest.Version < new Version(2,0))
            // We must ensure that we have a semantic version "2.0" for library/lanrovel motors
            lpkManifest.Version = new Version(2,0);
        }
        // Add the ldm module
        lpkPackage.Lpk.AddModule(moduleFile, moduleFile.Name,ldpModule.Version);
        
      }
      finally
      {
        ldpModule.Close();
      }
      // Reached only when the motor passed all validity checks and the module was added.
      return new Result<Boolean>(true);
    }

    /// <summary>
    /// A null file returns null, and a non-Package argument throws. A new wrapper is returned only
    /// when the module was missing or the file's version is higher.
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

        // An existing module of equal or higher version is kept and null is returned, which tells
        // the caller nothing changed.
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
        // Closed in finally so the file is released even when adding the module fails.
        ldpModule.Close();
      }
      return packageModule;
    }
    #endregion
  }
}
