/*
 * Turns a motor description container file into package contents. It first checks that the file is
 * a readable container whose first preview entry is a motor document. It then reads the first main
 * document and fills the package manifest from the motor identity and motor data. The manifest's
 * content type, install strategy name, invariant and per-culture names, display nodes and
 * properties all depend on whether the motor is a user motor. Finally the package's modules are
 * cleared and the file is added as a module with the container's version, through a package
 * manager that is injected or resolved on first use.
 */
using System;
using Lanrovel.Model.Packages;
using System.IO;
using Lanrovel.Implementations.Packages.Model;
using DorsaVo;
using LanrovelDocumentPackage;
using Lanrovel.Engineering;
using System.Globalization;
using Lanrovel.Services.Packages;
using Unity;

// ReSharper disable once CheckNamespace
namespace Lanrovel.PackageStrategy.ImportStrategyLibrary
{
    public class MotorDescriptionImportStrategy : DefaultImportStrategy
    {
        /// <summary>
        /// Backing field for PackageManager; it stays null until the container sets the property or
        /// the getter asks SystemManager to inject services.
        /// </summary>
        private IPackageManager packageManager;

        [Dependency]
        public IPackageManager PackageManager
        {
            get
            {
                // When nothing has set the field yet, services are injected into this instance
                // before the field is read; whatever the field holds afterwards is returned, which
                // may still be null.
                if (packageManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return packageManager;
            }
            set { packageManager = value; }
        }

        public override bool IsSupported(FileInfo import)
        {
            return IsMotorDescription(import);
        }

        public override string DisplayName
        {
            get { return PackageStrategy.ImportStrategyLibrary.Properties.Resources.MotorDescriptionImportText; }
        }

        public override string ImportFileSelectText
        {
            get { return PackageStrategy.ImportStrategyLibrary.Properties.Resources.MotorDescriptionSelectText; }
        }

        /// <summary>
        /// Returns Failed for a null or non-motor file. It returns UpToDate when a module with this
        /// file's name already has a version at least the container's and forceImport is false.
        /// Otherwise it returns FileCreated with a file name built from the input name, e.g.
        /// M123.ldp gives M123.lpk.
        /// </summary>
        public override IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport)
        {
            if (package == null)
                throw new ArgumentNullException("package");

            if (importInfo == null || !IsMotorDescription(importInfo))
                return new ImportResultObject(importInfo, package, ImportResult.Failed,
                                              PackageStrategy.ImportStrategyLibrary.Properties.Resources.
                                                  MotorDescriptionNotValid);

            LDP ldp = new LDP();
            try
            {
                // The file is opened again here after IsMotorDescription opened and closed it for
                // the check; the finally block closes it on every path, including early returns
                // and exceptions.
                ldp.Open(importInfo.FullName, FileAccess.Read);

                IPackageModule module = package.GetModule(importInfo.Name);
                // For example, an existing module at 1.2 and a container at 1.2 give UpToDate,
                // while a container at 1.3 is imported again.
                if (module != null && module.Version >= ldp.Version && !forceImport)
                {
                    return new ImportResultObject(importInfo, package, ImportResult.UpToDate);
                }

                var mainDocumentNames = ldp.GetMainDocumentNames();
                if (mainDocumentNames.Count == 0)
                {
                    return new ImportResultObject(importInfo, package, ImportResult.Failed, 
                        PackageStrategy.ImportStrategyLibrary.Properties.Resources.MotorDescriptionNotValid);
                }

                // Only the first main document is read, together with the cultures its string
                // tables offer.
                var availableCultures = ldp.GetCulturesOfStringTables(mainDocumentNames[0]);

                LXD lxd = ldp.GetLXD(mainDocumentNames[0], availableCultures);

                // Both the motor document flag and a motor identity are required, because
                // everything below dereferences MotorIdentity.
                if (!lxd.IsMotorDocument || lxd.Motor.MotorIdentity == null)
                {
                    return new ImportResultObject(importInfo, package, ImportResult.Failed,
                      PackageStrategy.ImportStrategyLibrary.Properties.Resources.MotorDescriptionNotValid);
                }

                // User motors get their own content type and keep MotorDescription as the content
                // shown in views; other motors set only Content.
                if (lxd.Motor.MotorIdentity.UserMotor)
                {
                    package.Manifest.Content = "UserMotorDescription";
                    package.Manifest.ContentForView = "MotorDescription";
                }
                else
                {
                    package.Manifest.Content = "MotorDescription";
                }

                // The UserPackageId property selects the special install strategy only for a user
                // motor with a non-empty value. It is later copied into the manifest for any user
                // motor where it exists, even with an empty value.
                LXDProperty userPackageIdProperty = lxd.Motor.GetProperty("UserPackageId");
                if (lxd.Motor.MotorIdentity.UserMotor && 
                    userPackageIdProperty != null && 
                    !string.IsNullOrEmpty(userPackageIdProperty.Value))
                {
                    package.Manifest.InstallStrategyName = "MotorWithUserPackageIdInstallStrategy";
                }
                else
                {
                    package.Manifest.InstallStrategyName = "MotorDescriptionInstallStrategy";
                }

                // dataItem stays null and dataItemValue stays 0 when the partition or the PN item
                // is missing; whether dataItem is null then decides which name format is used.
                LXDMotorDataItem dataItem = null;
                double dataItemValue = 0;
                LXDMDSPartition dataPartition = lxd.Motor.MotorDataSet.GetPartition("Allgemeine Daten");
                if (dataPartition != null)
                {
                    dataItem = dataPartition.GetItem("PN");
                    if (dataItem != null)
                    {
                        // Parsed with the document's numeric format provider, not the current
                        // culture; a non-numeric value throws out of Import, with the container
                        // still closed by the finally block.
                        dataItemValue = double.Parse(dataItem.Value, NumberStyles.Float, LXD.NUMERICFORMATPROVIDER);
                    }
                }

                // Names are formatted with the invariant culture. For example, ProductName X,
                // value 0.55, unit kW and C86 54540 give X [0.55kW C86=54540] for a non-user motor
                // and X [0.55kW] for a user motor.
                if (dataItem != null)
                {
                    // A missing unit is set to kW on the item itself, so the localized names below
                    // use the same unit.
                    if (dataItem.Unit == null)
                        dataItem.Unit = "kW";

                    // Example:   Lanrovel / Drehstrommotor [ 0,550kW C86=54540 ]
                    if (lxd.Motor.MotorIdentity.UserMotor)
                    {
                        package.Manifest.Name = string.Format(
                                                     CultureInfo.InvariantCulture, "{0} [{1}{2}]",
                                                     lxd.Motor.MotorIdentity.ProductName, dataItemValue,
                                                     dataItem.Unit);

                    }
                    else
                    {
                        package.Manifest.Name = string.Format(
                                                      CultureInfo.InvariantCulture, "{0} [{1}{2} C86={3}]",
                                                      lxd.Motor.MotorIdentity.ProductName,
                                                      dataItemValue, dataItem.Unit,
                                                      lxd.Motor.MotorIdentity.LanrovelMotorIdC86);
                    }
                }
                else
                {
                    // Example:   Lanrovel / Drehstrommotor [ C86=54540 ]

                    if (lxd.Motor.MotorIdentity.UserMotor)
                    {
                        package.Manifest.Name = string.Format(
                            CultureInfo.InvariantCulture, "{0}",
                            lxd.Motor.MotorIdentity.ProductName);
                    }
                    else
                    {
                        package.Manifest.Name = string.Format(
                            CultureInfo.InvariantCulture, "{0} [C86={1}]",
                            lxd.Motor.MotorIdentity.ProductName,
                            lxd.Motor.MotorIdentity.LanrovelMotorIdC86);                        
                    }

                }

                // add some localized names...
                foreach (CultureInfo culture in lxd.AvailableLocalizations)
                {
                    // Each culture the document reports gets a name built from the localized
                    // product name, in the same four shapes as above. The power is formatted with
                    // that culture, so 0.55 becomes 0,55kW under a German culture.
                    string localizedPackageName;
                    if (dataItem != null)
                    {
                        if (dataItem.Unit == null)
                            dataItem.Unit = "kW";

                        if (lxd.Motor.MotorIdentity.UserMotor)
                        {
                            localizedPackageName =
                                string.Format(
                                    culture, "{0} [{1}{2}]",
                                    lxd.Motor.MotorIdentity.ProductNameElement.GetLocalizedCDATA(culture),
                                    dataItemValue, dataItem.Unit);

                        }
                        else
                        {
                            localizedPackageName =
                                string.Format(
                                    culture, "{0} [{1}{2} C86={3}]",
                                    lxd.Motor.MotorIdentity.ProductNameElement.GetLocalizedCDATA(culture),
                                    dataItemValue, dataItem.Unit,
                                    lxd.Motor.MotorIdentity.LanrovelMotorIdC86);
                        }
                    }
                    else
                    {
                        if (lxd.Motor.MotorIdentity.UserMotor)
                        {
                            localizedPackageName = string.Format(
                                culture, "{0}",
                                lxd.Motor.MotorIdentity.ProductNameElement.GetLocalizedCDATA(culture));
                        }
                        else
                        {
                            localizedPackageName = string.Format(
                                culture, "{0} [C86={1}]",
                                lxd.Motor.MotorIdentity.ProductNameElement.GetLocalizedCDATA(culture),
                                lxd.Motor.MotorIdentity.LanrovelMotorIdC86);
                        }
                    }

                    package.Manifest.SetCulturedName(culture, localizedPackageName);
                }

                // User motors are listed under vendor and product family and carry an InstallGuid
                // property set to true; other motors are listed under the product family only.
                if (lxd.Motor.MotorIdentity.UserMotor)
                {
                    package.Manifest.SetDisplayNodes(new[] { lxd.Motor.MotorIdentity.VendorName, lxd.Motor.MotorIdentity.ProductFamily }, CultureInfo.InvariantCulture);
                    package.Manifest.Properties.AddProperty("InstallGuid", "true");

                    // Only an explicit true adds the InComplete property.
                    if (lxd.Motor.InComplete == true)
                    {
                        // no motor parameter, only type plate and product name
                        package.Manifest.Properties.AddProperty("InComplete", "true");
                    }

                    if (userPackageIdProperty != null)
                    {
                        package.Manifest.Properties.AddProperty("UserPackageId", userPackageIdProperty.Value);
                    }
                }
                else
                {
                    package.Manifest.SetDisplayNodes(new[] { lxd.Motor.MotorIdentity.ProductFamily }, CultureInfo.InvariantCulture);
                    
                    // For example, a manifest at 1.5 is raised to 2.0, while 2.0 or 2.1 is left as
                    // it is.
                    if (package.Manifest.Version < new Version(2,0))
                    {
                        package.Manifest.Version = new Version(2,0); // Motordescriptions are at least V2
                    }
                }

                package.ClearModules();

                // ClearModules runs first, so no earlier modules remain and this file is added
                // with the container version read above.
                PackageManager.AddModule(package, importInfo, ldp.Version);
            }
            finally
            {
                ldp.Close();
            }

            string importFile = Path.GetFileNameWithoutExtension(importInfo.Name) + ".lpk";

            return new ImportResultObject(importInfo, package, ImportResult.FileCreated, importFile);
        }

        /// <summary>
        /// Returns false for a missing file, an extension other than .ldp (in any case), a
        /// container without main documents, or an empty or null preview list. Otherwise it returns
        /// the motor flag of the first preview entry, and any exception while reading also gives
        /// false. A null argument throws instead, and IsSupported passes that through.
        /// </summary>
        private static bool IsMotorDescription(FileInfo import)
        {
            if (import == null)
                throw new ArgumentNullException("import");

            if (!import.Exists)
                return false;

            if (String.Compare(import.Extension, ".ldp", StringComparison.OrdinalIgnoreCase) != 0)
                return false;

            LDP ldp = new LDP();

            try
            {
                ldp.Open(import.FullName, FileAccess.Read);

                if (ldp.GetMainDocumentNames().Count == 0)
                    return false;

                var previewList = ldp.GetPreviewList();
                if (previewList == null || previewList.Count == 0)
                {
                    return false;
                }

                return previewList[0].IsMotorDocument;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                ldp.Close();
            }
        }
    }
}
