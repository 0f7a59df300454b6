/*
 * Imports a motor data exchange (.mdxf) file as a user motor package. Import converts the file to
 * an LXD model and creates a working folder named after its creation time. It looks for an
 * installed user motor package with the same user package id, then writes the LXD and LDP files
 * and merges them into that predecessor's copies. The resulting LDP becomes the package's only
 * module and the manifest is filled from the motor data. With a predecessor, its id and version
 * are reused and the minor version rises when the LDP or manifest changed. An error log next to
 * the source file is kept only when the import fails.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Lanrovel.PackageStrategy.ImportStrategyLibrary.Properties;
using Lanrovel.Services.Licenses;
using Lanrovel.Services.Packages;
using SelleVik.Mdxf;
using LanrovelDocumentPackage;
using DorsaVo;
using Lanrovel.Engineering.OEMManagement;
using System.Xml.Schema;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.Model.Licenses;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages.Strategies;
using Lanrovel.Engineering;

namespace Lanrovel.PackageStrategy.ImportStrategyLibrary
{
    /// <summary>
    /// Implementation to import motor data exchange file(s).
    /// </summary>
    internal class MotorDataExchangeFileImportStrategy : DefaultImportStrategy
    {
        #region -- class MdxfPredecessorData --
        /// <summary>
        /// Result of SearchPredecessorData: the installed predecessor's manifest plus copies of its
        /// LDP and extracted main LXD inside the working folder, whose file names UpdateOrCreateLxd
        /// and UpdateOrCreateLdp reuse.
        /// </summary>
        internal class MdxfPredecessorData
        {
            internal IPackageManifest PackageManifest;
            internal FileInfo LxdFile;
            internal FileInfo LdpFile;
        }
        #endregion

        /// <summary>
        /// Set at the start of each Import and cleared in its finally block, so they live for one
        /// call only; concurrent calls on one instance would share them.
        /// </summary>
        private StreamWriter logFileWriter;
        private string logFilePath;

        #region -- enum LdpUpdateResult --
        /// <summary>
        /// Outcome of producing the LDP: New when there was no predecessor, Modified or Unchanged
        /// after comparing with the predecessor's LDP; it also helps decide between an Added and an
        /// Unchanged import result.
        /// </summary>
        private enum LdpUpdateResult
        {
            New,
            Modified,
            Unchanged,
        }
        #endregion

        /// <summary>
        /// Null throws, while a missing file or any extension other than .mdxf (compared ignoring
        /// case, so .MDXF passes) yields false; the file content is not inspected.
        /// </summary>
        public override bool IsSupported(FileInfo import)
        {
            if (import == null)
                throw new ArgumentNullException("import");
            if (!import.Exists)
                return false;
            if (string.Compare(import.Extension, ".mdxf", StringComparison.OrdinalIgnoreCase) != 0)
                return false;
            return true;
        }

        public override string DisplayName
        {
            get { return Resources.MotorDataExchangeFilesImportText; }
        }

        public override string ImportFileSelectText
        {
            get { return Resources.MotorDescriptionSelectText; }
        }

        public override bool IsPublic
        {
            get { return true; }
        }

        public override string ImportFilePattern
        {
            get
            {
                // No pattern is offered without a Professional license or when OEM settings exist;
                // null matches the base class default.
                if (!ProfessionalLicenseInstalled || OEMSettings.HasOEMSettings)
                    return null;
                return "*.mdxf";
            }
        }

        private static bool ProfessionalLicenseInstalled
        {
            get
            {
                // A missing license manager counts as no license rather than an error.
                var licenseManager = SystemManager.GetService<ILicenseManager>();
                return licenseManager != null && licenseManager.HasLicense(LicenseLevel.Professional);
            }
        }

        public override IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport)
        {
            // Cleared only after every step succeeded; the finally block deletes the log only when
            // this is false, so any thrown exception leaves the log on disk.
            var deleteLogFileInErrorState = true;
            try
            {
                #region -- Checks
                if (importInfo == null)
                    throw new ArgumentNullException("importInfo");
                if (!importInfo.Exists || importInfo.DirectoryName == null)
                    throw new FileNotFoundException("importInfo");
                // Example: importing motor.mdxf writes motor.importerror.txt in the same folder;
                // StreamWriter overwrites an older log of that name.
                logFilePath = Path.Combine(importInfo.DirectoryName, Path.GetFileNameWithoutExtension(importInfo.Name) + ".importerror.txt");
                logFileWriter = new StreamWriter(logFilePath);
                #endregion

                // start processing

                // convert mdxf into object
                var userMotorLxd = Mdxf2MotorLxdConverter.Convert(importInfo, logFileWriter);

                #region -- Create temporary MDXF import directory
                // The folder name comes from the MDXF creation time, so files with the same
                // creation time reuse one folder.
                var tempDirectory = GetTempDirectoryForMdxfImport(userMotorLxd.Creation);
                #endregion

                // Check if predecessor of UserMotor exists in repository
                MdxfPredecessorData predecessorData = SearchPredecessorData(userMotorLxd.UserPackageId, tempDirectory);

                // update or create LXD and LDP file for UserMotor
                Tuple<FileInfo, LdpUpdateResult, Version> ldpResult = ConvertMdxf2Ldp(userMotorLxd, predecessorData, tempDirectory);
                // Item3 is the version read back from the final LDP and becomes the module's
                // version.
                FileInfo ldpFile = ldpResult.Item1;
                LdpUpdateResult ldpUpdateResult = ldpResult.Item2;

                // set ldp in UserMotorComponent adapter
                package.ClearModules();
                // ClearModules above makes the LDP the package's only module.
                var packageManager = SystemManager.GetService<IPackageManager>();
                packageManager.AddModule(package, ldpFile, ldpResult.Item3);

                // set information in table for listing presentation
                // -> if predecessor, then set version to predecessor values
                // set values in manifest
                SetManifestData(package, predecessorData, userMotorLxd.Lxd, ldpUpdateResult);

                // detect if content changed and increment version number in such case
                var incrementVersionNumber = false;
                // Only an existing predecessor can trigger an increment; a first import keeps the
                // version the manifest already had.
                if (predecessorData != null)
                {
                    // SetManifestData may already have raised the version for a Modified LDP; this
                    // again starts from the predecessor's version, so both paths give one minor
                    // step, e.g. 1.2 becomes 1.3, never 1.4. Version is not part of the
                    // comparison.
                    incrementVersionNumber = ManifestContentDiffers(package.Manifest, predecessorData.PackageManifest);
                    if (incrementVersionNumber)
                        package.Manifest.Version = GetIncrementedVersion(predecessorData.PackageManifest.Version);
                }

                // Removed recursively, including the New and LdpCompare subfolders and the
                // predecessor copies.
                tempDirectory.Delete(true);
                deleteLogFileInErrorState = false;
                // Added when the LDP is new or modified or the manifest differs from the
                // predecessor; Unchanged only when a predecessor exists and neither changed.
                return (ldpUpdateResult != LdpUpdateResult.Unchanged) || incrementVersionNumber ?
                    new ImportResultObject(importInfo, package, ImportResult.Added) :
                    new ImportResultObject(importInfo, package, ImportResult.Unchanged);
            }
            catch (Exception ex)
            {
                // Only the exception message reaches the log; the result text points the user at
                // the log path.
                logFileWriter?.WriteLine(ex.Message);
                return new ImportResultObject(importInfo, package, ImportResult.Fail, string.Format(Resources.ErrorsOccuredDuringMdxfImportCheckLogFile, logFilePath));
            }
            finally
            {
                // close and delete log file in non error case
                if (logFileWriter != null)
                {
                    // Closing releases the file, so the File.Delete below can remove it.
                    logFileWriter.Flush();
                    logFileWriter.Close();
                }
                logFileWriter = null;
                // keep log file for error results to get detailed information
                if (!deleteLogFileInErrorState && !string.IsNullOrEmpty(logFilePath) && File.Exists(logFilePath))
                    File.Delete(logFilePath);
            }
        }

        private static Version GetIncrementedVersion(Version preVersion)
        {
            var incrementedMinor = preVersion.Minor + 1;
            if (-1 != preVersion.Build)
            {
                if (-1 != preVersion.Revision)
                    return new Version(
                        preVersion.Major, incrementedMinor, preVersion.Build, preVersion.Revision);
                return new Version(
                    preVersion.Major, incrementedMinor, preVersion.Build);
            }
            return new Version(
                preVersion.Major, incrementedMinor);
        }

        /// <summary>
        /// Fills the manifest from the converted LXD. With a predecessor the package takes over its
        /// id and version, raising the minor part when the LDP was modified. The motor's
        /// UserPackageId property decides the install strategy and whether the UserPackageId
        /// manifest property is added. InstallGuid is always added, and InComplete only for
        /// incomplete motors.
        /// </summary>
        private void SetManifestData(IPackage package, MdxfPredecessorData predecessorData, LXD lxd, LdpUpdateResult ldpResult)
        {
            #region -- if predecessor has been found then reuse its version
            if (predecessorData != null)
            {
                package.Manifest.Id = predecessorData.PackageManifest.Id;
                package.Manifest.Version = predecessorData.PackageManifest.Version;
                if (ldpResult == LdpUpdateResult.Modified)
                    package.Manifest.Version = GetIncrementedVersion(predecessorData.PackageManifest.Version);
            }
            #endregion

            package.Manifest.Content = "UserMotorDescription";
            package.Manifest.ContentForView = "MotorDescription";
            var userPackageId = lxd.Motor.GetProperty("UserPackageId");
            package.Manifest.InstallStrategyName = (userPackageId != null) ?
                "MotorWithUserPackageIdInstallStrategy" :
                "MotorDescriptionInstallStrategy";

            LXDMotorDataItem motorDataItemPN = null;
            var numericPN = 0.0;
            // Rated power PN is looked up in this partition; a missing partition or item leaves
            // the name without a power suffix.
            var mdsPartitionGeneralData = lxd.Motor.MotorDataSet.GetPartition("Allgemeine Daten");
            if (mdsPartitionGeneralData != null)
            {
                // Example: product X with PN value 1.5 and unit kW is named "X [1.5kW]"; a null
                // unit falls back to kW.
                motorDataItemPN = mdsPartitionGeneralData.GetItem("PN");
                if (motorDataItemPN != null)
                {
                    // Parsed with the LXD number format; a value that does not parse throws and
                    // fails the whole import through Import's catch.
                    numericPN = double.Parse(motorDataItemPN.Value, NumberStyles.Float, LXD.NUMERICFORMATPROVIDER);
                }
            }
            // uses 'PN' key for names if present
            if (motorDataItemPN != null)
            {
                // unit has to be present, but just as safety to force any value in it
                if (motorDataItemPN.Unit == null)
                    motorDataItemPN.Unit = "kW";
                package.Manifest.Name = string.Format(CultureInfo.InvariantCulture,
                    "{0} [{1}{2}]", lxd.Motor.MotorIdentity.ProductName, numericPN, motorDataItemPN.Unit);
            }
            else
                package.Manifest.Name = string.Format(CultureInfo.InvariantCulture,
                    "{0}", lxd.Motor.MotorIdentity.ProductName);

            #region -- manifest values for package folder views
            package.Manifest.SetDisplayNodes(new[]
            {
                lxd.Motor.MotorIdentity.VendorName, lxd.Motor.MotorIdentity.ProductFamily
            }, CultureInfo.InvariantCulture);
            // enable guid manipulation during install to assign new guid, dependent on existing guids
            package.Manifest.Properties.AddProperty("InstallGuid", "true");
            // add information for install completion warning
            if (lxd.Motor.InComplete)
                package.Manifest.Properties.AddProperty("InComplete", "true");
            // add user package id property only if a user package id reference exists
            if (userPackageId != null)
                package.Manifest.Properties.AddProperty("UserPackageId", userPackageId.Value);
            #endregion
        }

        /// <summary>
        /// Compares content, content for view, install strategy and name with ordinal equality,
        /// then the invariant display nodes concatenated without separators, then properties in
        /// both directions. Equals is called on the new manifest's values, which SetManifestData
        /// sets for all four strings. Version and modules are not compared.
        /// </summary>
        private bool ManifestContentDiffers(IPackageManifest newManifest, IPackageManifest predecessorManifest)
        {
            // check manifest content, content for view, strategy and name
            if (!newManifest.Content.Equals(predecessorManifest.Content))
                return true;
            if (!newManifest.ContentForView.Equals(predecessorManifest.ContentForView))
                return true;
            if (!newManifest.InstallStrategyName.Equals(predecessorManifest.InstallStrategyName))
                return true;
            if (!newManifest.Name.Equals(predecessorManifest.Name))
                return true;

            // check display nodes
            var displayNodes = new StringBuilder();
            foreach (var node in newManifest.InvariantDisplayNodes)
                displayNodes.Append(node);
            var predecessorDisplayNodes = new StringBuilder();
            foreach (var node in predecessorManifest.InvariantDisplayNodes)
                predecessorDisplayNodes.Append(node);
            if (!displayNodes.ToString().Equals(predecessorDisplayNodes.ToString()))
                return true;

            // check properties
            foreach (var property in newManifest.Properties)
            {
                // A key the predecessor lacks, such as InComplete newly set, already counts as a
                // change.
                if (!predecessorManifest.Properties.Contains(property.Key))
                    return true;
                if (!predecessorManifest.Properties[property.Key].Equals(property.Value))
                    return true;
            }
            // The reverse pass catches properties the predecessor had but the new manifest lacks,
            // e.g. InComplete no longer set.
            foreach (var property in predecessorManifest.Properties)
            {
                if (!newManifest.Properties.Contains(property.Key))
                    return true;
                if (!newManifest.Properties[property.Key].Equals(property.Value))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns ldp and update information.
        /// </summary>
        /// <param name="userMotorLxd">Representation for a converted UserMotor.</param>
        /// <param name="predecessorData">Information about UserMotor predecessor within project or null otherwise.</param>
        /// <param name="tempDirectory">Working directory.</param>
        private static Tuple<FileInfo, LdpUpdateResult, Version> ConvertMdxf2Ldp(UserMotorLxd userMotorLxd, MdxfPredecessorData predecessorData, DirectoryInfo tempDirectory)
        {
            // create temporary directories
            var subDirectoryForNewData = tempDirectory.CreateSubdirectory("New");

            // update or create LXD file for UserMotor
            var lxdFile = UpdateOrCreateLxd(userMotorLxd, predecessorData, tempDirectory, subDirectoryForNewData);

            // update or create LDP file for UserMotor
            return UpdateOrCreateLdp(lxdFile, userMotorLxd, predecessorData, tempDirectory, subDirectoryForNewData);
        }

        /// <summary>
        /// Builds a fresh LDP in the New folder holding the just written LXD, then produces the
        /// final LDP in the working folder. Without a predecessor it is copied there as is;
        /// otherwise it is merged into the predecessor's LDP copy, which has the same name and so
        /// the same path. A null result from CompareAndUpdateLdp counts as Unchanged. The returned
        /// version is read back from the final file.
        /// </summary>
        private static Tuple<FileInfo, LdpUpdateResult, Version> UpdateOrCreateLdp(FileInfo lxdFile, UserMotorLxd userMotorLxd, MdxfPredecessorData predecessorData, DirectoryInfo tempDirectory, DirectoryInfo subDirectoryForNewData)
        {
            // store new created data in new LDP folder
            var defaultFilename = GetDefaultFileName(userMotorLxd.Creation) + ".ldp";
            // Reusing the predecessor's LDP name makes ldpFile below point at the predecessor copy
            // already placed in the working folder.
            if (predecessorData != null)
                defaultFilename = predecessorData.LdpFile.Name;
            var tempLdpFile = new FileInfo(Path.Combine(subDirectoryForNewData.FullName, defaultFilename));
            // create temporary new LDP from just extracted UserMotor information and assign extracted LXD
            var ldp = new LDP();
            ldp.Create(tempLdpFile.FullName, "LDP/Motor");
            ldp.Add(LXDFileStructure.IdentifyLXDFileStructure(lxdFile.FullName));
            ldp.Close();

            // assign new location to ldp and update or create it with updated content
            var ldpFile = new FileInfo(Path.Combine(tempDirectory.FullName, defaultFilename));
            var updateResult = LdpUpdateResult.New;
            if (predecessorData == null)
                // only copy ldp file if this file does not have any predecessor data
                tempLdpFile.CopyTo(ldpFile.FullName);
            else
            {
                var tempLdpCompareFile = LDPServiceProvider.CompareAndUpdateLdp(tempLdpFile, ldpFile, tempDirectory.CreateSubdirectory("LdpCompare"));
                updateResult = (tempLdpCompareFile == null) ?
                    LdpUpdateResult.Unchanged :
                    LdpUpdateResult.Modified;
            }

            // fetch ldp version
            var ldp2 = new LDP();
            // Read after the copy or merge, so the version reflects the final file.
            ldp2.Open(ldpFile.FullName, FileAccess.Read);
            var version = ldp2.Version;
            ldp2.Close();

            return new Tuple<FileInfo, LdpUpdateResult, Version>(ldpFile, updateResult, version);
        }

        private static string GetDirectoryNameFromDateTime(DateTime dateTime)
        {
            // Fixed-width fields (four-digit year, two digits each for month to second, three for
            // milliseconds) give 17 digits that sort in time order.
            return dateTime.Year.ToString("D4") + dateTime.Month.ToString("D2") + dateTime.Day.ToString("D2") +
                dateTime.Hour.ToString("D2") + dateTime.Minute.ToString("D2") + dateTime.Second.ToString("D2") + dateTime.Millisecond.ToString("D3");
        }

        /// <summary>
        /// Returns null when the id is empty, no predecessor or module is found, or no module
        /// repository is available. Otherwise it copies the predecessor's first module, its LDP,
        /// into the working folder, overwriting any file of that name. It then exports the LDP's
        /// first main document there as the LXD.
        /// </summary>
        private MdxfPredecessorData SearchPredecessorData(string userPackageId, DirectoryInfo tempDirectory)
        {
            #region -- Check parameters
            if (string.IsNullOrEmpty(userPackageId))
                return null;
            if (tempDirectory == null)
                throw new ArgumentNullException("tempDirectory");
            #endregion

            #region -- Search predecessor
            var predecessorManifest = SearchPredecessor(userPackageId);
            if (predecessorManifest == null || predecessorManifest.Modules == null || predecessorManifest.Modules.Count == 0)
                return null;
            #endregion

            var predecessorModule = predecessorManifest.Modules[0];
            var moduleRepository = SystemManager.GetService<IModuleRepository>();
            if (moduleRepository == null)
                return null;
            var ldpFilePath = moduleRepository.GetModuleFile(predecessorManifest, predecessorModule.Name);
            var copiedLdpFilePath = ldpFilePath.CopyTo(Path.Combine(tempDirectory.FullName, ldpFilePath.Name), true);
            // get lxd file name from ldp, because can be differ to its ldp
            var ldp = new LDP();
            ldp.Open(copiedLdpFilePath.FullName, FileAccess.Read);
            IList<string> lxdFileNames = ldp.GetMainDocumentNames();
            var lxdFileStructure = ldp.ExportLXDFileStructure(lxdFileNames[0], tempDirectory.FullName);
            ldp.Close();

            return new MdxfPredecessorData { PackageManifest = predecessorManifest, LdpFile = copiedLdpFilePath, LxdFile = new FileInfo(lxdFileStructure.MainDocumentPath) };
        }

        /// <summary>
        /// Search for predecessor LDP file of currently processed UserMotor file based on its user package id.
        /// </summary>
        /// <param name="userPackageId"></param>
        /// <returns>PackageManifest of LDP file found to be a predecessor.</returns>
        private IPackageManifest SearchPredecessor(string userPackageId)
        {
            // Only installed packages of content kind UserMotorDescription are searched, the kind
            // SetManifestData writes. Entries without the UserPackageId property or with an empty
            // value are skipped. The first whose value equals the id exactly (ordinal,
            // case-sensitive) wins.
            var predecessors = SystemManager.GetService<IModuleRepositoryAccess>()?.GetInstalledPackages("UserMotorDescription");
            if (predecessors == null || predecessors.Count <= 0)
                return null;

            // search for predecessors packages with same user package id
            IPackageManifest foundPredecessorManifest = null;
            foreach (var predecessor in predecessors)
            {
                if (!predecessor.Properties.Contains("UserPackageId"))
                    continue;
                var userPackageIdInPredecessor = predecessor.Properties["UserPackageId"];
                // user package id must exist as well as a matching between both
                if (string.IsNullOrEmpty(userPackageIdInPredecessor))
                    continue;
                if (!userPackageId.Equals(userPackageIdInPredecessor))
                    continue;
                // UserPackageIds are the same -> predecessor found
                foundPredecessorManifest = predecessor;
                break;
            }
            return foundPredecessorManifest;
        }

        private DirectoryInfo GetTempDirectoryForMdxfImport(DateTime dateTime)
        {
            // create temporary directories with 'dateTime' numeric format for structured order
            SystemManager.TemporaryDirectory.Refresh();
            // CreateSubdirectory already creates the folder; the refresh and Exists check after it
            // act only as a second guard.
            var tempDirectory = SystemManager.TemporaryDirectory.CreateSubdirectory(GetDirectoryNameFromDateTime(dateTime));
            tempDirectory.Refresh();
            if (!tempDirectory.Exists)
                tempDirectory.Create();
            return tempDirectory;
        }

        private static string GetDefaultFileName(DateTime dateTime)
        {
            // Uses the same fixed-width fields as the folder name but joined by underscores after
            // a UserMotor_ prefix; without a predecessor, the LXD and LDP share this stem and
            // differ only by extension.
            return ("UserMotor_" + dateTime.Year.ToString("D4") + "_" + dateTime.Month.ToString("D2") + "_" + dateTime.Day.ToString("D2") + "_" +
                dateTime.Hour.ToString("D2") + "_" + dateTime.Minute.ToString("D2") + "_" + dateTime.Second.ToString("D2") + "_" + dateTime.Millisecond.ToString("D3"));
        }

        /// <summary>
        /// Writes the converted LXD into the New folder, then compares it semantically with the
        /// file of the same name in the working folder and updates that file using the new values.
        /// With a predecessor, that target is the exported predecessor LXD. The schema loaded from
        /// LXD.xsd is passed to the comparison.
        /// </summary>
        private static FileInfo UpdateOrCreateLxd(UserMotorLxd userMotorLxd, MdxfPredecessorData predecessorData, DirectoryInfo tempDirectory, DirectoryInfo subDirectoryForNewData)
        {
            // store new extracted LXD
            var defaultFilename = GetDefaultFileName(userMotorLxd.Creation) + ".lxd";
            if (predecessorData != null)
                defaultFilename = predecessorData.LxdFile.Name;
            var tempLxdFileInfo = new FileInfo(Path.Combine(subDirectoryForNewData.FullName, defaultFilename));
            new LXDWriter().Write(userMotorLxd.Lxd, tempLxdFileInfo.FullName);

            // find lxd schema
            XmlSchema lxdSchema = FindLxdSchema();

            // assign new location to lxd and update or create it with updated content
            var lxdFile = new FileInfo(Path.Combine(tempDirectory.FullName, defaultFilename));
            LXDServiceProvider.CompareAndUpdateLXDFile(tempLxdFileInfo, lxdFile, LXDServiceProvider.LXDCompareMode.SemanticComparison, LXDServiceProvider.LXDUpdateMode.UseNewValues, lxdSchema);
            return lxdFile;
        }

        private static XmlSchema FindLxdSchema()
        {
            // Looks next to the executing assembly; a missing directory or schema file throws,
            // which Import turns into a Fail result with the message logged.
            var executionDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (executionDirectory == null)
                throw new Exception("Error while determining search directory for LXD schema from execution directory");
            var lxdSchemaFilename = Path.Combine(executionDirectory, "LXD.xsd");
            if (!File.Exists(lxdSchemaFilename))
                throw new FileNotFoundException("File not found: " + lxdSchemaFilename);
            return LXDValidator.LoadXmlSchema(lxdSchemaFilename);
        }
    }
}
