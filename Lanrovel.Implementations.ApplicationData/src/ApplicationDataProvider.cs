/*
 * Decides which kind of application data file a path on disk holds, and checks whether a set of
 * such files fits a device. DetermineApplicationDataType maps a file extension to a data file
 * object. CheckDataDeviceCombination walks a data set and, per file type, compares BIN target
 * types, checks GDC PDB IDs against identification results, or calls
 * CheckDeviceDescriptionAgainstApplication. That method compares versions, module type keys,
 * safety data and application credit of the device, its description and the file. Outcomes are
 * IResult<int> entries that carry a code and, for failures, two message strings. Services are
 * fetched from SystemManager on each call, and the only instance state is a fixed table of type
 * key replacements.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.FunctionExtensions.LFilesTransfer;
using Lanrovel.FunctionStrategies.Device;
using Lanrovel.FunctionStrategies.DeviceApplication;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterFileManager;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.DeviceApplication;
using Lanrovel.Services.ApplicationData;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.ProgramBinFileTransfer;

namespace Lanrovel.Implementations.ApplicationData
{
    /// <summary>
    /// This class is the application data provider component.
    /// All applications for devices come over this way.
    /// </summary>
    [Component]
    public class ApplicationDataProvider : IApplicationDataProvider
    {
        /// <summary>
        /// Maps a module type key that a data file may name to the device module type key accepted
        /// in its place. It is read only by CheckIncompatibilities. Keys are matched by the
        /// dictionary's default case-sensitive comparer; mapped values are compared ignoring case.
        /// </summary>
        private readonly Dictionary<string, string> typeKeyReplacements;

        /// <summary>
        /// Fills the replacement table, which no other member adds to or removes from.
        /// </summary>
        public ApplicationDataProvider ()
        {
            typeKeyReplacements = new Dictionary<string, string> ();

            typeKeyReplacements.Add ("E84AFCPM", "E84AFYPM");
            typeKeyReplacements.Add ("E84AFCET", "E84AFYET");
        }


        #region Interface implementation

        /// <summary>
        ///     Checks if the given data file is a relevant one for this manager.
        ///     If so this returns the created IApplicationDataFile instance.
        /// </summary>
        /// <param name="file">The whole name of the file including the path.</param>
        /// <returns>An new instance of IApplicationDataFile or null if the file is not a data file for this class.</returns>
        public IApplicationDataFile DetermineApplicationDataType(string file)
        {
            // Any exception from FileInfo (for example a null or malformed path) or from a data
            // file constructor is swallowed below and turns into a null result. Callers therefore
            // see null for both unreadable and unknown files.
            try
            {
                // determine file extension
                var fileInfo = new FileInfo (file);
                // FileInfo.Extension includes the leading dot and is empty for names without one.
                // Requiring the dot skips extensionless names and keeps Substring(1) below from
                // running on an empty string; missing files are skipped too.
                if (fileInfo.Exists && fileInfo.Extension.StartsWith (".", StringComparison.OrdinalIgnoreCase))
                {

                    // search first applicable data type
                    foreach (var applicationType in ApplicationDataType.GetKnownDataTypes)
                    {
                        // compare extensions..
                        if (string.Compare (fileInfo.Extension.Substring (1), applicationType.Extension, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            // .. and return specific type
                            switch (applicationType.Index) {
                                // The first known type whose extension matches, ignoring case,
                                // decides the result, so later types with the same extension are
                                // never tried. Example: for a file a.ABC, Substring(1) gives
                                // "ABC", which matches a type whose Extension is "abc".
                                case ApplicationIndexes.LFileLoader:
                                    return new LforceLoaderApplicationData (fileInfo.FullName);
                                case ApplicationIndexes.GdcFileLoader:
                                    return new GdcParameterData (fileInfo.FullName);
                                case ApplicationIndexes.BinFileLoader:
                                    return new BinProgramData (fileInfo.FullName);
                                case ApplicationIndexes.CurveLC9FileLoader:
                                    return new CurveLc9Data (fileInfo.FullName);
                                case ApplicationIndexes.CurveLC7FileLoader:
                                    return new CurveLc7Data (fileInfo.FullName);
                                case ApplicationIndexes.LDevAppFileLoader:
                                    return new LDeviceApplicationData (fileInfo.FullName);
                                // A type whose extension matched but whose index has no case here
                                // ends the search with null, rather than continuing with the next
                                // known type.
                                default:
                                    return null;
                            }
                        }
                    }
                }

                // Reached when the file does not exist, has no extension, or no known type uses
                // its extension.
                return null;
            }
            catch (Exception)
            {
            }

            return null;
        }


        /// <summary>
        ///     Creates an empty data set containing no data files.
        /// </summary>
        /// <returns>A new empty instance of IApplicationDataSet</returns>
        public IApplicationDataSet CreateDataSet()
        {
            // Each call returns a fresh, empty set; the provider keeps no reference to it.
            return (new ApplicationDataSet());
        }


        /// <summary>
        ///     Checks if the given data set and the device are compatible.
        /// </summary>
        /// <param name="device">A valid instance of IDevice</param>
        /// <param name="dataSet">A valid instance of IApplicationDataSet</param>
        /// <returns>
        ///     Returns a collection with all Results representing the compatibility state of the
        ///     device and the data set.
        /// </returns>
        public Lanrovel.Engineering.IReadOnlyCollection<IResult<int>> CheckDataDeviceCombination(IDevice device, IApplicationDataSet dataSet)
        {
            // Receives only the failure found for a BIN or GDC entry, or the final success entry.
            // LFile and LDevApp entries return their own lists directly instead.
            var results = new List<IResult<int>>();
            var iLxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager> ();
            // Looked up once for the whole set and reused by the BIN and GDC branches. A null
            // value is treated there as the device having no description.
            var lxdDeviceManufacturer = iLxdDescriptionManager.GetLxd(device);
            // Entries are checked in set order, and the method returns at the first entry that
            // produces a result list. An entry that passes only breaks out of the switch, so the
            // loop continues. With an LFile entry first, later BIN or GDC entries are never
            // examined.
            foreach (var clsLoadableData in dataSet.Content)
            {
                switch (clsLoadableData.DataType.Index)
                {
                    case (ApplicationIndexes.LFileLoader):
                        {
                            // Returns at once with whatever the description check produced, even a
                            // lone code 0, so entries after this one are not checked.
                            var currentResults = CheckDeviceDescriptionAgainstApplication(device, clsLoadableData);
                            return new ReadOnlyCollection<IResult<int>>(currentResults);
                        }
                    case (ApplicationIndexes.BinFileLoader):
                        {
                            // BIN data is compared by its target type. An object that carries the
                            // BIN index without implementing IApplicationDataFileBin is accepted
                            // only when a device description exists.
                            var dataFileBin = clsLoadableData as IApplicationDataFileBin;
                            if (dataFileBin != null)
                            {
                                if (lxdDeviceManufacturer == null)
                                {
                                    // Code 1100 names the device; the second message value is
                                    // empty.
                                    results.Add (new Result<int> (1100, new[] {device.DisplayName, ""}));
                                    // no device description but BIN file...
                                    return new ReadOnlyCollection<IResult<int>>(results);
                                }

                                var targetInfo = dataFileBin.TargetInfo;
                                // This is a prefix match ignoring case. A device encoded type
                                // "ABC123" accepts a target type "ABC" or "abc1", but not "ABD".
                                if (lxdDeviceManufacturer.Identity.LanrovelSoftwareIdentification.EncodedType.StartsWith(targetInfo.TargetType, StringComparison.OrdinalIgnoreCase))
                                {
                                    break;
                                }

                                // Code 1001 carries the description's product name and the file's
                                // target display text.
                                results.Add (new Result<int> (1001, new[] {lxdDeviceManufacturer.Identity.ProductName, targetInfo.DisplayInfo}));
                                return new ReadOnlyCollection<IResult<int>>(results);
                            }

                            // Reached only for an entry that is not an IApplicationDataFileBin. It
                            // passes when a description exists and otherwise fails with code 1101,
                            // which names the file.
                            if (lxdDeviceManufacturer != null)
                            {
                                break;
                            }

                            results.Add (new Result<int> (1101, new[] {clsLoadableData.FullFileName, ""}));
                            return new ReadOnlyCollection<IResult<int>>(results);
                        }
                    // Curve files are not compared with the device here and never add a result.
                    case (ApplicationIndexes.CurveLC9FileLoader):
                        break;
                    case (ApplicationIndexes.CurveLC7FileLoader):
                        break;
                    case (ApplicationIndexes.LDevAppFileLoader):
                        {
                            // Runs the same description comparison as for LFile entries. It then
                            // runs the safety check, which reads the file again from disk.
                            var currentResults = CheckDeviceDescriptionAgainstApplication (device, clsLoadableData);
                            // check also Safety State
                            var versionResult = VerifySafetyVersion(device, clsLoadableData);
                            // A safety failure is appended to the description results. The ??
                            // covers a null list, which the description check returns when the
                            // device has no description, the module manager service is null, or
                            // the file is null.
                            if (versionResult.HasError)
                            {
                                currentResults = currentResults ?? new List<IResult<int>>();
                                currentResults.Add(versionResult);
                            }
                            return new ReadOnlyCollection<IResult<int>>(currentResults);
                        }
                    case (ApplicationIndexes.GdcFileLoader):
                        {
                            // A GDC check needs the device description, because its firmware major
                            // and minor versions are passed to CheckPdbIds.
                            if (lxdDeviceManufacturer == null)
                            {
                                results.Add (new Result<int> (1100, new[] {device.DisplayName, ""}));
                                // no device description but gdc file...
                                return new ReadOnlyCollection<IResult<int>>(results);
                            }
                            // If the same set also holds a BIN file that already has, or can now
                            // obtain, a device description, this GDC entry's PDB check is skipped.
                            // The BIN entry itself is still checked when the loop reaches it.
                            var dataFileLf = dataSet.GetApplicationDataFile(ApplicationIndexes.BinFileLoader);
                            if (dataFileLf != null)
                            {
                                var lcaApplicationData = dataFileLf as IApplicationDataFileBin;
                                // SetBaseDeviceDescription runs only when DeviceDescription is
                                // null, because || stops at the first true operand.
                                if (lcaApplicationData?.DeviceDescription != null || // bin file has already brought information...
                                    lcaApplicationData?.SetBaseDeviceDescription(device) == true) // ...or we can check online
                                {
                                    break;
                                }
                            }
                            // GetPdbIdEntries may return null. CheckPdbIds then compares without
                            // a device PDB ID.
                            var pdbids = GetPdbIdEntries(device);
                            // The GDC file's PDB text. CheckPdbIds rebuilds it from its first
                            // non-empty piece between "PDB" markers.
                            var pdBwithoutFwVersion = clsLoadableData.GetDataText(ApplicationDataIndex.PDB);
                            var result1 = CheckPdbIds (device, pdbids, pdBwithoutFwVersion,
                                lxdDeviceManufacturer.Identity.LanrovelSoftwareIdentification.TypedVersion.Major,
                                lxdDeviceManufacturer.Identity.LanrovelSoftwareIdentification.TypedVersion.Minor);
                            // Only an error result is kept. A passing GDC entry falls through to
                            // break and the loop goes on.
                            if (result1.HasError)
                            {
                                results.Add(result1);
                                return new ReadOnlyCollection<IResult<int>>(results);
                            }
                        }
                        break;
                }
            }
            // Reached only when no entry returned early, so the list then holds just this one code
            // 0 entry.
            results.Add(new Result<int>(0));
            return new ReadOnlyCollection<IResult<int>>(results);
        }

        /// <summary>
        /// Opens the file named by the data file as a device application preview, builds a device
        /// from it, and collects the parameter values a download would write. It then asks the
        /// target device's transfer strategy to verify those safety values. It returns code 1 when
        /// the preview device can't be created or the strategy reports an error or false. Otherwise
        /// it returns code 0, including when no IDeviceApplicationTransfer strategy exists for the
        /// device.
        /// </summary>
        private IResult<int> VerifySafetyVersion (IDevice device, IApplicationDataFile dataFile)
        {
            var deviceService = SystemManager.GetService<IDeviceApplicationManager>();
            // read LDA with safety data as preview from hard disc
            var lda = new FileInfo(dataFile.FullFileName);
            var preview =deviceService.OpenPreview(lda);
            var deviceWithSafety = deviceService.CreateDevice(preview, false);
            if (deviceWithSafety == null)
            {
                // A null device means the file could not be turned into a device, and the check
                // ends with code 1 and a fixed message.
                return new Result<int>(1, "Kann LDA nicht öffnen");
            }

            var deviceApp = deviceService.GetDeviceApplication(deviceWithSafety);
            // get all relevant safety parameters
            var parameters = SystemManager.GetService<IDeviceApplicationData>().GetParameterValuesAsDownloadPreview(deviceApp, deviceWithSafety);
            // device application has to be verified regarding safety state
            // so that a LDA can only be downloaded when it can be safety verified
            var strategy = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IDeviceApplicationTransfer>(device);
            // A device without a transfer strategy skips safety verification and passes.
            if (strategy != null)
            {
                var result = strategy.VerifySafetyData(device, parameters);
                // Both an error and a successful call whose ResultObject is false fail. The
                // message comes from the strategy's ErrorObject.
                if (result.HasError || !result.ResultObject)
                {
                    return new Result<int>(1, result.ErrorObject.ToString());
                }
            }

            // Code 0 here is not added to the caller's list, because the LDevApp branch keeps only
            // results with HasError.
            return new Result<int>(0);
        }

        /// <summary>
        /// Get the data content description of the software data files.
        /// </summary>
        /// <param name="device">A device, which the data files will be downloaded to.</param>
        /// <returns></returns>
        public IDataContentDescription GetDataContentDescription(IDevice device)
        {
            // Builds a new description object per call. CheckDeviceDescriptionAgainstApplication
            // reads its Version and DeviceType.
            return new DataContentDescription(device);
        }
        #endregion

        /// <summary>
        /// Checks device application against PDB from info.ini file
        /// </summary>
        /// <param name="device">Device to check</param>
        /// <param name="descriptionIds">description ids of device and modules</param>
        /// <param name="parameterFileIds">descriptor of comparison</param>
        /// <param name="majorVersion">Major firmware version</param>
        /// <param name="minorVersion">Minor firmware version</param>
        /// <returns>Result of compatibility check</returns>
        private static IResult<int> CheckPdbIds(IDevice device, ReadOnlyCollection<string> descriptionIds, string parameterFileIds,
            int majorVersion, int minorVersion)
        {
            // Manage Version handling on ConfigurationFile/DA/Appli... by removing version and ProjectName
            var initParameterFilesIds = parameterFileIds.Split(new[] { "PDB" }, StringSplitOptions.RemoveEmptyEntries);
            // Splitting on "PDB" with empty entries removed, then taking the first piece, drops a
            // leading marker and anything after a second marker. "PDBab12" gives "ab12", rebuilt
            // below as "PDBab12", and "PDBab12PDBcd" gives the same. Index 0 of descriptionIds is
            // the device's own PDB ID, never a module's.
            var devicePdbId = descriptionIds != null ? descriptionIds[0] : null;
            // An exact, case-sensitive match with the device's PDB ID passes at once. With a null
            // devicePdbId the compare is never equal, because the left side is never null.
            if (string.CompareOrdinal("PDB" + initParameterFilesIds[0], devicePdbId) == 0)
            {
                // Parameter file has no useful identification that might lead to wrong Version Check
                // or Version / Major Minor Build Revision / is identical now...
                return new Result<int>(0);
            }
            // if we have PDB code, we will check if there is a description that is fitting to the connected device
            if (CheckCompatibleDeviceDescription(device, "PDB" + initParameterFilesIds[0], majorVersion, minorVersion) != null)
            {
                // Passes when any matching description of the identified device has this PDB ID
                // and a firmware version not newer than the device's.
                return new Result<int>(0);
            }
            // From here on the check fails either way; only the code depends on whether a base
            // description could be used.
            var foundDeviceDescription = CheckIfBaseDeviceDescriptionCanBeUsed(device);
            if (foundDeviceDescription != null)
            {
                // Code 5010 names the usable description's product and its version with two digits
                // per part. For example, major 3 and minor 1 give "V03.01".
                var errorParameterFile = new[]
                {
                    foundDeviceDescription.ProductName,
                    string.Format(CultureSettings.RegionalSettings, "V{0:D2}.{1:D2}", foundDeviceDescription.Identity.Version.Major,
                        foundDeviceDescription.Identity.Version.Minor)
                };
                return new Result<int>(5010, errorParameterFile);
            }

            // Code 2000 carries the device's PDB ID, which may be null, and the PDB ID rebuilt
            // from the file.
            var errorParameterData = new[] { devicePdbId, "PDB" + initParameterFilesIds[0] };
            return new Result<int>(2000, errorParameterData);
        }

        /// <summary>
        /// Reads the PDB IDs and saves to dictionary
        /// </summary>
        /// <returns>Return read descriptor IDs of device and modules</returns>
        private static ReadOnlyCollection<string> GetPdbIdEntries(IDevice device)
        {
            // The device's own PDB ID is added first and module IDs follow, so index 0 always
            // refers to the device. CheckPdbIds relies on this order.
            var pdbIds = new List<string>();
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            var iLxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager> ();
            var lxdDevice = iLxdDescriptionManager.GetLxd(device);
            if (lxdDevice == null)
            {
                // Null, not an empty list, is returned when the device has no description, no
                // description information, or the module manager service is null. CheckPdbIds then
                // compares against a null ID.
                return null;
            }

            // The cast requires GetLxd to return an LXDElement. It is needed to reach the
            // enclosing LXD document, which holds the PDB ID.
            var lxdDescriptionInformation = ((LXDElement)(lxdDevice)).EnclosingLXD.DescriptionInformation;
            if (lxdDescriptionInformation == null)
            {
                return null;
            }
            pdbIds.Add(lxdDescriptionInformation.PDBID);
            var moduleManager = SystemManager.GetService<IDeviceModuleManager>();
            if (moduleManager == null)
            {
                return null;
            }
            foreach (var module in moduleManager.GetDeviceModules(device))
            {
                // Modules without description information are skipped. List positions after index
                // 0 therefore do not line up with module order.
                lxdDescriptionInformation =
                    ((LXDElement)(iLxdDescriptionManager.GetLxd(module))).EnclosingLXD.DescriptionInformation;
                //read LXDDescriptionInformation of device module
                if (lxdDescriptionInformation != null)
                {
                    pdbIds.Add(lxdDescriptionInformation.PDBID);
                }
            }

            return new ReadOnlyCollection<string>(pdbIds);
        }



        //---------------------------------------------------------------------------------------------
        /// <summary>
        /// Checks the LxdDevice against the LxdDevice from the loaded data.
        /// </summary>
        /// <param name="device">device from bus</param>
        /// <param name="dataFile">file to check against</param>
        /// <returns></returns>
        private IList<IResult<int>> CheckDeviceDescriptionAgainstApplication (IDevice device,
            IApplicationDataFile dataFile)
        {
            // Every error found is appended, so one call can report several codes. A single code 0
            // is added only when the list stays empty.
            var result = new List<IResult<int>>();
            var iLxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager> ();
            var lxdDevice = iLxdDescriptionManager.GetLxd(device);
            // Returns null rather than an empty list when the device has no description, the
            // module manager service is null, or no data file was given. Callers must handle null.
            if (lxdDevice == null)
            {
                return null;
            }

            var deviceModuleManager = SystemManager.GetService<IDeviceModuleManager>();
            if (deviceModuleManager == null)
            {
                return null;
            }

            if (dataFile == null)
            {
                return null;
            }

            // GDC files go through the same comparisons, but a firmware mismatch between device
            // and file is reported as code 11 instead of 5011.
            var checkTargetRelevantSecond = dataFile.DataType.InternalIndex != ApplicationIndexes.GdcFileLoader;
            // Switches on InternalIndex, whereas CheckDataDeviceCombination switches on Index.
            // Only these four internal indexes are compared; any other gives null.
            switch (dataFile.DataType.InternalIndex)
            {
                case ApplicationIndexes.GdcFileLoader:
                case ApplicationIndexes.LFileLoader:
                case ApplicationIndexes.ArchiveFileLoader:
                case ApplicationIndexes.LDevAppFileLoader:
                {
                    // Three versions take part. deviceXmlVersion comes from the content
                    // description, deviceVersion from the description's typed firmware version,
                    // and lcaDataVersion from the file's functional version text. Only their first
                    // two components are compared below.
                    var deviceXmlContent = GetDataContentDescription(device);
                    var deviceXmlVersion = deviceXmlContent.Version;
                    var deviceXmlVersionInformation = GetVersionList(deviceXmlVersion);
                    var deviceType = lxdDevice.Identity.LanrovelSoftwareIdentification.EncodedType;
                    var deviceVersion = new List<int>
                    {
                        lxdDevice.Identity.LanrovelSoftwareIdentification.TypedVersion.Major,
                        lxdDevice.Identity.LanrovelSoftwareIdentification.TypedVersion.Minor,
                        lxdDevice.Identity.LanrovelSoftwareIdentification.TypedVersion.Build,
                        lxdDevice.Identity.LanrovelSoftwareIdentification.TypedVersion.Revision
                    };
                    var lcaDataVersion = dataFile.GetDataText(ApplicationDataIndex.FunctionalVersion);
                    var lcaDataVersionInformation = GetVersionList(lcaDataVersion);

                    // Border case - if it is an LC9, then OS version ranges should match.
                    var checkTargetRelevant = true;
                    // When the content description's device type starts with "19", the two
                    // device-against-firmware checks further down are skipped. Every minor version
                    // is also reduced by GetPlainFwMinorVersion before comparison.
                    if ((deviceXmlContent != null) && (!string.IsNullOrEmpty(deviceXmlContent.DeviceType)) &&
                        (deviceXmlContent.DeviceType.StartsWith("19")))
                    {
                        checkTargetRelevant = false;
                        if (deviceVersion.Count > 1)
                        {
                            // Example: deviceVersion [2, 770, …] becomes [2, 3, …], because the
                            // major 2 is above 1 and (770 & 65280) >> 8 is 3.
                            deviceVersion[1] = GetPlainFwMinorVersion(deviceVersion);
                        }
                        if ((deviceXmlVersionInformation != null) && (deviceXmlVersionInformation.Count > 1))
                        {
                            deviceXmlVersionInformation[1] = GetPlainFwMinorVersion(deviceXmlVersionInformation);
                        }
                        if ((lcaDataVersionInformation != null) && (lcaDataVersionInformation.Count > 1))
                        {
                            lcaDataVersionInformation[1] = GetPlainFwMinorVersion(lcaDataVersionInformation);
                        }
                    }

                    // Configuration archives skip the version, slot, type, safety and credit
                    // checks. They pass when the device's encoded type matches the file's
                    // compatible device types text or is found by GetCompatibleValues, and when
                    // any non-empty compatible type ID equals the device type.
                    if (ApplicationDataType.GetLflSubTypeFromApplicationDataIndexString(dataFile.GetDataText(ApplicationDataIndex.LflSubType)) ==
                        ApplicationArchiveSubType.LcaConfig)
                    {
                        var compatibleDeviceTypesArray = dataFile.GetDataText(ApplicationDataIndex.CompatibleDeviceTypes);
                        if (!string.IsNullOrEmpty(compatibleDeviceTypesArray))
                        {
                            var check = true;
                            if (string.Compare(deviceType, compatibleDeviceTypesArray,
                                    StringComparison.OrdinalIgnoreCase) != 0)
                            {
                                check = false;
                                //only if we do not have an exact match, we want to check
                                //CheckIfLcaUploadHasChangedTypeKey
                                var dev =
                                    GetCompatibleValues(CompatibleValue.Type, device, dataFile);
                                // GetCompatibleValues lists the compatible types text plus the
                                // compatible devices of an LforceLoaderApplicationData file. It
                                // returns null for other file classes, which therefore get no
                                // second chance. Contains is case-sensitive, unlike the first
                                // comparison.
                                if ((dev != null) && (dev.Count > 0) && dev.Contains(deviceType))
                                {
                                    check = true;
                                }
                            }

                            if (!check)
                            {
                                var errorParameterIncompatibleData = new[] {deviceType, compatibleDeviceTypesArray};
                                // Code 2 carries the device type and the file's compatible types
                                // text.
                                result.Add (new Result<int> (2,
                                    errorParameterIncompatibleData));
                            }
                        }

                        var compatibleTypeId =
                            dataFile.GetDataText(ApplicationDataIndex.CompatibleTypeId);
                        if (!string.IsNullOrEmpty(compatibleTypeId) && (string.Compare(deviceType, compatibleTypeId,
                                                                            StringComparison.OrdinalIgnoreCase) != 0))
                        {
                            var errorParameterIncompatibleData = new[] {deviceType, compatibleTypeId};
                            result.Add (new Result<int> (2,
                                errorParameterIncompatibleData));
                        }
                        // The configuration branch returns here with its code 2 entries or a lone
                        // code 0.
                        if (result.Count == 0)
                        {
                            result.Add(new Result<int> (0)); 
                        }
                        return new List<IResult<int>>(result);
                    }

                    // A file version with fewer than two numeric parts, such as "3" or "3.x",
                    // cannot be compared and yields code 1 at once.
                    if ((lcaDataVersionInformation == null) || (lcaDataVersionInformation.Count < 2))
                    {
                        // ERROR: NO VALID PARAMETER FILE
                        var errorParameterMatchData = new[] { deviceXmlVersion, lcaDataVersion };

                        result.Add (new Result<int> (1,
                            errorParameterMatchData));
                        return new List<IResult<int>>(result);
                    }

                    // Likewise, a content description version with fewer than two numeric parts
                    // ends the check with code 1 entries.
                    if ((deviceXmlVersionInformation == null) || (deviceXmlVersionInformation.Count < 2))
                    {
                        // ERROR: NO DEVICE DESCRIPTION FILE
                        var errorParameterMatchData = new[] { deviceXmlVersion, lcaDataVersion };

                        result.Add (new Result<int> (1,
                            errorParameterMatchData));

                        result.Add (new Result<int> (1,
                            errorParameterMatchData));
                        return new List<IResult<int>>(result);
                    }

                    #region slot match

                    // Module type keys found on the device, filled by the slot loop. Each stays
                    // null when its slot type is not present, and a later module of the same slot
                    // type overwrites an earlier one.
                    string deviceTypeMMI = null;
                    string deviceTypeMCI = null;
                    string mciVersion = null;
                    string ident1CI = null;
                    string deviceTypeSafety = null;

                    //read device module combination from device
                    var slotInformationList = deviceModuleManager.GetDeviceModules (device);
                    var containsSafetyCodeList = false;
                    foreach (var module in slotInformationList)
                    {
                        // combination of device and modules
                        var slot = deviceModuleManager.GetSlot(module);
                        // A module in one of the slot types below must have a description, since
                        // its Identity is read without a null check.
                        var lxd = iLxdDescriptionManager.GetLxd (module);
                        if (slot.Type == "MXI9400")
                        {
                            if (slot.Offset == 13000)
                            {
                                deviceTypeMCI = lxd.Identity.LanrovelSoftwareIdentification.EncodedType;
                            }

                            if (slot.Offset == 14000)
                            {
                                ident1CI = lxd.Identity.LanrovelSoftwareIdentification.EncodedType;
                            }
                        }
                        else if (slot.Type == "MMI9400")
                        {
                            deviceTypeMMI = lxd.Identity.LanrovelSoftwareIdentification.EncodedType;
                        }
                        else if (slot.Type == "MSI9400" || slot.Type == "MSI8400")
                        {
                            deviceTypeSafety = lxd.Identity.LanrovelSoftwareIdentification.EncodedType;
                            if ((lxd.CodeList != null) && (lxd.CodeList.Codes != null))
                            {
                                // The flag reflects the last safety module seen. It is true when
                                // that module's code list holds at least one code.
                                containsSafetyCodeList = lxd.CodeList.Codes.Count > 0;
                            }
                        }
                        else if (slot.Type == "MCI8400")
                        {
                            deviceTypeMCI = lxd.Identity.LanrovelSoftwareIdentification.EncodedType;
                            // Only an MCI8400 module supplies a version. The minimum version check
                            // below is therefore skipped when the MCI type came from an MXI9400
                            // slot at offset 13000.
                            mciVersion = lxd.Identity.LanrovelSoftwareIdentification.Version;
                        }
                    }

                    #endregion

                    #region monitoring

                    // The content description is compared with the file, and an error is raised
                    // only when the description is older. Example: description 2.3 with file 2.5
                    // gives code 1; description 3.0 with file 2.5 differs but adds nothing.
                    if ((deviceXmlVersionInformation[0] != lcaDataVersionInformation[0]) ||
                        (deviceXmlVersionInformation[1] != lcaDataVersionInformation[1]))
                    {
                        var errorParameterFile = new [] {deviceXmlVersion, lcaDataVersion};
                        if (deviceXmlVersionInformation[0] < lcaDataVersionInformation[0])
                        {
                            result.Add (new Result<int> (1,
                                errorParameterFile));
                        }
                        if ((deviceXmlVersionInformation[0] == lcaDataVersionInformation[0]) &&
                            (deviceXmlVersionInformation[1] < lcaDataVersionInformation[1]))
                        {
                            result.Add (new Result<int> (1,
                                errorParameterFile));
                        }
                    }

                    // Device firmware is compared with the content description, except in the "19"
                    // case. Device 4.1 with description 4.0 gives code 10; device 4.0 with
                    // description 4.1 does not.
                    if (checkTargetRelevant)
                    {
                        if ((deviceXmlVersionInformation[0] != deviceVersion[0]) ||
                            (deviceXmlVersionInformation[1] != deviceVersion[1]))
                        {
                            var errorParameterFile = new[] { lxdDevice.Identity.LanrovelSoftwareIdentification.Version, deviceXmlVersion };
                            if (deviceXmlVersionInformation[0] < deviceVersion[0])
                            {
                                result.Add (new Result<int> (10,
                                    errorParameterFile));
                            }
                            if ((deviceXmlVersionInformation[0] == deviceVersion[0]) &&
                                (deviceXmlVersionInformation[1] < deviceVersion[1]))
                            {
                                result.Add (new Result<int> (10,
                                    errorParameterFile));
                            }
                        }
                    }

                    // An error is raised when the file needs a newer major, or a newer minor
                    // within the same major, than the device firmware: 5011, or 11 for GDC files.
                    // Example: device 4.1 with file 4.2 fails; device 5.0 with file 4.2 passes.
                    if (checkTargetRelevant)
                    {
                        if ((deviceVersion[0] != lcaDataVersionInformation[0]) ||
                            (deviceVersion[1] != lcaDataVersionInformation[1]))
                        {
                            var errorParameterFile = new[] { lxdDevice.Identity.LanrovelSoftwareIdentification.Version, lcaDataVersion };
                            if (deviceVersion[0] < lcaDataVersionInformation[0])
                            {
                                result.Add (new Result<int> (checkTargetRelevantSecond
                                        ? 5011
                                        : 11,
                                    errorParameterFile));
                            }
                            if ((deviceVersion[0] == lcaDataVersionInformation[0]) &&
                                (deviceVersion[1] < lcaDataVersionInformation[1]))
                            {
                                result.Add (new Result<int> (checkTargetRelevantSecond
                                        ? 5011
                                        : 11,
                                    errorParameterFile));
                            }
                        }
                    }

                    // The file's target text must equal the device's encoded type ignoring case,
                    // or be accepted by TypeCheckSpecials. Otherwise code 2 names the product with
                    // its type, plus the target text.
                    var dataType = dataFile.GetDataText(ApplicationDataIndex.TargetInformation);
                    if ((string.Compare(deviceType, dataType, StringComparison.OrdinalIgnoreCase) != 0) &&
                        !TypeCheckSpecials(deviceType, dataType))
                    {
                        var errorParameterFile = new[]
                        {
                            lxdDevice.Identity.ProductName + " (" + deviceType + ")",
                            dataFile.GetDataText(ApplicationDataIndex.TargetInformation)
                        };
                        result.Add (new Result<int> (2, errorParameterFile));
                    }

                    // Four groups of checks follow, each with its own code. The file's MMI key is
                    // compared with the MCI type (3), the CI key with the MXI9400 offset-14000
                    // type (4), the MSI key with the MMI type (5), and the MSI/MXI key with the
                    // safety type (6). Each group fails when only one side is present, or when
                    // both differ beyond the listed exceptions.
                    var mmi1 = dataFile.GetDataText(ApplicationDataIndex.MmiTypeKey);
                    if (!string.IsNullOrEmpty(mmi1) && string.IsNullOrEmpty(deviceTypeMCI))
                    {
                        var errorParameterIncompatibleData = new[] {string.Empty, mmi1};
                        // An empty string stands for the side that has no value, here the device.
                        result.Add (new Result<int> (3, errorParameterIncompatibleData));
                    }

                    if (!string.IsNullOrEmpty(deviceTypeMCI) && string.IsNullOrEmpty(mmi1))
                    {
                        var errorParameterIncompatibleData = new[] {deviceTypeMCI, string.Empty};
                        result.Add (new Result<int> (3, errorParameterIncompatibleData));
                    }

                    if (!string.IsNullOrEmpty(deviceTypeMCI) && !string.IsNullOrEmpty(mmi1))
                    {
                        // A differing MMI key is still accepted when typeKeyReplacements maps the
                        // file's key to the device's MCI type. That case then goes on to the
                        // minimum version check.
                        if (string.Compare(deviceTypeMCI, mmi1, StringComparison.OrdinalIgnoreCase) != 0 &&
                            !CheckIncompatibilities(deviceTypeMCI, mmi1))
                        {
                            var errorParameterIncompatibleData = new[] {deviceTypeMCI, mmi1};
                            result.Add (new Result<int> (3, errorParameterIncompatibleData));
                        }
                        else
                        {
                            // module firmware has to be the same or newer than required by the data file
                            var requiredMciVersion = dataFile.GetDataText(ApplicationDataIndex.MciMinVersion);
                            if (!string.IsNullOrEmpty(mciVersion) && !string.IsNullOrEmpty(requiredMciVersion))
                            {
                                // Both versions are split on dots and only the first two parts
                                // count. Module 2.1 against required 2.0 passes; 1.9 against 2.0
                                // fails with code 3, as does any version with a single part.
                                var moduleVersionParts = mciVersion.Split(new[] {'.'});
                                var requiredVersionParts = requiredMciVersion.Split(new[] {'.'});
                                var moduleVersion = new List<int>();
                                var requiredVersion = new List<int>();
                                foreach (var part in moduleVersionParts)
                                {
                                    moduleVersion.Add(Convert.ToInt32(part, CultureInfo.InvariantCulture));
                                }
                                foreach (var part in requiredVersionParts)
                                {
                                    requiredVersion.Add(Convert.ToInt32(part, CultureInfo.InvariantCulture));
                                }

                                var isVersionSufficient = false;
                                if ((moduleVersion.Count >= 2) && (requiredVersion.Count >= 2))
                                {
                                    if (moduleVersion[0] > requiredVersion[0])
                                    {
                                        isVersionSufficient = true;
                                    }
                                    else if ((moduleVersion[0] == requiredVersion[0]) && (moduleVersion[1] >= requiredVersion[1]))
                                    {
                                        isVersionSufficient = true;
                                    }
                                }

                                if (!isVersionSufficient)
                                {
                                    var errorParameterIncompatibleData = new[] {mciVersion, requiredMciVersion};
                                    result.Add (new Result<int> (3, errorParameterIncompatibleData));
                                }
                            }
                        }
                    }

                    var ci1 =
                        dataFile.GetDataText(ApplicationDataIndex.CiTypeKey);
                    if (!string.IsNullOrEmpty(ci1) && string.IsNullOrEmpty(ident1CI))
                    {
                        // The first value is empty because no module was found in the MXI9400 slot
                        // at offset 14000.
                        var errorParameterIncompatibleData = new[] {"", ci1};
                        result.Add (new Result<int> (4, errorParameterIncompatibleData));
                    }

                    if (!string.IsNullOrEmpty(ident1CI) && string.IsNullOrEmpty(ci1))
                    {
                        var errorParameterIncompatibleData = new[] {ident1CI, ""};
                        result.Add (new Result<int> (4, errorParameterIncompatibleData));
                    }

                    if (!string.IsNullOrEmpty(ident1CI) && !string.IsNullOrEmpty(ci1) &&
                        (string.Compare(ident1CI, ci1, StringComparison.OrdinalIgnoreCase) != 0))
                    {
                        var errorParameterIncompatibleData = new[] {ident1CI, ci1};
                        result.Add (new Result<int> (4, errorParameterIncompatibleData));
                    }

                    var ms1 = dataFile.GetDataText(ApplicationDataIndex.MsiTypeKey);
                    if (!string.IsNullOrEmpty(ms1) && string.IsNullOrEmpty(deviceTypeMMI))
                    {
                        var errorParameterIncompatibleData = new[] {string.Empty, ms1};
                        result.Add (new Result<int> (5, errorParameterIncompatibleData));
                    }

                    if (!string.IsNullOrEmpty(deviceTypeMMI) && string.IsNullOrEmpty(ms1))
                    {
                        var errorParameterIncompatibleData = new[] { deviceTypeMMI, string.Empty };
                        result.Add (new Result<int> (5, errorParameterIncompatibleData));
                    }

                    if (!string.IsNullOrEmpty(deviceTypeMMI) && !string.IsNullOrEmpty(ms1) &&
                        (string.Compare(deviceTypeMMI, ms1, StringComparison.OrdinalIgnoreCase) != 0))
                    {
                        // A differing MSI key passes only when both keys share their first six
                        // characters, ignoring case, and the integer after them is larger on the
                        // device. Device "ABCDEF12" with file "ABCDEF10" passes. Device "ABCDEF09"
                        // fails with code 5, as does any key whose tail is not an integer.
                        var isIncompatibleFlag = false;
                        var typeInProjectStr = deviceTypeMMI.Substring(0, 6);
                        if (int.TryParse(deviceTypeMMI.Substring(6, deviceTypeMMI.Length - 6), out var typeInProjectVarint))
                        {
                            var typeInApplicationStr = ms1.Substring(0, 6);
                            if (int.TryParse(ms1.Substring(6, ms1.Length - 6), out var typeInApplicationVarint))
                            {
                                if ((string.Compare(typeInProjectStr, typeInApplicationStr,
                                            StringComparison.OrdinalIgnoreCase) == 0) &&
                                    (typeInProjectVarint > typeInApplicationVarint))
                                {
                                    isIncompatibleFlag = true;
                                }
                            }
                        }

                        if (!isIncompatibleFlag)
                        {
                            var errorParameterIncompatibleData = new[] {deviceTypeMMI, ms1};
                            result.Add (new Result<int> (5, errorParameterIncompatibleData));
                        }
                    }

                    // The safety module type from an MSI9400 or MSI8400 slot is compared with this
                    // key. Code 6 is raised when only one side is present or the types differ.
                    var ms = dataFile.GetDataText(ApplicationDataIndex.MsiMxiTypeKey);
                    if (!string.IsNullOrEmpty(ms) && string.IsNullOrEmpty(deviceTypeSafety))
                    {
                        var errorParameterIncompatibleData = new[] {string.Empty, ms};
                        result.Add (new Result<int> (6, errorParameterIncompatibleData));
                    }

                    if (!string.IsNullOrEmpty(deviceTypeSafety) && string.IsNullOrEmpty(ms))
                    {
                        var errorParameterIncompatibleData = new[] {deviceTypeSafety, string.Empty};
                        result.Add (new Result<int> (6, errorParameterIncompatibleData));
                    }

                    if (!string.IsNullOrEmpty(deviceTypeSafety) && !string.IsNullOrEmpty(ms))
                    {
                        if (string.Compare(deviceTypeSafety, ms, StringComparison.OrdinalIgnoreCase) != 0)
                        {
                            var errorParameterIncompatibleData = new[] {deviceTypeSafety, ms};
                            // missmatch between safety module in device and in application data file
                            result.Add (new Result<int> (6,
                                errorParameterIncompatibleData));
                        }
                        else
                        {
                            // With matching types, a safety module whose code list is non-empty
                            // always adds an entry. It adds 5007 when the file brings safety data
                            // abstracts and 5006 when it does not. Without a code list, nothing is
                            // added.
                            if (containsSafetyCodeList)
                            {
                                if ((dataFile.SafetyDataAbstractFiles != null) &&
                                    (dataFile.SafetyDataAbstractFiles.Count > 0))
                                {
                                    var errorParameterIncompatibleData = new[] {deviceTypeSafety, ms};
                                    // a safety module is inserted and the application that has to be downloaded is containing safety data
                                    result.Add (new Result<int> (5007,
                                        errorParameterIncompatibleData));
                                }
                                else
                                {
                                    // a safety module is inserted and the application that has to be downloaded is not containing safety data
                                    var errorParameterIncompatibleData = new[] {deviceTypeSafety, ms};
                                    result.Add (new Result<int> (5006,
                                        errorParameterIncompatibleData));
                                }
                            }
                        }
                    }

                    #endregion

                    var applicationCredit =
                        dataFile.GetDataText(ApplicationDataIndex.ApplicationCredit);
                    // The credit check runs only when the file states a credit that parses as an
                    // unsigned integer with invariant culture. An empty or negative text skips it.
                    if (!string.IsNullOrEmpty(applicationCredit) &&
                        uint.TryParse(applicationCredit, System.Globalization.NumberStyles.Integer,
                            CultureInfo.InvariantCulture, out uint applicationCreditNeeded))
                    {
                        var applicationCreditResult = CheckApplicationCredit(device, applicationCreditNeeded);
                        // Only failing credit results are kept, so a passing credit check does not
                        // prevent the final code 0.
                        if (applicationCreditResult.HasError)
                        {
                            result.Add(applicationCreditResult);
                        }
                    }

                    if (result.Count == 0)
                    {
                        result.Add(new Result<int>(0));
                    }

                    return new List<IResult<int>>(result);
                }
            }

            // Reached for internal indexes outside the four compared types.
            return null;
        }

        /// <summary>
        /// get plain firmware minor version without any major information 
        /// </summary>
        /// <param name="version">version with major and minor in it</param>
        /// <returns>plain firmware minor version</returns>
        private int GetPlainFwMinorVersion(IList<int> version)
        {
            // Lists shorter than two entries yield 0.
            if ((version == null) || (version.Count < 2))
            {
                return 0;
            }
            // When the major is above 1 or the minor is above 255, bits 8 to 15 of the minor are
            // returned. Examples: [1, 515] gives (515 & 65280) >> 8 = 2, [2, 7] gives 0, and [1,
            // 7] stays 7.
            if ((version[0] > 1) || (version[1] > 255))
            {
                return (version[1] & 65280) >> 8;
            }
            return version[1];
        }

        /// <summary>
        /// Gets a list with the version integers for the given version string.
        ///     example: 01.02.03 leads to the following list: [1,2,3]
        /// </summary>
        /// <param name="versionString">The string to use.</param>
        /// <returns>Ordered list of integers or null if there is no valid version string</returns>
        private IList<int> GetVersionList(string versionString)
        {
            if (string.IsNullOrEmpty(versionString))
            {
                return null;
            }

            // Parsing stops at the first part that is not an int and keeps the parts before it.
            // "4.2.x.1" gives [4, 2], and "x.1" gives an empty list rather than null, so callers
            // test Count.
            var splittedStringArray = versionString.Split (new[] {'.'});
            if (!splittedStringArray.Any ())
            {
                return null;
            }

            var returnList = new List<int> ();

            foreach (var currentElement in splittedStringArray)
            {
                if (!int.TryParse (currentElement, out var currNumber))
                {
                    // aborting loop
                    break;
                }

                returnList.Add (currNumber);
            }

            return returnList;
        }

        /// <summary>
        /// Check if the type key stored in the PC device description is fitting to the one that is stored in the file database
        /// This can happen because of licenses that are activated
        /// In seldom cases specials are handled in the program code
        /// </summary>
        /// <param name="typeKeyFromIdent">coded product code in data file</param>
        /// <param name="typeFromProjectExportList">coded product code in project</param>
        /// <returns></returns>
        private bool TypeCheckSpecials (string typeKeyFromIdent, string typeFromProjectExportList)
        {
            // Called with the device's encoded type as typeKeyFromIdent and the file's target text
            // as typeFromProjectExportList. An empty value on either side never matches.
            var isOk = false;
            if (string.IsNullOrEmpty(typeKeyFromIdent) || string.IsNullOrEmpty(typeFromProjectExportList))
            {
                return false;
            }

            // When both keys have the #-separated layout, the result depends only on their
            // application-neutral parts, and the rules below are not consulted. Keys that differ
            // only in the variable code after the second '#' therefore match.
            if (EvaluateIdentificationDataFromDescription (typeKeyFromIdent, out var u32CompletedEncodedType,
                    out var applicationNeutralPart, out var productCodeComplete) ==
                true)
            {
                if (EvaluateIdentificationDataFromDescription (typeFromProjectExportList, out var appliTypeKey,
                        out var appliNeutralPart, out var completeProductCode))
                {
                    return applicationNeutralPart == appliNeutralPart;
                }
            }

            // Otherwise, the file's key may be the device key with "-001" appended. Device "ABC"
            // and file "abc-001" match, ignoring case.
            if (typeFromProjectExportList.EndsWith("-001",
                    StringComparison.OrdinalIgnoreCase)
                && (string.Compare(typeKeyFromIdent,
                        typeFromProjectExportList.Substring(
                            0, typeFromProjectExportList.Length - "-001".Length),
                        StringComparison.OrdinalIgnoreCase) == 0))
            {
                isOk = true;
            }

            // One fixed pair of keys is also accepted, in this direction only.
            if ( string.Compare (typeFromProjectExportList, "E84DFGSL", StringComparison.OrdinalIgnoreCase) == 0 &&
                 string.Compare (typeKeyFromIdent, "E84DFGHL", StringComparison.OrdinalIgnoreCase) == 0)
            {
                isOk = true;
            }

            return isOk;
        }

        /// <summary>
        /// Checks whether the type key from the loaded data has a known replacement matching the device module.
        /// </summary>
        /// <param name="slot1">device data from description</param>
        /// <param name="slot1FromXml">device data from loaded data</param>
        /// <returns>true if the replacement type key matches</returns>
        private bool CheckIncompatibilities(string slot1, string slot1FromXml)
        {
            // True only when the file's key is a dictionary key, with exact case, and its mapped
            // value equals the device type ignoring case. The reverse mapping is not accepted.
            if (typeKeyReplacements.ContainsKey(slot1FromXml) && string.Compare(typeKeyReplacements[slot1FromXml], slot1, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }

            return false;
        }
        //---------------------------------------------------------------------------------------------

        /// <summary>
        /// Checks if the given device can be connected with another description
        /// </summary>
        /// <param name="device">base device from bus</param>
        /// <param name="pdbId">PDB file ID as reference</param>
        /// <param name="majorVersion">Firmware major version</param>
        /// <param name="minorVersion">Firmware minor version</param>
        /// <returns>Description that has to be used for device instead or null if non was found</returns>
        private static IDeviceDescription CheckCompatibleDeviceDescription(IDevice device, string pdbId, int majorVersion, int minorVersion)
        {
            var farmanager = SystemManager.GetService<IConnectionManager>();
            var iLxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager> ();
            // Without either service the method returns null, which CheckPdbIds treats as no
            // usable alternative.
            if ((farmanager == null) || (iLxdDescriptionManager == null))
            {
                return null;
            }

            var idResult = farmanager.GetIdentificationResult(device);

            // Returns the first description, in identification order, whose PDB ID equals pdbId
            // ignoring case and whose firmware is not newer than the given version.
            foreach (var description in idResult.MatchingDescriptions)
            {
                var deviceXml = iLxdDescriptionManager.GetLxd(description);
                // check for PDB match
                if (deviceXml != null)
                {
                    // The same LXDElement cast as in GetPdbIdEntries gives access to the
                    // description's PDB ID.
                    var deviceXmlInformation = ((LXDElement)(deviceXml)).EnclosingLXD.DescriptionInformation;
                    if ((deviceXmlInformation != null) &&
                        (string.Compare(deviceXmlInformation.PDBID, pdbId, StringComparison.OrdinalIgnoreCase) == 0) &&
                        (deviceXml.Device.Identity.LanrovelSoftwareIdentification.TypedVersion.Major <= majorVersion)
                        )
                    {
                        // check firmware version as well to be the same or older
                        if ((deviceXml.Device.Identity.LanrovelSoftwareIdentification.TypedVersion.Major != majorVersion)
                            || (deviceXml.Device.Identity.LanrovelSoftwareIdentification.TypedVersion.Minor <= minorVersion)
                            )
                        {
                            // The major must be lower, or equal with a minor not above. For device
                            // firmware 3.2, descriptions 2.9 and 3.1 qualify, while 3.3 and 4.0 do
                            // not.
                            return description;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Checks if the given device can be connected with a base description in query
        /// </summary>
        /// <param name="device">base device from bus</param>
        /// <returns>Description that has to be used for device instead or null if non was found</returns>
        private static IDeviceDescription CheckIfBaseDeviceDescriptionCanBeUsed(IDevice device)
        {
            var farmanager = SystemManager.GetService<IConnectionManager>();
            var iLxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager> ();
            if ((farmanager == null) || (iLxdDescriptionManager == null))
            {
                return null;
            }

            var idResult = farmanager.GetIdentificationResult(device);
            // Only the identification's selected description is considered, never the other
            // matching descriptions.
            var description = idResult.SelectedDescription;
            if (description == null)
            {
                return null;
            }

            // Only devices that support program BIN download can use a base description. Their
            // selected description needs description information and an empty ProjectName
            // property.
            if (IsPlc(device))
            {
                var deviceXml = iLxdDescriptionManager.GetLxd(description);
                if (deviceXml == null)
                {
                    return null;
                }

                var deviceXmlInformation = ((LXDElement)(deviceXml)).EnclosingLXD.DescriptionInformation;
                if (deviceXmlInformation == null)
                {
                    return null;
                }

                if (string.IsNullOrEmpty (deviceXml.Device.Identity.LanrovelSoftwareIdentification.GetPropertyValue ("ProjectName")))
                {
                    return description;
                }
            }

            return null;
        }

        /// <summary>
        /// Get additional compatibility data form the data file.
        /// </summary>
        /// <param name="compatibleValue">the kind of compatible data to get</param>
        /// <param name="device">Device to be loaded</param>
        /// <param name="dataFile">The application data file provided with data.</param>
        /// <returns>Collection with all requested values or null if not avaiable.</returns>
        public ReadOnlyCollection<string> GetCompatibleValues(CompatibleValue compatibleValue, IDevice device, IApplicationDataFile dataFile)
        {
            var results = new List<string>();
            // The extra lists are read only from LforceLoaderApplicationData files.
            var lFileLoader = dataFile as LforceLoaderApplicationData;

            switch (compatibleValue)
            {
                case CompatibleValue.Type:
                    {
                        // The compatible device types text always comes first in the Type list,
                        // followed by the file's compatible device entries.
                        var typeKey = dataFile.GetDataText(ApplicationDataIndex.CompatibleDeviceTypes);
                        if (string.IsNullOrEmpty(typeKey))
                        {
                            return null;
                        }
                        else
                        {
                            results.Add(typeKey);
                        }

                        // For any other file class, null is returned and the value already
                        // collected is dropped.
                        if (lFileLoader == null)
                        {
                            return null;
                        }

                        var compatibilityPdbFiles = lFileLoader.GetCompatibleDevices;
                        if ((compatibilityPdbFiles == null) || (compatibilityPdbFiles.Count == 0))
                        {
                            return new ReadOnlyCollection<string>(results);
                        }

                        results.AddRange(compatibilityPdbFiles);
                        return new ReadOnlyCollection<string>(results);
                    }
                case CompatibleValue.License:
                    {
                        var iLxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager> ();
                        var lxdDeviceManufacturer = iLxdDescriptionManager.GetLxd(device);
                        if (lxdDeviceManufacturer == null)
                        {
                            return null;
                        }

                        var typeString = lxdDeviceManufacturer.Identity.LanrovelSoftwareIdentification.EncodedType;
                        var typeKey = dataFile.GetDataText(ApplicationDataIndex.CompatibleDeviceTypes);
                        if (string.IsNullOrEmpty(typeKey))
                        {
                            return null;
                        }

                        // The file's own compatible license is included only when its compatible
                        // types text equals the device's encoded type, ignoring case. Licenses for
                        // that type from the file's list are added either way.
                        if (string.Compare(typeKey, typeString, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            results.Add(dataFile.GetDataText(ApplicationDataIndex.CompatibleLicense));
                        }

                        if (lFileLoader == null)
                        {
                            return null;
                        }

                        var compatibilityLicenseFiles = lFileLoader.GetLicenses(typeString);
                        if ((compatibilityLicenseFiles == null) || (compatibilityLicenseFiles.Count == 0))
                        {
                            return new ReadOnlyCollection<string>(results);
                        }

                        results.AddRange(compatibilityLicenseFiles);
                        return new ReadOnlyCollection<string>(results);
                    }
            }

            // CompatibleValue members other than Type and License yield an empty collection.
            return new ReadOnlyCollection<string>(results);
        }

        /// <summary>
        /// Checks whether the device is a PLC
        /// </summary>
        /// <param name="device">Device in question</param>
        /// <returns>True if this is a PLC</returns>
        private static bool IsPlc(IDevice device)
        {
            var plcdl = SystemManager.GetService<IProgramBinFileDownload>();
            // Without the download service the device is not treated as a PLC.
            return (plcdl != null) && plcdl.HasProgramBinFileDownload(device);
        }

        /// <summary>
        /// Checks the application credit of a device, if such exists at all
        /// </summary>
        /// <param name="device">MCI device to check (obviously also IDevice)</param>
        /// <param name="dataApplicationCredit">required application credit of the application that has to be loaded into the device</param>
        /// <returns>result telling whether the application credit is sufficient or not</returns>
        private IResult<int> CheckApplicationCredit(IDevice device, uint dataApplicationCredit)
        {
            // Code 9, with the required credit and an empty second value, is returned when the
            // device has no transfer extension or the extension reports no credit support. Such a
            // device fails whenever a credit is required.
            var applicationFilesTransferExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IApplicationFilesTransferExtension>(device);
            // can we even request the application credit?
            if (applicationFilesTransferExtension == null)
            {
                return new Result<int>(9, new[] { dataApplicationCredit.ToString(CultureSettings.RegionalSettings), string.Empty });
            }
            if (!applicationFilesTransferExtension.HasApplicationCredit)
            {
                // device type is not supporting application credit
                return new Result<int>(9, new[] { dataApplicationCredit.ToString(CultureSettings.RegionalSettings), string.Empty });
            }

            //ok, we can request the application credit
            var deviceApplicationCredit = applicationFilesTransferExtension.AvailableApplicationCredit;

            // A required credit equal to the available credit passes. Needing 5 with 5 available
            // gives 0; needing 6 gives 5009 with both numbers.
            var isCompatible = dataApplicationCredit <= deviceApplicationCredit;
            if (!isCompatible)
            {
                return new Result<int>(5009, new[] { dataApplicationCredit.ToString(CultureSettings.RegionalSettings), deviceApplicationCredit.ToString(CultureSettings.RegionalSettings) });
            }
            return new Result<int>(0);
        }

        /// <summary>
        /// Evaluates the application's identification data read from a target device's typekey.
        /// </summary>                          
        /// <param name="typeIdent">The original string parameter returned by typekey reading.</param>
        /// <param name="u32CompletedEncodedType">Retrieves the product code data structure identifier (#) completed by the product code as a 32bit value. No special characters (#) are considered.</param>
        /// <param name="applicationNeutralPart">Retrieves the concatenated data structure identifier (#) and product type only. This skips the product code information of concatenated typekeys.</param>
        /// <param name="productCodeComplete">Denotes whether the product code could be identified by conversion or not (not all characters are numerical characters). This information is often not available.</param>
        /// <returns></returns>
        private static bool EvaluateIdentificationDataFromDescription(string typeIdent, out uint u32CompletedEncodedType, out uint applicationNeutralPart, out bool productCodeComplete)
        {
            // Outputs are set first, so every false return leaves 0, 0 and true.
            u32CompletedEncodedType = 0;
            applicationNeutralPart = 0;
            productCodeComplete = true;

            // The expected layout is four characters, '#', six characters, '#', then the rest,
            // which may be empty. With '#' at positions 4 and 11 and exactly three parts, part 0
            // has four characters and part 1 has six.
            if (12 > typeIdent.Length)
            {
                // string is too short: incompatibility
                return false;
            }

            if (!typeIdent[4].Equals('#')
                || !typeIdent[11].Equals('#'))
            {
                // no delimiter '#' found in the expected position: invalid string
                return false;
            }

            var typeArray = typeIdent.Split(new[] {'#'}, StringSplitOptions.None);
            // An additional '#' anywhere makes more than three parts and is rejected.
            if (3 != typeArray.Length)
            {
                // we want to see three numbers separated by two '#' delimiters: corrupt string
                return false;
            }

            // Part 0 is read as hexadecimal, so "00A1" gives 161.
            if (!uint.TryParse(typeArray[0], System.Globalization.NumberStyles.HexNumber,
                    CultureSettings.InvariantSettings, out uint productNeutralType))
            {
                // product type could not be identified
                return false;
            }

            uint productCode = 0;

            // The six characters of part 1 are read as a binary number, most significant first, so
            // "101001" gives 41. Any character other than '0' or '1' rejects the key.
            for (var i = 0; i <= 5; i++)
            {
                productCode <<= 1;
                if (typeArray[1][i] == '1')
                {
                    productCode++;
                }
                else if (typeArray[1][i] != '0')
                {
                    // not binary ('0' or '1')
                    return false;
                }
            }

            // Shifting by six makes room for the six bits: 161 << 6 plus 41 gives 10345.
            applicationNeutralPart = (productNeutralType << 6) + productCode;

            // Part 2 may hold digits only, with no sign, spaces or separators. An empty or
            // non-numeric part keeps productCodeVariable at 0 and marks productCodeComplete false,
            // but the method still succeeds.
            if (!uint.TryParse(typeArray[2], System.Globalization.NumberStyles.None,
                CultureSettings.InvariantSettings, out uint productCodeVariable))
            {
                // product code could not be identified
                productCodeComplete = false;
            }

            // The neutral part moves up ten bits and the variable code is added. For
            // "00A1#101001#5", 10345 << 10 plus 5 gives 10593285. TypeCheckSpecials reads only
            // applicationNeutralPart.
            u32CompletedEncodedType = (applicationNeutralPart << 10) + productCodeVariable;

            return true;
        }
    }
}
