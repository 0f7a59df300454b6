/*
 * Static checks that decide whether an application data set can go to a device: which transfer
 * service supports each file type, whether the device description and online software version fit
 * the data, whether safety loader passwords match, and whether the connection yields an FTP
 * address. Every service is fetched from SystemManager on each call, and no state is kept between
 * calls. Most checks return IResult<int> values that hold a Checks code and a value, usually a
 * two-string array that SetCheckResultText puts into the matching DeviceToData_Check text.
 */
using Lanrovel.DriveServer.Resources;
using Lanrovel.Engineering;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.Password;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ApplicationData;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.LforceFilesTransfer;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ParameterSetTransfer;
using Lanrovel.Services.Password;
using Lanrovel.Services.ProgramBinFileTransfer;
using Lanrovel.Services.ProjectManager;
using Lanrovel.Services.Licenses;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Lanrovel.Services.CurveLC7FileTransfer;

namespace Lanrovel.ApplicationLoader
{
   /// <summary>
   /// static functions to analyze
   /// </summary>
   internal static class DeviceDataChecks
   {
      #region public

      /// <summary>
      /// Get supported download communication type of device
      /// </summary>
      public static Model.LforceFilesTransfer.NonBusServerCommunication GetDownloadCommunicationType(IDevice device, IApplicationDataSet applicationData)
      {
         // A null or empty set returns None without asking any service.
         if ((applicationData == null) || (applicationData.Content.Count == 0))
         {
            return Model.LforceFilesTransfer.NonBusServerCommunication.None;
         }

         // Scans the files in order; the first project file or user interface file whose download
         // service reports support decides the result, and every other file kind is passed over.
         foreach (IApplicationDataFile item in applicationData.Content)
         {
            // Null entries are skipped rather than failing the scan.
            if (item == null)
            {
               continue;
            }

            Model.ApplicationData.ApplicationIndexes index = item.DataType.InternalIndex;
            switch (index)
            {
               case Model.ApplicationData.ApplicationIndexes.LForceApplicationProjectFile:
               case Model.ApplicationData.ApplicationIndexes.LVisionUserInterface:
                  // The service is looked up again for each matching file; when it is missing, the
                  // loop moves on and the method ends with None.
                  ILforceProjectFilesDownload lforceFilesTransferUpload = SystemManager.GetService<ILforceProjectFilesDownload>();
                  if (lforceFilesTransferUpload != null)
                  {
                     try
                     {
                        // A device without project file download keeps the scan going, so a later
                        // file can still decide.
                        if (lforceFilesTransferUpload.HasLforceProjectFilesDownload(device))
                        {
                           return lforceFilesTransferUpload.NonBusServerCommunicationType(device);
                        }
                     }
                     catch (ArgumentNullException)
                     {
                        // An ArgumentNullException from the service ends the scan with None
                        // instead of reaching the caller.
                        return Model.LforceFilesTransfer.NonBusServerCommunication.None;
                     }
                  }

                  break;
            }
         }

         return Model.LforceFilesTransfer.NonBusServerCommunication.None;
      }

      /// <summary>
      /// Returns information if downloading application data is possible to device.
      /// </summary>
      public static IResult<int> CheckIfDeviceSupportsDownload(IDevice currentDevice, IApplicationDataSet applicationData)
      {
         // Before SystemManager is initialized, no service can be asked. The result carries the
         // bool false rather than a string array, so SetCheckResultText(int, object) returns its
         // text unformatted for it.
         if (SystemManager.IsInitialized == false)
         {
            return new Result<int>((int)Checks.Failed, false);
         }

         // A null or empty set fails the same way, also carrying false.
         if ((applicationData == null) || (applicationData.Content.Count == 0))
         {
            return new Result<int>((int)Checks.Failed, false);
         }

         // Worked out once over the whole set, because the curve data case below depends on
         // whether a firmware file exists anywhere in the set.
         bool curveDataWithoutBinData = CheckCurveDataWithoutBinData(applicationData.Content);

         // Slot 0 holds the device's display name and slot 1 the comma-joined data type names.
         // This array is carried by most results below, and slot 1 is also searched for the word
         // application.
         string[] applicationDataDevice = new string[2];
         applicationDataDevice[0] = currentDevice.DisplayName;
         applicationDataDevice[1] = GetCurrentApplicationData(applicationData);

         // Each file either decides and returns, or reaches a break and lets the next file be
         // checked; only when every file passes through does the method return Passed carrying
         // null.
         foreach (IApplicationDataFile item in applicationData.Content)
         {
            Lanrovel.Engineering.IReadOnlyCollection<Xceed.FileSystem.AbstractFile> appDataErrorFilesCheck = item.ApplicationDataAbstractFiles;
            if (appDataErrorFilesCheck == null)
            {
               // A file without abstract files ends the whole check as Passed, and the files after
               // it are not looked at.
               return new Result<int>((int)Checks.Passed, applicationDataDevice);
            }

            // The outer switch uses InternalIndex, while the inner switch of the Gdc and fieldbus
            // mapping case uses Index, so a file can be routed by two different index values.
            Model.ApplicationData.ApplicationIndexes index = item.DataType.InternalIndex;
            switch (index)
            {
               // check lvision application project files
               case Model.ApplicationData.ApplicationIndexes.LForceApplicationProjectFile:
               case Model.ApplicationData.ApplicationIndexes.LVisionUserInterface:
                  ILforceProjectFilesDownload lforceProjectFilesDownload = SystemManager.GetService<ILforceProjectFilesDownload>();
                  if (lforceProjectFilesDownload != null)
                  {
                     try
                     {
                        // When the device has no project file download, the result is Passed; when
                        // it has one, or when the service is missing, the next file is checked.
                        if (!lforceProjectFilesDownload.HasLforceProjectFilesDownload(currentDevice))
                        {
                           return new Result<int>((int)Checks.Passed, applicationDataDevice);
                        }
                     }
                     catch (ArgumentNullException)
                     {
                        // An ArgumentNullException from the service also returns Passed, with the
                        // device and data names.
                        return new Result<int>((int)Checks.Passed, applicationDataDevice);
                     }
                  }

                  break;

               case Model.ApplicationData.ApplicationIndexes.Gdc:
               case Model.ApplicationData.ApplicationIndexes.FieldbusMapping:
                  // Fetched once for the inner cases; when it is missing, the cases that need it
                  // break and the next file is checked.
                  ICompleteParameterSetDownload parameterSetTransfer = SystemManager.GetService<ICompleteParameterSetDownload>();
                  // An Index other than the three listed cases returns Passed at once through the
                  // default branch.
                  switch (item.DataType.Index)
                  {
                     case ApplicationIndexes.LForceApplicationProjectFile:
                        if (parameterSetTransfer != null)
                        {
                           if (!parameterSetTransfer.HasParameterSetDownload(currentDevice))
                           {
                              // Contains is ordinal and case-sensitive: the joined names "Gdc,
                              // application parameters" match and return
                              // NoParameterFileApplicationDataDeviceSharedCommunication, while
                              // "Application" alone does not match and leads to Passed.
                              if (applicationDataDevice[1].Contains("application"))
                              {
                                 // does not support application download through application parameter set
                                 return new Result<int>((int)Checks.NoParameterFileApplicationDataDeviceSharedCommunication, applicationDataDevice);
                              }

                              // does not support parameter set download
                              return new Result<int>((int)Checks.Passed, applicationDataDevice);
                           }
                        }

                        break;
                     case ApplicationIndexes.Gdc:
                        // A file whose object is not an IApplicationDataFileGdc breaks without a
                        // decision.
                        IApplicationDataFileGdc gdc = item as IApplicationDataFileGdc;
                        if (gdc != null)
                        {
                           // The source selects the service: an application upload asks
                           // IParameterSetDownload, an LVision export asks
                           // ICompleteParameterSetDownload, and Undefined decides without any
                           // service. Any other source falls out, and the next file is checked.
                           switch (gdc.Source)
                           {
                              case GdcDataSource.GDCApplicationUpload:
                                 IParameterSetDownload parameterSetDownload = SystemManager.GetService<IParameterSetDownload>();
                                 if (parameterSetDownload != null)
                                 {
                                    if (!parameterSetDownload.HasParameterSetDownload(currentDevice))
                                    {
                                       if (applicationDataDevice[1].Contains("application"))
                                       {
                                          // does not support application download through application parameter set
                                          return new Result<int>((int)Checks.NoParameterFileApplicationDataDeviceSharedCommunication, applicationDataDevice);
                                       }

                                       // does not support parameter set download
                                       return new Result<int>((int)Checks.Passed, applicationDataDevice);
                                    }
                                 }

                                 break;
                              case GdcDataSource.LVisionExport:
                                 if (parameterSetTransfer != null)
                                 {
                                    if (!parameterSetTransfer.HasParameterSetDownload(currentDevice))
                                    {
                                       if (applicationDataDevice[1].Contains("application"))
                                       {
                                          // does not support application download through application parameter set
                                          return new Result<int>((int)Checks.NoParameterFileApplicationDataDeviceSharedCommunication, applicationDataDevice);
                                       }

                                       // does not support parameter set download
                                       return new Result<int>((int)Checks.Passed, applicationDataDevice);
                                    }
                                 }

                                 break;
                              // Undefined always returns, using the same application test as the
                              // other branches.
                              case GdcDataSource.Undefined:
                                 // does not support parameter set download
                                 if (applicationDataDevice[1].Contains("application"))
                                 {
                                    // does not support application download through application parameter set
                                    return new Result<int>((int)Checks.NoParameterFileApplicationDataDeviceSharedCommunication, applicationDataDevice);
                                 }

                                 // does not support parameter set download
                                 return new Result<int>((int)Checks.Passed, applicationDataDevice);
                           }
                        }

                        break;
                     case ApplicationIndexes.LVisionUserInterface:
                        if (parameterSetTransfer != null)
                        {
                           if (!parameterSetTransfer.HasParameterSetDownload(currentDevice))
                           {
                              if (applicationDataDevice[1].Contains("application"))
                              {
                                 // does not support application download through application parameter set
                                 return new Result<int>((int)Checks.NoParameterFileApplicationDataDeviceSharedCommunication, applicationDataDevice);
                              }

                              // does not support parameter set download
                              return new Result<int>((int)Checks.Passed, applicationDataDevice);
                           }
                        }

                        break;
                     default:
                        return new Result<int>((int)Checks.Passed, applicationDataDevice);
                  }

                  break;

               // Firmware returns Passed when the device has no program bin download; otherwise
               // the next file is checked.
               case ApplicationIndexes.Firmware:
                  IProgramBinFileDownload programBinFileDownload = SystemManager.GetService<IProgramBinFileDownload>();
                  if (programBinFileDownload != null)
                  {
                     if (!programBinFileDownload.HasProgramBinFileDownload(currentDevice))
                     {
                        return new Result<int>((int)Checks.Passed, applicationDataDevice);
                     }
                  }

                  break;

               // check curve data
               case ApplicationIndexes.Curve_Data:
                  // Curve data is judged only when the set has no firmware file; when firmware is
                  // present, curve data is passed over.
                  if (curveDataWithoutBinData)
                  {
                     programBinFileDownload = SystemManager.GetService<IProgramBinFileDownload>();
                     if (programBinFileDownload != null)
                     {
                        // Three checks run in order. No program bin download returns Passed, and
                        // no curve data support returns Passed. With both but no second flash, the
                        // result is NoDataFileToDataFileRelationScopeSecondFlash; a device with
                        // all three lets the next file be checked.
                        if (!programBinFileDownload.HasProgramBinFileDownload(currentDevice))
                        {
                           return new Result<int>((int)Checks.Passed, applicationDataDevice);
                        }

                        if (!programBinFileDownload.HasCurveDataSupport(currentDevice))
                        {
                           return new Result<int>((int)Checks.Passed, applicationDataDevice);
                        }

                        if (!programBinFileDownload.HasSecondFlash(currentDevice))
                        {
                           return new Result<int>((int)Checks.NoDataFileToDataFileRelationScopeSecondFlash, applicationDataDevice);
                        }
                     }
                  }

                  break;

               // curvedata lc7
               case ApplicationIndexes.SetupDataFile:
                  // Setup data files depend on the LC7 curve file service: when the device has no
                  // such download, the result is Passed; otherwise the next file is checked.
                  ICurveLC7FileDownload curveLc7FileDownload = SystemManager.GetService<ICurveLC7FileDownload>();
                  if (curveLc7FileDownload != null)
                  {
                     if (!curveLc7FileDownload.HasCurveLC7FileDownload(currentDevice))
                     {
                        return new Result<int>((int)Checks.Passed, applicationDataDevice);
                     }
                  }

                  break;
               default:
                  // Any other InternalIndex ends the check as Failed, carrying false.
                  return new Result<int>((int)Checks.Failed, false);
            }
         }

         // Reached only when every file passed through without deciding.
         return new Result<int>((int)Checks.Passed, null);
      }

      /// <summary>
      /// Returns information if the data contains curve data, but no program bin file.
      /// </summary>
      /// <param name="content">The application data content.</param>
      /// <returns></returns>
      public static bool CheckCurveDataWithoutBinData(IEnumerable<IApplicationDataFile> content)
      {
         // Both flags only ever turn true, so the order of the files does not matter.
         bool firmwareFileExists = false;
         bool curveDataExists = false;

         foreach (IApplicationDataFile item in content)
         {
            switch (item.DataType.Index)
            {
               case ApplicationIndexes.Firmware:
                  firmwareFileExists = true;
                  break;
               case ApplicationIndexes.Curve_Data:
                  curveDataExists = true;
                  break;
            }
         }

         // True only for curve data without firmware: {Curve_Data} gives true, {Curve_Data,
         // Firmware} gives false, and an empty set gives false.
         return curveDataExists && firmwareFileExists == false;
      }

      /// <summary>
      /// Returns information if the files in the application data are compatible with the current communication interface.
      /// </summary>
      /// <param name="currentDevice">The current device.</param>
      /// <param name="currentData">The current data.</param>
      /// <returns>A collection of checks.</returns>
      public static IEnumerable<IResult<int>> CheckIfDataIsValidForDevice(IDevice currentDevice, IApplicationDataSet currentData)
      {
         // Hands the whole check to the application data provider when one is registered.
         IApplicationDataProvider applicationDataProvider = SystemManager.GetService<IApplicationDataProvider>();
         if (applicationDataProvider != null)
         {
            return applicationDataProvider.CheckDataDeviceCombination(currentDevice, currentData);
         }
         else // application not running
         {
            // Without the provider, the result is a single Failed entry carrying false.
            return new Lanrovel.Engineering.ReadOnlyCollection<Lanrovel.Engineering.IResult<int>>(new List<IResult<int>>
            {
               new Result<int>((int)Checks.Failed, false)
            });
         }
      }

      /// <summary>
      /// Returns information if the description file is available
      /// </summary>
      public static bool CheckDescription(IDevice device)
      {
         IDescriptionManager descriptionManager = SystemManager.GetService<IDescriptionManager>();
         IConnectionManager connectionManager = SystemManager.GetService<IConnectionManager>();
         IApplicationManager applicationManager = SystemManager.GetService<IApplicationManager>();

         // All three services are needed; if any of them is missing, the description counts as
         // unavailable.
         if (descriptionManager == null
             || connectionManager == null
             || applicationManager == null)
         {
            return false;
         }

         Version description = null;
         Version onlineIdentificationResult = null;

         // The identification result can be null; then the version check and the module check
         // below are skipped, and only the application check is left.
         IIdentificationResult identificationResult = connectionManager.GetIdentificationResult(device);
         if (identificationResult != null)
         {
            onlineIdentificationResult = identificationResult.OnlineSoftwareVersion;
         }

         Model.Device.IDeviceDescription deviceDescription = descriptionManager.GetDescription(device);
         if (deviceDescription != null)
         {
            description = deviceDescription.Identity.Version;
         }

         // Only the major numbers are compared, and only when both versions are known: online 4.1
         // against description 3.9 returns false, while 3.9 against 3.2 passes.
         if (onlineIdentificationResult != null && description != null)
         {
            if (onlineIdentificationResult.Major != description.Major)
            {
               return false;
            }
         }

         if (identificationResult != null)
         {
            // Every identified module must have a description selected; a single module without
            // one returns false.
            foreach (IDeviceModuleIdentificationResult idmResult in identificationResult.IdentifiedDeviceModules)
            {
               if (idmResult.SelectedDescription == null)
               {
                  return false;
               }
            }
         }

         // An application is required only when the application manager says the device supports
         // one.
         if (applicationManager.ApplicationSupportedBy(device))
         {
            if (applicationManager.GetApplication(device) == null)
            {
               return false;
            }
         }

         return true;
      }

      /// <summary>
      /// Returns information if the device software version is compatible with the Lanrovel framework application version.
      /// </summary>
      /// <param name="device">The current device.</param>
      /// <param name="currentData">The current data.</param>
      /// <returns>A collection of checks.</returns>
      public static IEnumerable<IResult<int>> CheckOnlineVersionAgainstDataVersion(IDevice device, IApplicationDataSet currentData)
      {
         // Every failure adds one entry and returns at once, so the list never holds more than one
         // result.
         List<IResult<int>> result = new List<IResult<int>>();

         // Both slots start as unknown and are overwritten just before the failure that uses them,
         // so a failure caused by a missing service or a missing online version reports unknown
         // twice.
         string[] failureInfo = new string[2];
         failureInfo[0] = "unknown";
         failureInfo[1] = "unknown";

         IDescriptionManager descriptionManager = SystemManager.GetService<IDescriptionManager>();
         IConnectionManager connectionManager = SystemManager.GetService<IConnectionManager>();
         IApplicationManager applicationManager = SystemManager.GetService<IApplicationManager>();

         if (descriptionManager == null
             || connectionManager == null
             || applicationManager == null)
         {
            result.Add(new Result<int>((int)Checks.Failed, failureInfo));
            return new ReadOnlyCollection<IResult<int>>(result);
         }

         Version onlineIdentificationResult = null;

         IIdentificationResult identificationResult = connectionManager.GetIdentificationResult(device);
         if (identificationResult != null)
         {
            onlineIdentificationResult = identificationResult.OnlineSoftwareVersion;
         }

         // Without an online software version, there is nothing to compare the data against.
         if (null == onlineIdentificationResult)
         {
            result.Add(new Result<int>((int)Checks.Failed, failureInfo));
            return new ReadOnlyCollection<IResult<int>>(result);
         }

         // Only project files whose archive subtype is LVisionApplicationParameters are checked;
         // every other file is passed over.
         foreach (Model.ApplicationData.IApplicationDataFile dataFile in currentData.Content)
         {
            if (Model.ApplicationData.ApplicationIndexes.LForceApplicationProjectFile == dataFile.DataType.Index)
            {
               string indexString = Model.ApplicationData.ApplicationDataType.GetSingleApplicationDataIndexValue(dataFile, ApplicationDataIndex.ArchiveSubType);
               if (string.IsNullOrEmpty(indexString) == false)
               {
                  Model.ApplicationData.ApplicationArchiveSubType arcSubType = ApplicationDataType.GetLflSubTypeFromApplicationDataIndexString(indexString);
                  switch (arcSubType)
                  {
                     case Model.ApplicationData.ApplicationArchiveSubType.LVisionApplicationParameters:
                        string lframeworkCompatibilityVersion = dataFile.GetDataText(ApplicationDataIndex.LFrameworkVersionCompatibilityInfo);
                        // An empty compatibility text skips every check for this file, including
                        // the platform and job version checks.
                        if (string.IsNullOrEmpty(lframeworkCompatibilityVersion) == false)
                        {
                           List<int> versionInfo = new List<int>();
                           // Each dot-separated part is parsed with the invariant culture. A part
                           // such as "x" in "3.x", or the empty part in "3..2", throws
                           // FormatException and fails, with the online version in slot 0 and
                           // unknown still in slot 1.
                           foreach (string part in lframeworkCompatibilityVersion.Split(new char[] { '.' }))
                           {
                              try
                              {
                                 versionInfo.Add(Convert.ToInt32(part, CultureInfo.InvariantCulture));
                              }
                              catch (FormatException)
                              {
                                 failureInfo[0] = onlineIdentificationResult.ToString();
                                 result.Add(new Result<int>((int)Checks.Failed, failureInfo));
                                 return new ReadOnlyCollection<IResult<int>>(result);
                              }
                           }

                           try
                           {
                              // Only major and minor count, and only an older device fails. With
                              // compatibility "3.2", online 3.1 has an equal major and minor 1 <
                              // 2, so it fails with the online version and "3.2"; online 4.0 or
                              // 3.5 passes.
                              if (onlineIdentificationResult.Major != versionInfo[0] || onlineIdentificationResult.Minor != versionInfo[1])
                              {
                                 if (onlineIdentificationResult.Major < versionInfo[0])
                                 {
                                    failureInfo[0] = onlineIdentificationResult.ToString();
                                    failureInfo[1] = lframeworkCompatibilityVersion;
                                    result.Add(new Result<int>((int)Checks.Failed, failureInfo));
                                    return new ReadOnlyCollection<IResult<int>>(result);
                                 }

                                 if (onlineIdentificationResult.Major == versionInfo[0] && onlineIdentificationResult.Minor < versionInfo[1])
                                 {
                                    failureInfo[0] = onlineIdentificationResult.ToString();
                                    failureInfo[1] = lframeworkCompatibilityVersion;
                                    result.Add(new Result<int>((int)Checks.Failed, failureInfo));
                                    return new ReadOnlyCollection<IResult<int>>(result);
                                 }
                              }
                           }
                           catch (Exception)
                           {
                              // A one-part text such as "3" throws on versionInfo[1] when the
                              // online major is also 3, and ends here as Failed.
                              failureInfo[0] = onlineIdentificationResult.ToString();
                              failureInfo[1] = lframeworkCompatibilityVersion;
                              result.Add(new Result<int>((int)Checks.Failed, failureInfo));
                              return new ReadOnlyCollection<IResult<int>>(result);
                           }

                           // The platform check needs the provider; without it, the result is
                           // FailedPlatformCheck with both slots empty.
                           IApplicationDataProvider applicationProvider = SystemManager.GetService<IApplicationDataProvider>();
                           if (applicationProvider == null)
                           {
                              failureInfo[0] = string.Empty;
                              failureInfo[1] = string.Empty;
                              result.Add(new Result<int>((int)Checks.FailedPlatformCheck, failureInfo));
                              return new ReadOnlyCollection<IResult<int>>(result);
                           }

                           ReadOnlyCollection<string> compatibleValues = applicationProvider.GetCompatibleValues(Model.ApplicationData.CompatibleValue.AmpVersion, device, dataFile);

                           // A null or empty list of compatible values fails the platform check in
                           // the else branch, with both slots empty.
                           if (compatibleValues != null && compatibleValues.Count > 0)
                           {
                              // Every value is followed by a semicolon, so ["A", "B"] becomes
                              // "A;B;", the text that platform failures report in slot 1.
                              string compatibleValuesString = string.Empty;
                              foreach (string singleVersion in compatibleValues)
                              {
                                 compatibleValuesString += singleVersion;
                                 compatibleValuesString += ";";
                              }

                              IParameterManager parameterService = SystemManager.GetService<IParameterManager>();

                              // Reads the device's value of this parameter; a read error or a
                              // missing device value fails the platform check with slot 0 empty.
                              IParameter JobAmpVersion = parameterService.GetParameter(device, new CodeId(186, 0));
                              IParameterResult JobAmpVersionResult = parameterService.Read(JobAmpVersion);
                              if (JobAmpVersionResult.HasError)
                              {
                                 failureInfo[0] = string.Empty;
                                 failureInfo[1] = compatibleValuesString;
                                 result.Add(new Result<int>((int)Checks.FailedPlatformCheck, failureInfo));
                                 return new ReadOnlyCollection<IResult<int>>(result);
                              }

                              if (JobAmpVersionResult.ParameterValue == null || JobAmpVersionResult.ParameterValue.DeviceValue == null)
                              {
                                 failureInfo[0] = string.Empty;
                                 failureInfo[1] = compatibleValuesString;
                                 result.Add(new Result<int>((int)Checks.FailedPlatformCheck, failureInfo));
                                 return new ReadOnlyCollection<IResult<int>>(result);
                              }

                              // The text of the device value must equal one listed value, ignoring
                              // case: a device value "v2" matches a listed "V2".
                              bool found = false;
                              foreach (string version in compatibleValues)
                              {
                                 if (string.Compare(version, JobAmpVersionResult.ParameterValue.DeviceValue.ToString(), StringComparison.OrdinalIgnoreCase) == 0)
                                 {
                                    found = true;
                                    break;
                                 }
                              }

                              if (found == false)
                              {
                                 // Without a match, the failure reports the device value and the
                                 // list of compatible values.
                                 failureInfo[0] = JobAmpVersionResult.ParameterValue.DeviceValue.ToString();
                                 failureInfo[1] = compatibleValuesString;
                                 result.Add(new Result<int>((int)Checks.FailedPlatformCheck, failureInfo));
                                 return new ReadOnlyCollection<IResult<int>>(result);
                              }
                           }
                           else
                           {
                              failureInfo[0] = string.Empty;
                              failureInfo[1] = string.Empty;
                              result.Add(new Result<int>((int)Checks.FailedPlatformCheck, failureInfo));
                              return new ReadOnlyCollection<IResult<int>>(result);
                           }

                           // The job version is optional; when it is present, each of its parts
                           // must be numeric.
                           string jobVersion = dataFile.GetDataText(ApplicationDataIndex.JobApplicationVersionInfo);
                           if (string.IsNullOrEmpty(jobVersion) == false)
                           {
                              List<int> jobVersionInfo = new List<int>();
                              foreach (string part in jobVersion.Split(new char[] { '.' }))
                              {
                                 try
                                 {
                                    jobVersionInfo.Add(Convert.ToInt32(part, CultureInfo.InvariantCulture));
                                 }
                                 catch (FormatException)
                                 {
                                    // A part that is not a number fails as in the compatibility
                                    // check, with the online version in slot 0.
                                    failureInfo[0] = onlineIdentificationResult.ToString();
                                    result.Add(new Result<int>((int)Checks.Failed, failureInfo));
                                    return new ReadOnlyCollection<IResult<int>>(result);
                                 }
                              }

                              try
                              {
                                 // Major, minor and build are compared, and only an older device
                                 // fails. With job "2.5.4", online 2.5.3 fails on build 3 < 4,
                                 // online 2.6.0 passes, and online 1.9.9 fails on major. A job
                                 // text with fewer than three parts throws once an index past its
                                 // end is reached, as "2.5" does against online 2.5.x, and fails
                                 // in the catch below.
                                 if (onlineIdentificationResult.Major != jobVersionInfo[0] || onlineIdentificationResult.Minor != jobVersionInfo[1] || onlineIdentificationResult.Build != jobVersionInfo[2])
                                 {
                                    if (onlineIdentificationResult.Major < jobVersionInfo[0])
                                    { // data file is older
                                       failureInfo[0] = onlineIdentificationResult.ToString();
                                       failureInfo[1] = jobVersion;
                                       result.Add(new Result<int>((int)Checks.Failed, failureInfo));
                                       return new ReadOnlyCollection<IResult<int>>(result);
                                    }

                                    if (onlineIdentificationResult.Major == jobVersionInfo[0])
                                    {
                                       if (onlineIdentificationResult.Minor < jobVersionInfo[1])
                                       {
                                          failureInfo[0] = onlineIdentificationResult.ToString();
                                          failureInfo[1] = jobVersion;
                                          result.Add(new Result<int>((int)Checks.Failed, failureInfo));
                                          return new ReadOnlyCollection<IResult<int>>(result);
                                       }

                                       if (onlineIdentificationResult.Major == jobVersionInfo[0] && onlineIdentificationResult.Minor == jobVersionInfo[1] && onlineIdentificationResult.Build < jobVersionInfo[2])
                                       {
                                          failureInfo[0] = onlineIdentificationResult.ToString();
                                          failureInfo[1] = jobVersion;
                                          result.Add(new Result<int>((int)Checks.Failed, failureInfo));
                                          return new ReadOnlyCollection<IResult<int>>(result);
                                       }
                                    }
                                 }
                              }
                              catch (Exception)
                              {
                                 failureInfo[0] = onlineIdentificationResult.ToString();
                                 failureInfo[1] = jobVersion;
                                 result.Add(new Result<int>((int)Checks.Failed, failureInfo));
                                 return new ReadOnlyCollection<IResult<int>>(result);
                              }
                           }
                        }

                        break;

                     default:
                        break;
                  }
               }
            }
         }
         return null;
      }
      #endregion public

      #region safety

      /// <summary>
      /// Returns information if the device requires loader password and the internal data contains a safety hash.
      /// </summary>
      /// <param name="currentData">The current data.</param>
      /// <returns>True if safety in data and in device or no safety in data; false otherwise.</returns>
      public static bool CheckSafetyInData(IApplicationDataSet currentData)
      {
         // A null set counts as passing.
         if (currentData == null)
         {
            return true;
         }

         // Each project file that requires a loader password must carry a non-empty one; the first
         // that does not returns false, and files that require none are not inspected further.
         foreach (IApplicationDataFile item in currentData.Content)
         {
            if (ApplicationIndexes.LForceApplicationProjectFile == item.DataType.Index && item.RequiresLoaderPassword)
            {
               if (item.HasLoaderPassword == false)
               {
                  return false;
               }

               if (item.LoaderPassword == null)
               {
                  return false;
               }

               if (item.LoaderPassword.Length == 0)
               {
                  return false;
               }
            }
         }

         return true;
      }

      /// <summary>
      /// Returns if the device does contain a safety hash.
      /// </summary>
      /// <param name="currentData">The current data.</param>
      /// <returns>True if safety in data; false otherwise.</returns>
      public static bool DataContainsSafety(IApplicationDataSet currentData)
      {
         if (currentData == null)
         {
            return false;
         }

         // Only the first project file decides; any later project file is ignored, and a set
         // without a project file returns false.
         foreach (IApplicationDataFile item in currentData.Content)
         {
            if (ApplicationIndexes.LForceApplicationProjectFile == item.DataType.Index)
            {
               return item.RequiresLoaderPassword;
            }
         }

         return false;
      }

      /// <summary>
      /// Check if loader password is compatible with data hash.
      /// </summary>
      /// <param name="currentData">The current data.</param>
      /// <param name="pswd">The password.</param>
      /// <returns>True if compatible; false otherwise.</returns>
      public static bool CheckLoaderPswd(IApplicationDataSet currentData, string pswd)
      {
         // A null set or an empty password never matches.
         if (currentData == null)
         {
            return false;
         }
         if (string.IsNullOrEmpty(pswd))
         {
            return false;
         }

         foreach (IApplicationDataFile item in currentData.Content)
         {
            // The first project file that has a loader password decides; when there is none, the
            // result is false.
            if (ApplicationIndexes.LForceApplicationProjectFile == item.DataType.Index && item.HasLoaderPassword)
            {
               if (item.LoaderPassword == null)
               {
                  return false;
               }

               if (item.LoaderPassword.Length == 0)
               {
                  return false;
               }

               // The entered password is hashed by GetHashForPswd and compared byte by byte with
               // the stored hash.
               return CompareHashValues(GetHashForPswd(pswd), item.LoaderPassword);
            }
         }

         return false;
      }

      /// <summary>
      /// Transform password string to password hash.
      /// </summary>
      /// <param name="pswd">The string password.</param>
      /// <returns>The hash password.</returns>
      public static byte[] GetHashForPswd(string pswd)
      {
         // The text is encoded as UTF-16 little-endian before hashing, so "ab" becomes the four
         // bytes 61 00 62 00, and MD5 always returns 16 bytes. A stored hash made from another
         // encoding of the same text does not compare equal.
         MD5CryptoServiceProvider CryptoProvider = new MD5CryptoServiceProvider();
         Byte[] pwdBytes = System.Text.Encoding.Unicode.GetBytes(pswd);
         return CryptoProvider.ComputeHash(pwdBytes);
      }

      /// <summary>
      /// Compare two password hashes.
      /// </summary>
      /// <param name="pswd1">The first hash password.</param>
      /// <param name="pswd2">The second hash password.</param>
      /// <returns>The result of the password hash comparison.</returns>
      public static bool CompareHashValues(byte[] pswd1, byte[] pswd2)
      {
         bool returnValue = false;
         // An empty first array never matches, even against another empty array.
         if (pswd1.Length > 0)
         {
            if (pswd1.Length == pswd2.Length)
            {
               int i = 0;
               // Stops at the first differing byte, which leaves i below the length: [1, 2]
               // against [1, 3] breaks at i = 1 and returns false, while [1, 2] against [1, 2]
               // ends with i = 2 and returns true.
               while (i < pswd1.Length)
               {
                  if (pswd1[i] != pswd2[i]) { break; }
                  i++;
               }
               if (i == pswd1.Length)
               {
                  returnValue = true;
               }
            }
         }

         return returnValue;
      }

      #endregion safety

      #region private

      /// <summary>
      /// Get the application data file names inside the application data set as a string.
      /// </summary>
      /// <param name="applicationData">
      /// The application data.
      /// </param>
      /// <returns>
      /// Application data names as string with ',' between.
      /// </returns>
      private static string GetCurrentApplicationData(IApplicationDataSet applicationData)
      {
         string curData = string.Empty;

         foreach (IApplicationDataFile data in applicationData.Content)
         {
            // The separator is added only before the second and later names, so names A, B and C
            // give "A, B, C", and an empty set gives the empty string.
            if (string.IsNullOrEmpty(curData) == false)
            {
               curData += ", ";
            }

            curData += data.DataType.Name;
         }

         return curData;
      }

      /// <summary>
      /// Set the download check result with device/data text to be displayed.
      /// </summary>
      /// <param name="result">
      /// The result.
      /// </param>
      /// <param name="device">
      /// The device name.
      /// </param>
      /// <param name="data">
      /// The data name.
      /// </param>
      /// <returns>
      /// The formatted result string.
      /// </returns>
      public static string SetCheckResultText(int result, string device, string data)
      {
         // D04 pads the code to four digits, so result 7 looks up the key DeviceToData_Check0007;
         // a key absent from the Texts resources gives null, which is returned as it is.
         string checkText = string.Format(CultureInfo.InvariantCulture, "DeviceToData_Check{0:D04}", result);
         string resource = Texts.ResourceManager.GetString(checkText);

         // The text is formatted only when it and both names are non-empty, with the device as {0}
         // and the data as {1}; otherwise the raw text is returned.
         if (string.IsNullOrEmpty(resource) == false && string.IsNullOrEmpty(device) == false && string.IsNullOrEmpty(data) == false)
         {
            return string.Format(CultureSettings.RegionalSettings, resource, device, data);
         }
         else
         {
            return resource;
         }
      }

      /// <summary>
      /// Set the download check result with device/data text to be displayed.
      /// </summary>
      /// <param name="result">The result.</param>
      /// <param name="errorObject">The object containing more than two error texts.</param>
      /// <returns>The formatted result string.</returns>
      public static string SetCheckResultText(int result, object errorObject)
      {
         string checkText = string.Format(CultureInfo.InvariantCulture, "DeviceToData_Check{0:D04}", result);
         string resource = Texts.ResourceManager.GetString(checkText);
         // Only a string array with at least two entries fills {0} and {1}; the bool false and the
         // null that many checks carry leave the text unformatted.
         string[] strArray = errorObject as string[];
         if (string.IsNullOrEmpty(resource) == false && strArray != null && strArray.Length >= 2)
         {
            return string.Format(CultureSettings.RegionalSettings, resource, strArray[0], strArray[1]);
         }
         else
         {
            return resource;
         }
      }

      /// <summary>
      /// Gets the ftp IP address from communication settings.
      /// </summary>
      /// <param name="connection">The connection.</param>
      /// <returns>The ftp ip address as a string.</returns>
      public static string GetFtpIpFromCommunicationSettings(IConnection connection)
      {
         string ip = string.Empty;
         // A missing connection, channel or channel id gives the empty string.
         if ((connection == null) || (connection.Channel == null) || string.IsNullOrEmpty(connection.Channel.Id))
         {
            return ip;
         }

         // The channel id is compared, ignoring case, against three fixed ids, and each id is read
         // with its own rule. A connection matches at most one of them, and any other channel
         // gives the empty string.
         if (string.Compare(connection.Channel.Id, "5608f7bb-00f9-4b54-a3e6-52c776c200f6", StringComparison.OrdinalIgnoreCase) == 0)
         {
            string[] parts = connection.Id.Split(new char[] { '.' });
            if (parts.Length > 2)
            {
               if (string.IsNullOrEmpty(parts[0]) == false && parts[0].StartsWith("IPC:", StringComparison.OrdinalIgnoreCase))
               {
                  ip = parts[0].Substring(4, parts[0].Length - 4).Replace('_', '.');
               }

               // The second part must be DM, compared ignoring case, or the address is dropped:
               // "IPC:192_168_0_1.XY.3" gives the empty string.
               if (string.IsNullOrEmpty(parts[1]) || string.Compare(parts[1], "DM", StringComparison.OrdinalIgnoreCase) != 0)
               {
                  ip = string.Empty;
               }
            }
         }

         if (string.Compare(connection.Channel.Id, "85736b62-990e-445e-925b-95d98d357f99", StringComparison.OrdinalIgnoreCase) == 0)
         {
            string[] parts = connection.Id.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length >= 2)
            {
               if (string.IsNullOrEmpty(parts[0]) == false && parts[0].StartsWith("EPL:", StringComparison.OrdinalIgnoreCase))
               {
                  if (string.IsNullOrEmpty(parts[1]) == false)
                  {
                     ip = parts[1].Replace('_', '.');
                  }
               }
            }
         }

         if (string.Compare(connection.Channel.Id, "{4E5C5AE5-363F-48A2-8EBB-C0B12BE286BA}", StringComparison.OrdinalIgnoreCase) == 0)
         {
            if (string.IsNullOrEmpty(connection.Id) == false && connection.Id.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries).Length == 4)
            {
               ip = connection.Id;
            }
         }

         return ip;
      }

      /// <summary>
      /// Gets the ftp IP address from connection string.
      /// </summary>
      /// <param name="connectionString">The connection string.</param>
      /// <returns>The ftp ip address as a string.</returns>
      public static string GetFtpIpFromConnectionString(string connectionString)
      {
         string ip = string.Empty;
         if (string.IsNullOrEmpty(connectionString))
         {
            return ip;
         }

         string[] parts = connectionString.Split(new char[] { '.' });
         if (parts.Length > 2)
         {
            if (string.IsNullOrEmpty(parts[0]) == false)
            {
               if (parts[0].StartsWith("IPC:", StringComparison.OrdinalIgnoreCase))
               {
                  ip = parts[0].Substring(4, parts[0].Length - 4).Replace('_', '.');
               }

               // The DM test runs only when the first part is non-empty; an empty first part never
               // starts with the prefix, so the result stays empty in either case.
               if (string.IsNullOrEmpty(parts[1]) || string.Compare(parts[1], "DM", StringComparison.OrdinalIgnoreCase) != 0)
               {
                  ip = string.Empty;
               }
            }
         }

         return ip;
      }

      /// <summary>
      /// Returns information if the files in the application data are compatible with the current communication interface.
      /// </summary>
      /// <param name="applicationData">The application data.</param>
      /// <param name="connection">The connection.</param>
      /// <returns>A collection of checks.</returns>
      public static IEnumerable<IResult<int>> CheckIfDataIsValidForCommunication(IApplicationDataSet applicationData, Lanrovel.Engineering.IReadOnlyCollection<IConnection> connection)
      {
         // A null, content-less or empty set fails, carrying false.
         if ((applicationData == null) || (applicationData.Content == null) || applicationData.Content.Count == 0)
         {
            return new ReadOnlyCollection<IResult<int>>(new List<IResult<int>> { new Result<int>((int)Checks.Failed, false) });
         }

         // A missing connection also fails; when several connections are given, only the first is
         // examined below.
         if ((connection == null) || (connection.Count == 0))
         {
            return new ReadOnlyCollection<IResult<int>>(new List<IResult<int>> { new Result<int>((int)Checks.Failed, false) });
         }

         // May be null; then the address reported below is the empty string.
         IConnectionManager connectionManager = SystemManager.GetService<IConnectionManager>();

         foreach (IApplicationDataFile item in applicationData.Content)
         {
            // Only project files of the LVisionApplicationParameters subtype need an FTP address;
            // every other file passes.
            if (item.DataType.Index == ApplicationIndexes.LForceApplicationProjectFile)
            {
               string indexString = ApplicationDataType.GetSingleApplicationDataIndexValue(item, ApplicationDataIndex.ArchiveSubType);
               if (string.IsNullOrEmpty(indexString) == false)
               {
                  Model.ApplicationData.ApplicationArchiveSubType arcSubType = ApplicationDataType.GetLflSubTypeFromApplicationDataIndexString(indexString);
                  switch (arcSubType)
                  {
                     case Model.ApplicationData.ApplicationArchiveSubType.LVisionApplicationParameters:
                        // The first such file whose address cannot be derived from the first
                        // connection fails with NoIPSettingsInCommunicationSettings, reporting the
                        // connection's display address path and the file's full name.
                        if (string.IsNullOrEmpty(GetFtpIpFromCommunicationSettings(connection[0])))
                        {
                           string[] results = new string[2];
                           results[0] = (connectionManager != null ? connectionManager.GetDisplayAddressPath(connection[0]) : null) ?? string.Empty;
                           results[1] = item.FullFileName;

                           return new ReadOnlyCollection<IResult<int>>(new List<IResult<int>> { new Result<int>((int)Checks.NoIPSettingsInCommunicationSettings, results) });
                        }

                        break;

                     default:
                        break;
                  }
               }
            }
         }

         // Passed, carrying null, when no file needs an address that the connection cannot supply.
         return new ReadOnlyCollection<IResult<int>>(new List<IResult<int>> { new Result<int>((int)Checks.Passed, null) });
      }

      /// <summary>
      /// Returns information if the files in the application data are compatible with the current communication interface.
      /// </summary>
      /// <param name="applicationData">The application data.</param>
      /// <param name="connectionString">The connection string.</param>
      /// <returns>A collection of checks.</returns>
      public static IEnumerable<IResult<int>> CheckIfDataIsValidForCommunication(IApplicationDataSet applicationData, string connectionString)
      {
         if ((applicationData == null) || (applicationData.Content == null) || applicationData.Content.Count == 0)
         {
            return new ReadOnlyCollection<IResult<int>>(new List<IResult<int>> { new Result<int>((int)Checks.Failed, false) });
         }

         // A null or empty connection string fails, carrying false, before any file is looked at.
         if (string.IsNullOrEmpty(connectionString))
         {
            return new ReadOnlyCollection<IResult<int>>(new List<IResult<int>> { new Result<int>((int)Checks.Failed, false) });
         }

         foreach (IApplicationDataFile item in applicationData.Content)
         {
            if (item.DataType.Index == ApplicationIndexes.LForceApplicationProjectFile)
            {
               string indexString = ApplicationDataType.GetSingleApplicationDataIndexValue(item, ApplicationDataIndex.ArchiveSubType);
               if (string.IsNullOrEmpty(indexString) == false)
               {
                  Model.ApplicationData.ApplicationArchiveSubType arcSubType = ApplicationDataType.GetLflSubTypeFromApplicationDataIndexString(indexString);
                  switch (arcSubType)
                  {
                     case Model.ApplicationData.ApplicationArchiveSubType.LVisionApplicationParameters:
                        // The address comes from GetFtpIpFromConnectionString, so only the IPC
                        // form with DM as its second part passes; on failure, the connection
                        // string itself is reported in slot 0.
                        if (string.IsNullOrEmpty(GetFtpIpFromConnectionString(connectionString)))
                        {
                           string[] results = new string[2];
                           results[0] = connectionString;
                           results[1] = item.FullFileName;

                           return new ReadOnlyCollection<IResult<int>>(new List<IResult<int>> { new Result<int>((int)Checks.NoIPSettingsInCommunicationSettings, results) });
                        }

                        break;

                     default:
                        break;
                  }
               }
            }
         }

         return new ReadOnlyCollection<IResult<int>>(new List<IResult<int>> { new Result<int>((int)Checks.Passed, null) });
      }
      #endregion private
   }
}
