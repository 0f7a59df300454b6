/*
 * Imports an encoder description (.ldp) into a package as a single module. IsEncoderDescription
 * decides support by opening the file and checking that its first main document is an encoder
 * document. Import reopens the file and skips the work when the package already holds a module of
 * the same name at the same or a newer version, unless the import is forced. Otherwise it sets the
 * manifest content, strategy and names, then replaces all modules with this one file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.Model.Packages;
using Lanrovel.PackageStrategy.ImportStrategyLibrary.Properties;
using Lanrovel.Services.Packages;
using LanrovelDocumentPackage;
using DorsaVo;
using Unity;

namespace Lanrovel.PackageStrategy.ImportStrategyLibrary
{
    /// <summary>
    /// Package strategy rereading Encoder Descriptions packages.
    /// </summary>
    public class EncoderDescriptionImportStrategy : DefaultImportStrategy
    {
        private IPackageManager packageManager;

        /// <summary>
        /// Gets or sets the package manager used to add the package modules.
        /// </summary>
        [Dependency]
        public IPackageManager PackageManager
        {
            get
            {
                // Lazy injection as in the other strategies: an unset field triggers
                // SystemManager.InjectServices on this instance before the value is returned.
                if (packageManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return packageManager;
            }
            set
            {
                packageManager = value;
            }
        }

        /// <inheritdoc/>
        public override bool IsSupported(FileInfo import)
        {
            // Opens and parses the file, so each support check costs a full document read; a null
            // file throws rather than returning false.
            return IsEncoderDescription(import);
        }

        /// <inheritdoc />
        public override string DisplayName => Resources.EncoderDescriptionImportText;

        /// <inheritdoc />
        public override string ImportFileSelectText => Resources.EncoderDescriptionSelectText;

        /// <inheritdoc/>
        public override IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport)
        {
            if (package == null)
            {
                throw new ArgumentNullException(nameof(package));
            }

            FileInfo deviceDescriptionFile = importInfo;

            // The encoder check runs first, so the file is opened once here and again below.
            if (!IsEncoderDescription(importInfo) || deviceDescriptionFile == null)
            {
                return new ImportResultObject(importInfo, package, ImportResult.Error, Resources.EncoderDescriptionNotValid);
            }

            LDP ldp = new LDP();
            try
            {
                // Opened inside the try so every return path, including the early ones, closes it
                // in the finally.
                ldp.Open(deviceDescriptionFile.FullName, FileAccess.Read);

                IPackageModule module = package.GetModule(deviceDescriptionFile.Name);

                // Example: module "Enc.ldp" held at 2.0 and file version 2.0 gives Nothing; file
                // version 2.1, or forceImport, continues the import.
                if (module != null && module.Version >= ldp.Version && !forceImport)
                {
                    // no need for reimport
                    return new ImportResultObject(importInfo, package, ImportResult.Nothing);
                }

                IList<string> mainDocumentNames = ldp.GetMainDocumentNames();
                if (mainDocumentNames.Count == 0)
                {
                    return new ImportResultObject(importInfo, package, ImportResult.Error, Resources.EncoderDescriptionNotValid);
                }

                // Cultures are loaded with the document so the localized package names below can
                // be read.
                IList<CultureInfo> cultures = ldp.GetCulturesOfStringTables(mainDocumentNames[0]);
                LXD lxd = ldp.GetLXD(mainDocumentNames[0], cultures);

                // This check repeats the one in IsEncoderDescription, here on the document loaded
                // with its cultures.
                if (lxd.IsEncoderDocument)
                {
                    package.Manifest.Content = "EncoderDescription";
                    package.Manifest.InstallStrategyName = "EncoderDescriptionInstallStrategy";
                }
                else
                {
                    return new ImportResultObject(importInfo, package, ImportResult.Error, Resources.EncoderDescriptionNotValid);
                }

                package.Manifest.Name = lxd.Encoder.EncoderId;
                // The encoder id is the fallback name; a "Package name" text item replaces it and
                // supplies one name per available localization.
                LXDNamedLocalizedElement nameElement = lxd.Encoder.GetTextItem("Package name");
                if (nameElement != null)
                {
                    package.Manifest.Name = nameElement.CDATA;

                    // set package culture names
                    foreach (CultureInfo culture in lxd.AvailableLocalizations)
                    {
                        string name = nameElement.GetLocalizedCDATA(culture);

                        package.Manifest.SetCulturedName(culture, name);
                    }
                }

                package.Manifest.SetDisplayNodes(new[] { "Encoder" }, CultureInfo.InvariantCulture);

                package.ClearModules();
                PackageManager.AddModule(package, deviceDescriptionFile, ldp.Version);
            }
            finally
            {
                ldp.Close();
            }

            // The result id is the base name plus ".lpk": "Enc.ldp" gives "Enc.lpk".
            string deviceId = Path.GetFileNameWithoutExtension(deviceDescriptionFile.Name) + ".lpk";

            return new ImportResultObject(importInfo, package, ImportResult.Success, deviceId, null);
        }

        /// <summary>
        /// A file counts as an encoder description only if it exists, has the .ldp extension in any
        /// letter case, has at least one main document, and the first one is an encoder document.
        /// </summary>
        private static bool IsEncoderDescription(FileInfo import)
        {
            if (import == null)
            {
                throw new ArgumentNullException(nameof(import));
            }

            if (!import.Exists)
            {
                return false;
            }

            if (string.Compare(import.Extension, ".ldp", StringComparison.OrdinalIgnoreCase) != 0)
            {
                return false;
            }

            LDP ldp = new LDP();

            // check main document content
            try
            {
                ldp.Open(import.FullName, FileAccess.Read);

                IList<string> mainDocumentNames = ldp.GetMainDocumentNames();
                if (mainDocumentNames.Count == 0)
                {
                    return false;
                }

                // Loaded without cultures, since only the document kind is needed here.
                LXD lxd = ldp.GetLXD(mainDocumentNames[0]);

                return lxd.IsEncoderDocument;
            }
            catch (Exception)
            {
                // Any failure while opening or parsing counts as "not an encoder description"
                // rather than an error.
                return false;
            }
            finally
            {
                ldp.Close();
            }
        }
    }
}
