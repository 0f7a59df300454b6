/*
 * Decides whether a device can take an application data set by querying the transfer services
 * registered with SystemManager. GetSupportedDownloads lists the transfer kinds a device offers.
 * CheckIfDeviceSupportsDownload walks the set's files and returns the first incompatibility as a
 * numeric code plus the device and data names. The SetCheckResultText overloads turn such a code
 * into a resource text. CheckDescription compares the online identification with the loaded
 * description. The class holds no state and resolves its services on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterFileManager;
using Lanrovel.Services.Communication;
using Lanrovel.Services.Device;
using Lanrovel.Services.ApplicationData;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.CurveLC7FileTransfer;
using Lanrovel.Services.LforceFilesTransfer;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ParameterSetTransfer;
using Lanrovel.Services.ProgramBinFileTransfer;

namespace Lanrovel.DriveServer
{
    /// <summary>
    /// This class checks if device and data match
    /// </summary>
    internal static class DeviceDataChecks
    {
        /// <summary>
        /// Get the supported transfers for the given device
        /// </summary>
        public static IList<DownloadHandling> GetSupportedDownloads(IDevice device)
        {
            // A transfer kind is added only when its service is registered and reports support for
            // the device. The order is always Lfl, Gdc, BinLC9, LC7. A device that supports none
            // yields an empty list, not null.
            List<DownloadHandling> downloads = new List<DownloadHandling>();

            ILforceProjectFilesDownload lflTransfer = SystemManager.GetService<ILforceProjectFilesDownload>();
            if(lflTransfer != null && lflTransfer.HasLforceProjectFilesDownload(device))
            {
                downloads.Add(new DownloadHandling(TransferType.LflTransfer));
            }

            ICompleteParameterSetDownload gdcTransfer = SystemManager.GetService<ICompleteParameterSetDownload>();
            if (gdcTransfer != null && gdcTransfer.HasParameterSetDownload(device))
            {
                downloads.Add(new DownloadHandling(TransferType.GdcTransfer));
            }

            IProgramBinFileDownload lc9Transfer = SystemManager.GetService<IProgramBinFileDownload>();
            if (lc9Transfer != null && lc9Transfer.HasProgramBinFileDownload(device))
            {
                downloads.Add(new DownloadHandling(TransferType.BinLC9Transfer));
            }
            
            ICurveLC7FileDownload lc7Transfer = SystemManager.GetService<ICurveLC7FileDownload>();
            if (lc7Transfer != null && lc7Transfer.HasCurveLC7FileDownload(device))
            {
                downloads.Add(new DownloadHandling(TransferType.LC7Transfer));
            }

            return downloads;
        }

        /// <summary>
        /// Check if the current device has the capacity to download the current appliaction
        /// </summary>
        /// <param name="currentDevice">The device attached to the workbench plugin</param>
        /// <returns>
        /// 0 without error object: OK
        /// 0 with device and data names: download of a contained file type not supported
        /// 1: internal error
        /// 7: parameter set download of the application not supported
        /// 1000: device has no second flash for the curve data
        /// </returns>
        public static IResult<int> CheckIfDeviceSupportsDownload(IDevice currentDevice, IApplicationDataSet applicationData)
        {
            // Both guards return code 1 before any device property is read. An empty data set
            // counts as an error, not as nothing to check.
            if (!SystemManager.IsInitialized)
            {
                return new Result<int>(1, false);
            }
            if (applicationData == null || applicationData.Content.Count == 0)
            {
                return new Result<int>(1, false);
            }
            // Computed once over the whole set, because the BinLC9 case depends on whether a bin
            // file exists anywhere in the set, not just on the file being inspected.
            bool curveWithoutBin = CheckCurveDataWithoutBinData(applicationData.Content);
            // Every failure carries this same two-element array: the device's display name and the
            // comma-joined data type names. SetCheckResultText(int, object) later places these
            // into the {0} and {1} slots of the message.
            object errorObject = new string[] { currentDevice.DisplayName, GetCurrentApplicationData(applicationData) };
            // Files are checked in content order, and the first failing file decides the result;
            // later files are not inspected.
            foreach (IApplicationDataFile applicationDataFile in applicationData.Content)
            {
                Lanrovel.Engineering.IReadOnlyCollection<Xceed.FileSystem.AbstractFile> abstractFiles = applicationDataFile.ApplicationDataAbstractFiles;
                if (abstractFiles == null)
                {
                    // A file without abstract files is an internal error even if its data type
                    // would be supported.
                    return new Result<int>(1, false);
                }
                // Dispatches on InternalIndex. Any data type without a case here falls to default,
                // which fails the whole check with code 1.
                switch(applicationDataFile.DataType.InternalIndex)
                {
                    case ApplicationIndexes.LforceProjectFile:
                        {
                            ILforceProjectFilesDownload lflTransfer = SystemManager.GetService<ILforceProjectFilesDownload>();
                            // When a transfer service is not registered, the file counts as
                            // supported and the loop moves on. Only a registered service that
                            // denies support fails the check.
                            if (lflTransfer != null && !lflTransfer.HasLforceProjectFilesDownload(currentDevice))
                            {
                                return new Result<int>(0, errorObject);
                            }
                            break;
                        }

                    case ApplicationIndexes.ParameterSetFile1:
                        ICompleteParameterSetDownload completeDownload = SystemManager.GetService<ICompleteParameterSetDownload>();
                        if (completeDownload != null && !completeDownload.HasParameterSetDownload(currentDevice))
                        {
                            // The code depends on the joined type names. If they contain the
                            // lower-case word application anywhere, e.g. "X, application", the
                            // result is 7; otherwise it is 0. Contains is ordinal and
                            // case-sensitive, so "Application" gives 0.
                            if (((string[])errorObject)[1].Contains("application"))
                            {
                                return new Result<int>(7, errorObject);
                            }
                            else
                            {
                                return new Result<int>(0, errorObject);
                            }
                        }
                        break;

                    case ApplicationIndexes.BinFile:
                        {
                            IProgramBinFileDownload lc9Transfer = SystemManager.GetService<IProgramBinFileDownload>();
                            if (lc9Transfer != null && !lc9Transfer.HasProgramBinFileDownload(currentDevice))
                            {
                                return new Result<int>(0, errorObject);
                            }
                            break;
                        }

                    case ApplicationIndexes.BinLC9:
                        // only check files if this app contains curve data without bin data!
                        if (curveWithoutBin)
                        {
                            // When the set also contains a bin file, this case passes without any
                            // service call.
                            IProgramBinFileDownload lc9Transfer = SystemManager.GetService<IProgramBinFileDownload>();
                            if(lc9Transfer != null)
                            {
                                // The three checks run in this order, so a device without program
                                // download reports 0 even if it also lacks a second flash. 1000
                                // comes only when download and curve support are both present but
                                // the second flash is not.
                                if(!lc9Transfer.HasProgramBinFileDownload(currentDevice))
                                {
                                    return new Result<int>(0, errorObject);
                                }
                                if(!lc9Transfer.HasCurveDataSupport(currentDevice))
                                {
                                    return new Result<int>(0, errorObject);
                                }
                                if (!lc9Transfer.HasSecondFlash(currentDevice))
                                {
                                    return new Result<int>(1000, errorObject);
                                }
                            }
                        }
                        break;
                    case ApplicationIndexes.LC7:
                        {
                            ICurveLC7FileDownload lc7Transfer = SystemManager.GetService<ICurveLC7FileDownload>();
                            if (lc7Transfer != null && !lc7Transfer.HasCurveLC7FileDownload(currentDevice))
                            {
                                return new Result<int>(0, errorObject);
                            }
                            break;
                        }
                    default:
                        // The second value is false, not the name array, so
                        // SetCheckResultText(int, object) returns the raw text with nothing filled
                        // in.
                        return new Result<int>(1, false);
                }
            }

            // Reached only when every file passed. The null second value tells success apart from
            // the code-0 failures, which carry the name array.
            return new Result<int>(0, null);
        }

        /// <summary>
        /// Scans the set once by DataType.Index. It returns true only when there is curve data
        /// without a bin file: a BinLC9 entry with no BinFile entry gives true, while both, neither
        /// or an empty set give false.
        /// </summary>
        public static bool CheckCurveDataWithoutBinData(IEnumerable<IApplicationDataFile> content)
        {
            // we have curvedata but no bin file should cause an error!
            bool hasBinFile = false;
            bool hasCurveData = false;
            foreach (IApplicationDataFile adf in content)
            {
                switch (adf.DataType.Index)
                {
                    case ApplicationIndexes.BinFile:
                        hasBinFile = true;
                        break;
                    case ApplicationIndexes.BinLC9:
                        hasCurveData = true;
                        break;
                    default:
                        break;
                }
            }
            return (hasCurveData && !hasBinFile);
        }

        /// <summary>
        /// Check if the supplied applicationData is valid for the current device
        /// </summary>
        public static IEnumerable<IResult<int>> CheckIfDataIsValidForDevice(IDevice currentDevice, IApplicationDataSet currentData)
        {
            // A registered provider's results are returned unchanged; without one, a single result
            // with code 1 stands for the failed check.
            IApplicationDataProvider adp = SystemManager.GetService<IApplicationDataProvider>();
            if (adp != null)
            {
                return adp.CheckDataDeviceCombination(currentDevice, currentData);
            }
            return new ReadOnlyCollection<IResult<int>>(new List<IResult<int>> { new Result<int>(1, false) });
        }
        
        /// <summary>
        /// Test if description and device match
        /// </summary>
        /// <param name="device">current device</param>
        public static bool CheckDescription(IDevice device)
        {
            // If any of the three services is missing, the check fails before the device is
            // queried.
            IDescriptionManager descriptionMgr = SystemManager.GetService<IDescriptionManager>();
            IConnectionManager connectionMgr = SystemManager.GetService<IConnectionManager>();
            IApplicationManager applicationMgr = SystemManager.GetService<IApplicationManager>();
            if (descriptionMgr == null || connectionMgr == null || applicationMgr == null)
            {
                return false;
            }

            // compare device 'software version'
            Version softwareVersion = null;
            // Either version stays null when no identification or description exists, and the
            // major-version comparison is then skipped rather than failed.
            IIdentificationResult onlineIdentification = connectionMgr.GetIdentificationResult(device);
            if (onlineIdentification != null)
            {
                softwareVersion = onlineIdentification.OnlineSoftwareVersion;
            }
            // check description
            Version descriptionVersion = null;
            IDeviceDescription description = descriptionMgr.GetDescription(device);
            if (description != null)
            {
                descriptionVersion = description.Identity.Version;
            }
            // check
            if (softwareVersion != null && descriptionVersion != null)
            {
                // Only the major numbers are compared, so 2.1 against 2.7 passes while 2.1 against
                // 3.0 fails.
                if (softwareVersion.Major != descriptionVersion.Major)
                {
                    return false;
                }
            }

            // compare gw+dgw to selected description
            if (onlineIdentification != null)
            {
                // A single identified module without a selected description fails the whole check.
                foreach (var identifiedModule in onlineIdentification.IdentifiedDeviceModules)
                {
                    if (identifiedModule.SelectedDescription == null)
                    {
                        return false;
                    }
                }
            }

            // standard applications must be available, e.g. C044
            if (applicationMgr.ApplicationSupportedBy(device))
            {
                // The application is required only for devices the application manager supports;
                // other devices skip this lookup.
                var application = applicationMgr.GetApplication(device);
                if (application == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Make a comma separated list of the applications
        /// </summary>
        private static string GetCurrentApplicationData(IApplicationDataSet applicationData)
        {
            // Joins the data type names in content order with ", ", e.g. types A and B give "A,
            // B". The separator is added only once the string is non-empty, so an empty first name
            // produces no leading separator.
            string currentApplicationStr = "";
            foreach (IApplicationDataFile applicationDataFile in applicationData.Content)
            {
                if (!string.IsNullOrEmpty(currentApplicationStr))
                {
                    currentApplicationStr += ", ";
                }
                currentApplicationStr += applicationDataFile.DataType.Name;
            }
            return currentApplicationStr;
        }

        public static string SetCheckResultText(int result, string device, string data)
        {
            // The code is zero-padded to four digits under the invariant culture to form the
            // resource key, e.g. 7 gives DeviceToData_Check0007 and 1000 gives
            // DeviceToData_Check1000.
            string resultCode = string.Format(System.Globalization.CultureInfo.InvariantCulture, "DeviceToData_Check{0:D04}", result);
            string textFormat = Lanrovel.DriveServer.Resources.Texts.ResourceManager.GetString(resultCode);
            // The names are filled in only when the text exists and both names are non-empty.
            // Otherwise the unformatted text is returned, which is null when the resource has no
            // such key.
            if (!string.IsNullOrEmpty(textFormat) && !string.IsNullOrEmpty(device) && !string.IsNullOrEmpty(data))
            {
                return string.Format(CultureSettings.RegionalSettings, textFormat, device, data);
            }
            return textFormat;
        }

        public static string SetCheckResultText(int result, object errorObject)
        {
            string resultCode = string.Format(System.Globalization.CultureInfo.InvariantCulture, "DeviceToData_Check{0:D04}", result);
            string textFormat = Lanrovel.DriveServer.Resources.Texts.ResourceManager.GetString(resultCode);
            // Only a string array of at least two entries, like the one
            // CheckIfDeviceSupportsDownload builds, gets formatted. The false or null carried by
            // other results yields the unformatted text.
            string[] descObject = errorObject as string[];
            if (!string.IsNullOrEmpty(textFormat) && descObject != null && descObject.Length >= 2)
            {
                return string.Format(CultureSettings.RegionalSettings, textFormat, descObject[0], descObject[1]);
            }
            return textFormat;
        }
    }
}
