/*
 * Turns a project .pdb file into a device-description package. Import resets per-run state through
 * Init and then runs a fixed chain of steps: ReadPDB, SearchRelatedBaseDeviceDescription,
 * CreateLXDFileStructure, CreateLDP and UpdatePackage. Each step returns false and sets
 * ErrorMessage on failure, and every later step is skipped. The steps pass their results through
 * instance fields: pdb, then userLXD and baseDeviceLXD, then lxdFileStructure, then tempLdpPath.
 * Each file written to the shared temp folder is recorded in listOfTemporaryFilePaths and deleted
 * at the end, whether or not the import succeeded.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using SelleVik;
using LanrovelDocumentPackage;
using Lanrovel.Engineering;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.Model.Packages;
using Lanrovel.PackageStrategy.ImportStrategyLibrary.Properties;
using JalmeNia;
using Lanrovel.Services.Packages;
using DorsaVo;

namespace Lanrovel.PackageStrategy.ImportStrategyLibrary
{
    public class PDBImportStrategy : DefaultImportStrategy
    {
        #region private fields

        /// <summary>
        /// Paths written during one import (parser log, .lxd file, string tables, .ldp file). Init
        /// replaces the list for each run, and RemoveTemporaryFiles deletes the entries that still
        /// exist.
        /// </summary>
        private List<string> listOfTemporaryFilePaths;
        private FileInfo pdbFileInfo;
        private PDB pdb;
        private string tempDirectory;

        /// <summary>
        /// The XML device description generated from the pdb.
        /// </summary>
        private LXD userLXD;

        /// <summary>
        /// The XML base device description.
        /// </summary>
        private LXD baseDeviceLXD;

        /// <summary>
        /// Describes the written .lxd file, its string-table files and the source .pdb as a data
        /// file; CreateLDP adds it to the new LDP.
        /// </summary>
        private LXDFileStructure lxdFileStructure;
        private LDP ldp;
        private string tempLdpPath;

        /// <summary>
        /// A DateTimeFormatInfo made with the parameterless constructor uses invariant patterns, so
        /// the modification timestamp has the same sortable form on every machine.
        /// </summary>
        private static readonly System.Globalization.DateTimeFormatInfo dtfi = new System.Globalization.DateTimeFormatInfo();

        #endregion

        #region overrides IImportStrategy

        /// <summary>
        /// Indicates if this import strategy is able to import the given file.
        /// </summary>
        /// <param name="import">File to import.</param>
        /// <returns>True if this import strategy is able to import the given file, else false.</returns>
        public override bool IsSupported(FileInfo import)
        {
            // Unlike Import, a null or missing file is not an error here; the strategy simply does
            // not claim it.
            if (null == import || !import.Exists)
            {
                return false;
            }

            // Only the extension is checked, case-insensitively, so "A.PDB" matches; the content
            // is not read until Import calls ReadPDB.
            return string.Compare(Path.GetExtension(import.Name), ".pdb", StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// True if the package is public.
        /// </summary>
        public override bool IsPublic => true;

        /// <summary>
        /// The display name (localised) of this import strategy.
        /// </summary>
        public override string DisplayName => Resources.PDBImportText;

        /// <summary>
        /// Gets the text displayed to the user as a description of this import strategy.
        /// </summary>
        public override string ImportFileSelectText => Resources.PDBSelectText;

        /// <summary>
        /// Gets the file filter definition for the select dialog
        /// </summary>
        public override string ImportFilePattern => "*.pdb";

        /// <summary>
        /// Imports the file and creates the package.
        /// </summary>
        /// <param name="package">Name of the package.</param>
        /// <param name="importInfo">The file to import.</param>
        /// <param name="forceImport">True if we should import our desired version, else false.</param>
        /// <returns>Returns an <see cref="IImportResult"/>.</returns>
        public override IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport)
        {
            if (package == null)
            {
                throw new ArgumentNullException(nameof(package));
            }

            // This error result reuses the ParsingPDBFailed resource text as it is, without
            // formatting in a file name.
            if (importInfo == null || !importInfo.Exists)
            {
                return new ImportResultObject(
                    importInfo,
                    package,
                    ImportResult.Error,
                    Resources.ParsingPDBFailed);
            }

            // Init must run first: it clears every field left by an earlier import on this same
            // instance and creates a new temp-path list.
            Init(importInfo);

            bool succeeded;
            try
            {
                // The shared temp folder is CommonApplicationData\Lanrovel\Temp; files written
                // there are listed and deleted after the import.
                var parentDirAppData =
                new DirectoryInfo(Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lanrovel"));
                // Creating the parent folder first and then the Temp subfolder yields
                // CommonApplicationData\Lanrovel\Temp; any failure here is caught and ends the
                // import with the exception message.
                if (!parentDirAppData.Exists)
                {
                    parentDirAppData.Create();
                }

                tempDirectory = Path.Combine(parentDirAppData.FullName, "Temp");
                if (!Directory.Exists(tempDirectory))
                {
                    Directory.CreateDirectory(tempDirectory);
                }

                succeeded = true;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                succeeded = false;
            }

            // Fill information of the new package in a location-independent way. 
            // The location of the modules is specified by the PackageHandler, when the package is finally saved.
            // Fill in the common metadata of the package.
            package.Manifest.Content = "UserDeviceDescription"; // inform HMI about the device description content of the package 
            package.Manifest.InstallStrategyName = "UserDevicePdbStrategy";

            // From here each step runs only if all earlier steps succeeded, so the first failing
            // step's ErrorMessage is the one returned.
            if (succeeded)
            {
                succeeded = ReadPDB();
            }

            if (succeeded)
            {
                succeeded = SearchRelatedBaseDeviceDescription();
            }

            // When the PDB cannot be read or no base description matches, the package is named
            // after the imported file. On success UpdatePackage later sets the name from the drive
            // data.
            if (!succeeded)
            {
                package.Manifest.Name = importInfo.Name;
            }

            if (succeeded)
            {
                succeeded = CreateLXDFileStructure();
            }

            if (succeeded)
            {
                succeeded = CreateLDP();
            }

            if (succeeded)
            {
                succeeded = UpdatePackage(package);
            }

            // Cleanup runs on both paths and after UpdatePackage, because the LDP handed to
            // AddModule is one of the temp files.
            RemoveTemporaryFiles();

            if (!succeeded)
            {
                return new ImportResultObject(importInfo, package, ImportResult.Error, ErrorMessage);
            }
            return new ImportResultObject(
                 importInfo,
                 package,
                 ImportResult.Success);
        }
        #endregion IImportStrategy


        #region private helper methods

        /// <summary>
        /// Set by whichever step fails and returned in the error result. Init resets it to an empty
        /// string for each import.
        /// </summary>
        private string ErrorMessage { get; set; }

        /// <summary>
        /// Entries that were never created or are already gone are skipped, so a partial run can be
        /// cleaned up too.
        /// </summary>
        private void RemoveTemporaryFiles()
        {
            foreach (var item in listOfTemporaryFilePaths)
            {
                if (File.Exists(item))
                {
                    File.Delete(item);
                }
            }
        }

        /// <summary>
        /// The PDB counts as accepted only if the parser reports success, the fifth character of
        /// the control unit is "I" (either case), and SWIdE is set. A control unit shorter than
        /// five characters throws in Substring and is reported as a parse failure.
        /// </summary>
        private bool ReadPDB()
        {
            bool parsingSuccessful = false;
            try
            {
                var pdbParser = new PDBParser();

                pdb = pdbParser.Read(pdbFileInfo, tempDirectory);

                // The parser's log is registered for deletion right away, so it is removed even
                // when acceptance fails below.
                listOfTemporaryFilePaths.Add(Path.Combine(pdbParser.PathOfLastLogFile, pdbParser.NameOfLastLogFile));

                if (!pdbParser.LastParsingSuccessful)
                {
                    ErrorMessage = string.Format(CultureSettings.Language, Resources.ParsingPDBFailed, pdbFileInfo.Name);
                }
                else
                {
                    if (!pdb.Drive.SWIdB.ControlUnit.Substring(4, 1).ToUpperInvariant().Equals("I") || pdb.Drive.SWIdE == null)
                    {
                        ErrorMessage = string.Format(CultureSettings.Language, Resources.PDBNotAcceptedText, pdbFileInfo.Name);
                    }
                    else
                    {
                        parsingSuccessful = true;
                    }
                }
            }
            catch
            {
                ErrorMessage = string.Format(CultureSettings.Language, Resources.ParsingPDBFailed, pdbFileInfo.Name);
            }

            return parsingSuccessful;
        }

        /// <summary>
        /// Converts the parsed PDB to userLXD, overlays identity, adapter and slot data from the
        /// base description, and writes the result with all localizations to the temp folder as
        /// SWIdE_SWIdB.lxd.
        /// </summary>
        private bool CreateLXDFileStructure()
        {
            try
            {
                var pdb2LxdConverter = new PDB2LXDConverter();

                userLXD = pdb2LxdConverter.Convert(pdb);

                userLXD.Lang = LXD.CiEnUs.ToString();
                // Only when the header's language id string equals "049" is the string table for
                // LXD.CiDeDe exported and merged back into the dictionaries; the document language
                // stays CiEnUs.
                if (pdb.PDBHeader.LanguageId.AsString.Equals("049"))
                {
                    var deDEStringTable = LXDServiceProvider.ExportStringTable(userLXD, LXD.CiDeDe);
                    userLXD.UpdateDictionaries(deDEStringTable);
                }

                var lxdModification = new LXDModification(userLXD.DescriptionInformation)
                {
                    DateTime = DateTime.UtcNow.ToString(dtfi.SortableDateTimePattern, CultureInfo.InvariantCulture)
                };
                lxdModification.Text = "Generated from project PDB \"" + pdb.FullFileName + "\"";

                // Must run after conversion and before writing, so the written file already
                // contains the base device data.
                UseBaseDeviceDescriptionData();

                var lxdWriter = new LXDWriter();
                var lxdFileName = Path.Combine(tempDirectory, pdb.Drive.SWIdE + "_" + pdb.Drive.SWIdB.AsString + ".lxd");
                // Returns one path per string table; each is added to the file structure and also
                // to the temp list.
                var stringTablesDictionary = lxdWriter.WriteWithAllLocalizations(userLXD, lxdFileName, false);
                listOfTemporaryFilePaths.Add(lxdFileName);

                lxdFileStructure = new LXDFileStructure(lxdFileName);
                foreach (var stringTable in stringTablesDictionary)
                {
                    lxdFileStructure.StringTablePathList.Add(stringTable.Key, stringTable.Value);
                    listOfTemporaryFilePaths.Add(stringTable.Value);
                }

                // The original .pdb is attached as a data file but not added to the temp list, so
                // it is never deleted.
                lxdFileStructure.DataFilePathList.Add(pdbFileInfo.FullName);
            }
            catch (Exception ex)
            {
                ErrorMessage = Resources.ErrorWhileConvertingPDB2LXD + ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Packs lxdFileStructure into a new LDP in the temp folder with a fixed package version of
        /// 1.0.0.0. The file is closed before its path is registered for deletion.
        /// </summary>
        private bool CreateLDP()
        {
            try
            {
                // For example SWIdE "P1" and SWIdB text "X" give Temp\P1_X.ldp, the same base name
                // as the .lxd file.
                tempLdpPath = Path.Combine(tempDirectory, GetLDPFileName);
                ldp = new LDP();
                ldp.Create(tempLdpPath, "LDP/Device");
                ldp.SetPackageVersion(new Version(1, 0, 0, 0));
                ldp.Add(lxdFileStructure);
                ldp.Close();

                listOfTemporaryFilePaths.Add(tempLdpPath);
            }
            catch (Exception ex)
            {
                ErrorMessage = Resources.ErrorWhileCreatingTemporaryLDP + ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes drive data into manifest properties, names the package "SWIdE - device name",
        /// sets display nodes, and replaces all modules with the temporary LDP.
        /// </summary>
        private bool UpdatePackage(IPackage package)
        {
            try
            {
                // Save drive informations with additional properties
                package.Manifest.Properties["ProjectName"] = pdb.Drive.SWIdE;
                package.Manifest.Properties["DeviceName"] = pdb.PDBHeader.Name.AsString;
                package.Manifest.Properties["PDB_SWID_B"] = pdb.Drive.SWIdB.AsString;

                var deviceIdentity = userLXD.Device.Identity;
                package.Manifest.Name = pdb.Drive.SWIdE + " - " + pdb.PDBHeader.Name.AsString;
                // A ProductInfoText of "---" adds no second display node, so only the product
                // family is shown.
                if (deviceIdentity.ProductInfoText != "---")
                {
                    package.Manifest.SetDisplayNodes(new[] { deviceIdentity.ProductFamily, deviceIdentity.ProductInfoText }, CultureInfo.InvariantCulture);
                }
                else
                {
                    package.Manifest.SetDisplayNodes(new[] { deviceIdentity.ProductFamily }, CultureInfo.InvariantCulture);
                }

                var ldpFileInfo = new FileInfo(tempLdpPath);

                // add the LDP to the package
                package.ClearModules();
                var packageManager = SystemManager.GetService<IPackageManager>();
                // The module version comes from the generated description's document version when
                // one is present, otherwise 0.0.0.0.
                if (userLXD.DescriptionInformation?.DocumentVersion != null)
                {
                    packageManager.AddModule(package, ldpFileInfo, userLXD.DescriptionInformation.TypedDocumentVersion);
                }
                else
                {
                    packageManager.AddModule(package, ldpFileInfo, new Version(0, 0, 0, 0));
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = Resources.ErrorWhileCreatingTemporaryLPK + ex.Message;
                return false;
            }
            return true;
        }


        private void Init(FileInfo file)
        {
            pdbFileInfo = file;
            ErrorMessage = string.Empty;
            listOfTemporaryFilePaths = new List<string>();

            pdb = null;
            tempDirectory = null;
            userLXD = null;
            baseDeviceLXD = null;
            lxdFileStructure = null;
            ldp = null;
            tempLdpPath = null;
        }
        /// <summary>
        /// Create a LDP file name with the VID number
        /// </summary>
        /// <returns>ldp filename</returns>
        private string GetLDPFileName
        {
            get
            {
                if (pdb != null && pdb.Drive != null &&
                    pdb.Drive.SWIdE != null && pdb.Drive.SWIdB != null)
                {
                    const string kindOfModuleFileName = ".ldp";
                    var builder = new System.Text.StringBuilder();
                    builder.Append(pdb.Drive.SWIdE);
                    builder.Append("_");
                    builder.Append(pdb.Drive.SWIdB.AsString);
                    builder.Append(kindOfModuleFileName);
                    return builder.ToString();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Looks through the repository's device-description LDPs for a base description that
        /// matches the PDB. A match is a device document whose software identification has an
        /// encoded type equal to ControlUnit followed by MemoryType, the same major and minor
        /// version as the PDB's main and sub revision, and no non-empty ProjectName property.
        /// </summary>
        private bool SearchRelatedBaseDeviceDescription()
        {
            bool baseDeviceDescriptionFound = false;
            try
            {
                bool deviceDescriptionFound = false;
                var deviceSWIdb =
                  pdb.Drive.SWIdB.ControlUnit
                  + pdb.Drive.SWIdB.MemoryType;
                // For example main revision "3" and sub revision "2" match only a TypedVersion of
                // 3.2; a value that is not a number throws and is reported through the catch
                // below.
                var swRevMain = Convert.ToInt32(pdb.Drive.SWIdB.SWRevisionMain, CultureInfo.InvariantCulture);
                var swRevSub = Convert.ToInt32(pdb.Drive.SWIdB.SWRevisionSub, CultureInfo.InvariantCulture);


                var packageRepoAccess = SystemManager.GetService<IModuleRepositoryAccess>();
                var localLDPList = packageRepoAccess.GetModules("*.ldp", "DeviceDescription");
                foreach (var localLDPFile in localLDPList)
                {
                    // This local LDP is separate from the ldp field, which CreateLDP fills.
                    var ldp = new LDP();
                    ldp.Open(localLDPFile.FullName, FileAccess.Read);
                    var lxdList = ldp.GetPreviewList();
                    foreach (LXD lxd in lxdList)
                    {
                        if (!lxd.IsDeviceDocument)
                        {
                            continue;
                        }

                        var sof = lxd.Device.Identity?.LanrovelSoftwareIdentification;
                        if (sof == null)
                        {
                            continue;
                        }

                        if (!sof.EncodedType.Equals(deviceSWIdb))
                        {
                            continue;
                        }

                        if (sof.TypedVersion.Major != swRevMain ||
                            sof.TypedVersion.Minor != swRevSub)
                        {
                            continue;
                        }

                        var projectnameProperty = sof.GetProperty("ProjectName");
                        if (projectnameProperty != null && !string.IsNullOrEmpty(projectnameProperty.Value))
                        {
                            continue;
                        }
                        // The inner loop does not stop on a match, so if one LDP holds several
                        // matching documents the last one is kept.
                        baseDeviceLXD = ldp.GetLXD(lxd.FileName);
                        deviceDescriptionFound = true;
                    }

                    ldp.Close();

                    // After the first LDP that holds a match, no further repository files are
                    // opened.
                    if (deviceDescriptionFound)
                    {
                        break;
                    }
                }

                if (deviceDescriptionFound)
                {
                    baseDeviceDescriptionFound = true;
                }
                else
                {
                    ErrorMessage = string.Format(CultureSettings.RegionalSettings, Resources.MissingBaseDeviceDescriptionText);
                }
            }
            catch
            {
                ErrorMessage = string.Format(CultureSettings.Language, Resources.ErrorWhileSearchingBaseDeviceDescription, pdb.PDBHeader.Name.AsString);
            }
            return baseDeviceDescriptionFound;
        }

        /// <summary>
        /// Copies base description data into userLXD. Each identity child other than the software
        /// identification is replaced, at its original position, by a clone of the same-named
        /// element from the base identity, or left removed if the base has none. The adapter
        /// element is then replaced and moved first, and the base slot list is cloned in.
        /// </summary>
        private void UseBaseDeviceDescriptionData()
        {
            if (userLXD == null || baseDeviceLXD == null)
            {
                return;
            }

            for (var i = 0; i < userLXD.Device.Identity.ChildCount; i++)
            {
                var element = userLXD.Device.Identity.GetChild(i);
                if (element is LXDLanrovelSoftwareIdentification)
                {
                    continue;
                }

                var index = userLXD.Device.Identity.IndexOfChild(element);
                userLXD.Device.Identity.RemoveChild(element);
                var found = baseDeviceLXD.Device.Identity.GetFirstChildWith(element.ElementName);
                if (found == null)
                {
                    continue;
                }

                var clone = found.CloneTo(userLXD.Device.Identity);
                userLXD.Device.Identity.SetIndexOfChild(clone, index);
            }

            userLXD.Device.RemoveChild(userLXD.Device.AdapterUsing);
            baseDeviceLXD.Device.AdapterUsing.CloneTo(userLXD.Device);
            // The cloned adapter refers to the base description through its PDBID.
            userLXD.Device.AdapterUsing.Reference = baseDeviceLXD.DescriptionInformation.PDBID;
            userLXD.Device.SetIndexOfChild(userLXD.Device.AdapterUsing, 0);

            baseDeviceLXD.Device.SlotList.CloneTo(userLXD.Device);
        }
        #endregion
    }
}
