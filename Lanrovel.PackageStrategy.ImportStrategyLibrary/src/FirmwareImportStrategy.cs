/*
 * Imports a firmware file (.lfw) into a package, using an XML description with the same base name
 * beside it. Import reads that description, skips the import when the package already holds the
 * file at the same or a newer document version (unless forced), then sets the manifest from the
 * description and replaces the modules. Every other .lfw file in the same folder that has a
 * readable description is then added as a secondary set of modules. Each set is the .lfw, its .xml
 * and any .bin or .tar.gz of the same base name, all registered with the description's document
 * version.
 */
using System;
using System.Globalization;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.Model.Packages;
using Lanrovel.PackageStrategy.ImportStrategyLibrary.Properties;
using Lanrovel.Services.Packages;

namespace Lanrovel.PackageStrategy.ImportStrategyLibrary
{
    /// <summary>
    ///  Package strategy rereading Firmware packages.
    /// </summary>
    public class FirmwareImportStrategy : DefaultImportStrategy
    {
        /// <summary>
        /// Set by OpenFirmwareDescription when it returns null and read by Import to build the
        /// error result, so the two must run in that order on the same instance.
        /// </summary>
        private string ErrorMessage
        {
            get;
            set;
        }

        /// <inheritdoc/>
        public override bool IsSupported(FileInfo import)
        {
            if (import == null)
            {
                throw new ArgumentNullException(nameof(import));
            }
            if (import == null || !import.Exists)
            {
                return false;
            }
            // The extension match ignores letter case, so "Drive.LFW" is accepted.
            return string.Compare(Path.GetExtension(import.Name), ".lfw", StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <inheritdoc />
        public override string DisplayName => Resources.FirmwareImportText;

        /// <inheritdoc />
        public override string ImportFileSelectText => Resources.FirmwareSelectText;

        /// <inheritdoc/>
        public override IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport)
        {
            if (package == null)
            {
                throw new ArgumentNullException(nameof(package));
            }

            if (importInfo == null)
            {
                throw new ArgumentNullException(nameof(importInfo));
            }

            if (importInfo == null || !importInfo.Exists)
            {
                throw new ArgumentException("Description file does not exists.");
            }

            // A missing or empty description stops the import here with the message that
            // OpenFirmwareDescription left in ErrorMessage.
            FirmwareDescription firmwareDescription = OpenFirmwareDescription(importInfo);
            if (firmwareDescription == null)
            {
                return new ImportResultObject(importInfo, package, ImportResult.Error, ErrorMessage);
            }

            // early exit
            IPackageModule module = package.GetModule(importInfo.Name);
            // The comparison uses the description's document version, the same version every
            // module is registered with below.
            if (module != null && module.Version >= firmwareDescription.DocumentVersion && !forceImport)
            {
                // no need for reimport
                return new ImportResultObject(importInfo, package, ImportResult.Nothing);
            }

            // The first file is the default: it sets the manifest and clears the old modules
            // before its own files are added.
            if (!ReadFirmwareFile(firmwareDescription, importInfo, package, true))
            {
                return new ImportResultObject(importInfo, package, ImportResult.Error, ErrorMessage);
            }

            // Try to find also other firmware
            if (importInfo.Directory != null)
            {
                // Every other .lfw in the folder is added as well; the manifest then reflects only
                // the imported file.
                foreach (FileInfo file in importInfo.Directory.GetFiles("*.lfw"))
                {
                    // The name check skips the file already imported as the default.
                    if (file.Name == importInfo.Name)
                    {
                        continue;
                    }

                    // try to load as secondary
                    firmwareDescription = OpenFirmwareDescription(file);
                    if (firmwareDescription != null)
                    {
                        // Secondary files only add modules; a secondary file without a readable
                        // description is skipped, and the result stays Success.
                        ReadFirmwareFile(firmwareDescription, file, package, false);
                    }
                }
            }
            // Unlike the device and encoder strategies, no ".lpk" id is passed to the result.
            return new ImportResultObject(importInfo, package, ImportResult.Success);
        }

        /// <summary>
        /// Looks for "&lt;base&gt;.xml" beside the firmware file; a missing file and a description
        /// without a root element each set a different ErrorMessage and return null.
        /// </summary>
        private FirmwareDescription OpenFirmwareDescription(FileInfo firmwareFile)
        {
            FileInfo descriptionFile = GetFile(firmwareFile, "xml");
            if (!descriptionFile.Exists)
            {
                ErrorMessage = Properties.Resources.FirmwareDescriptionMissing;
                return null;
            }
            FirmwareDescription firmwareDescription = new FirmwareDescription();
            if (!firmwareDescription.Read(descriptionFile))
            {
                ErrorMessage = Properties.Resources.FirmwareReadDescriptionFailed;
                return null;
            }
            return firmwareDescription;
        }

        /// <summary>
        /// With isDefault set, the manifest id (when the description has a non-empty one), content,
        /// strategy name, display name and display nodes are written and all modules cleared before
        /// adding; otherwise only modules are added.
        /// </summary>
        private static bool ReadFirmwareFile(FirmwareDescription firmwareDescription, FileInfo firmwareFile, IPackage package, bool isDefault)
        {
            if (isDefault)
            {
                // id
                if (firmwareDescription.Id != Guid.Empty)
                {
                    package.Manifest.Id = firmwareDescription.Id;
                }

                // names
                package.Manifest.Content = "Firmware";
                package.Manifest.InstallStrategyName = "FirmwareStrategy";

                package.Manifest.Name = string.Format(
                    CultureInfo.InvariantCulture, "{0} V{1}", firmwareDescription.ProductName, firmwareDescription.ProductRevision);

                if (firmwareDescription.ProductInfoText != "---")
                {
                    package.Manifest.SetDisplayNodes(new[] { firmwareDescription.ProductFamily, firmwareDescription.ProductInfoText }, CultureInfo.InvariantCulture);
                }
                else
                {
                    package.Manifest.SetDisplayNodes(new[] { firmwareDescription.ProductFamily }, CultureInfo.InvariantCulture);
                }

                package.ClearModules();
            }

            // Example: "Fw.lfw" with document version 3.0 adds "Fw.lfw" and "Fw.xml" at 3.0, plus
            // "Fw.bin" and "Fw.tar.gz" at 3.0 when they exist.
            IPackageManager man = SystemManager.GetService<IPackageManager>();
            man.AddModule(package, firmwareFile, firmwareDescription.DocumentVersion);
            man.AddModule(package, firmwareDescription.DescriptionFile, firmwareDescription.DocumentVersion);

            FileInfo binFile = GetFile(firmwareFile, "bin");
            if (binFile.Exists)
            {
                man.AddModule(package, binFile, firmwareDescription.DocumentVersion);
            }

            FileInfo tgzFile = GetFile(firmwareFile, "tar.gz");
            if (tgzFile.Exists)
            {
                man.AddModule(package, tgzFile, firmwareDescription.DocumentVersion);
            }

            return true;
        }

        /// <summary>
        /// Builds a file info from firmware file wit the new extension.
        /// </summary>
        /// <param name="firmwareFile">The firmware file whose directory and name are used.</param>
        /// <param name="extension">The new extension.</param>
        /// <returns>The file info with the new extension.</returns>
        private static FileInfo GetFile(FileInfo firmwareFile, string extension)
        {
            // Keeps the folder and the base name and swaps the extension: "Fw.lfw" with "tar.gz"
            // gives "Fw.tar.gz" in the same folder.
            return new FileInfo(string.Format(CultureInfo.InvariantCulture, @"{0}\\{1}.{2}", firmwareFile.DirectoryName, Path.GetFileNameWithoutExtension(firmwareFile.FullName), extension));
        }
    }
}
