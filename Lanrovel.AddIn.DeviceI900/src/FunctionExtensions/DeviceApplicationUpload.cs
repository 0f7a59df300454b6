using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanrovelDocumentPackage;
using DorsaVo;
using Lanrovel.AddIn.DeviceI900.ApplicationUpload;
using Lanrovel.AddIn.DeviceI900.FunctionExtensions.DeviceApplicationFile;
using Lanrovel.AddIn.DeviceI900Base;
using Lanrovel.Engineering;
using Lanrovel.Gui.DataTransfer;
using Lanrovel.Gui.Information;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.DeviceApplication;
using Lanrovel.Services.PackageBuilder;
using Lanrovel.Services.Parameter;
using Unity;
using Xceed.FileSystem;
using Xceed.Tar;
using Xceed.Zip;

namespace Lanrovel.AddIn.DeviceI900.FunctionExtensions
{
    /// <summary>
    /// The i900 device application upload (<see cref="IDeviceApplicationUpload" />)
    /// </summary>
    [CLSCompliant(false)]
    public class DeviceApplicationUpload : IDeviceApplicationUpload
    {

        #region Private Constants

        private const string ParameterSetFileName = "PLC_0_0.pprm";

        #endregion

        #region Public Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="DeviceApplicationUpload" /> class.
        /// </summary>
        public DeviceApplicationUpload()
        {
            SystemManager.InjectServices(this);
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets or sets the index parameter manager.
        /// </summary>
        /// <value>The index parameter manager.</value>
        [Dependency]
        public IIndexParameterManager ParameterManager { get; set; }

        /// <summary>
        ///     Gets or sets the device application builder.
        /// </summary>
        /// <value>The device application builder.</value>
        [Dependency]
        public IDeviceApplicationBuilder DeviceApplicationBuilder { get; set; }

        /// <summary>
        ///     Gets or sets the application controller.
        /// </summary>
        /// <value>The device application controller.</value>
        [Dependency]
        public IApplicationController ApplicationController { get; set; }

        /// <summary>
        ///     Gets or sets the connection manager.
        /// </summary>
        /// <value>The connection manager.</value>
        [Dependency]
        public IConnectionManager ConnectionManager { get; set; }

        /// <summary>
        ///     Gets or sets the LXD description manager.
        /// </summary>
        /// <value>the LXD description manager.</value>
        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager { get; set; }


        /// <summary>
        ///     Gets or sets the device description manager.
        /// </summary>
        /// <value>the device description manager.</value>
        [Dependency]
        public IDescriptionManager DescriptionManager { get; set; }

        /// <inheritdoc />
        public object Context { get; set; }

        #endregion

        #region Public Methods and Operators


        /// <summary>
        /// Determines whether this instance can upload device application for the specified device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns><c>true</c> if this instance can upload device application for the specified device; otherwise, <c>false</c>.</returns>
        public bool CanUploadDeviceApplication(IDevice device)
        {
            // Do not allow application upload for devices with device description warnings
            if (Lanrovel.Gui.Information.DescriptionInformation.HasDescriptionWarnings(device))
            {
                return false;
            }

            // determine whether there are application credits, only for XDD
            var applicationCredit = this.ParameterManager.GetIndexParameter(device, 8226, 42);

            return applicationCredit != null;
        }

        /// <summary>
        ///     Gets the device application upload transfer.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>IDataTransfer.</returns>
        public ITransfer GetDeviceApplicationUploadTransfer(IDevice device)
        {
            return new DeviceApplicationUploadTransfer(device);
        }


        /// <summary>
        ///     Sets the write options.
        /// </summary>
        /// <param name="transfer">The transfer.</param>
        /// <param name="transfers">List of transfers.</param>
        /// <param name="owner">The owner.</param>
        /// <returns>Always <c>true</c>.</returns>
        public bool SetWriteOptions(ITransfer transfer, IEnumerable<ITransfer> transfers, IWin32Window owner)
        {
            var upload = transfer as DeviceApplicationUploadTransfer;

            if (upload == null)
            {
                return true;
            }

            if (upload.ExportOptions != null)
            {
                return true;
            }

            foreach (var item in transfers.OfType<DeviceApplicationUploadTransfer>())
            {
                item.ExportOptions = new WriteDeviceApplicationFileOptions();
            }

            return true;
        }

        /// <summary>
        ///     Writes the device application file.
        /// </summary>
        /// <param name="transfer">The transfer.</param>
        /// <param name="file">Device application file to be created</param>
        /// <autogeneratedoc />
        public void WriteDeviceApplicationFile(ITransfer transfer, FileInfo file)
        {
            var device = transfer.Device;
            var upload = (DeviceApplicationUploadTransfer)transfer;
            var deviceApplication = this.DeviceApplicationBuilder.CreateDeviceApplication();
            var parameterSetBuilder = this.DeviceApplicationBuilder.ParametersetBuilder;

            var applicationParameterset = parameterSetBuilder.CreateParameterset(AddressType.IndexSubindex);

            var lxdDevice = this.LxdDescriptionManager.GetLxd(device);
            parameterSetBuilder.AddDeviceIdentification(applicationParameterset, lxdDevice);

            var applicationBuilderParameterValues =
                GetApplicationBuilderParameterValues(upload.ParameterValues);
            AddSavedParameterValues(upload, applicationBuilderParameterValues);

            parameterSetBuilder.SetParameterValues(applicationParameterset, applicationBuilderParameterValues.Values);
            this.DeviceApplicationBuilder.AddParametersetFile(deviceApplication, applicationParameterset);




            var connection = this.ConnectionManager.GetConnection(device);
            this.DeviceApplicationBuilder.SetConnection(deviceApplication, new ConnectionInformation(connection.Id, connection.Channel.Id));

            var loaderConfigurationBuilder = this.DeviceApplicationBuilder.LoaderConfigurationBuilder;

            var softwareIdentification = lxdDevice.Identity.LanrovelSoftwareIdentification;
            var loaderConfiguration = loaderConfigurationBuilder.Create(softwareIdentification.EncodedType,
                softwareIdentification.Version);

            var applicationCredits = GetApplicationCredits(upload.ParameterValues);
            if (!String.IsNullOrEmpty(applicationCredits))
            {
                loaderConfigurationBuilder.SetApplicationCredit(loaderConfiguration, applicationCredits);
            }

            var parameterSetFile = (FileInfo)null;
            var loadDir = new DirectoryInfo(Path.Combine(upload.UploadFolder.FullName, "Load"));
            if (loadDir.Exists)
            {
                foreach (var fileInfo in loadDir.GetFiles())
                {

                    // Send also the ".pprm"-Parameter values (done in the first foreach).
                    // Additionally set the contains*Parameter Flags depending on the parameter indices.
                    // If the information is missing, we need to fallback (old behaviour), where all parameters were transferred.
                    if (fileInfo.Name.Equals(ParameterSetFileName))
                    {
                        parameterSetFile = fileInfo;
                    }

                    var fileToAdd = fileInfo;
                    if (fileInfo.Name.Equals(@"pta.tar.gz"))
                    {
                        fileToAdd = CreatePtaZipFromPtaTarGz(fileInfo);
                    }
                    this.DeviceApplicationBuilder.AddFile(deviceApplication, fileToAdd);
                }
            }

            var containsCommunicationParameter = false;
            var containsMotorParameter = false;
            if (parameterSetFile != null && parameterSetFile.Exists)
            {
                var parameterValues = ParameterFileReader.ReadParameterValues(parameterSetFile.FullName,
                device);
                var deviceApplicationData = SystemManager.GetService<IDeviceApplicationData>();
                deviceApplicationData?.ClassifyParameterValues(device,
                    parameterValues,
                    out containsCommunicationParameter,
                    out containsMotorParameter);
            }
            loaderConfigurationBuilder.ExcludeCommunicationParameter(loaderConfiguration, !containsCommunicationParameter);
            loaderConfigurationBuilder.ExcludeMotorParameter(loaderConfiguration, !containsMotorParameter);

          



            var safetyDir = new DirectoryInfo(Path.Combine(upload.UploadFolder.FullName, @"Safety"));

            if (safetyDir.Exists)
            {
                foreach (var fileInfo in safetyDir.GetFiles())
                {
                    var name = fileInfo.Name;
                    if (name.EndsWith(".i7psf", StringComparison.OrdinalIgnoreCase))
                    {
                        name = "SafetyParameters.bin";
                    }
                    FileStream streamFile = fileInfo.OpenRead();
                    byte[] fileContent = new byte[streamFile.Length];
                    streamFile.Read(fileContent, 0, (int)streamFile.Length);
                    streamFile.Close();

                    this.DeviceApplicationBuilder.AddFile(deviceApplication, fileContent, FileType.Safety, name);
                    if (name.Equals("SafePWD.pwd", StringComparison.OrdinalIgnoreCase))
                    {
                        loaderConfigurationBuilder.AddSafetyFile(loaderConfiguration, "SafePWD.pwd");
                    }
                }
                loaderConfigurationBuilder.SetUseLoaderPassword(loaderConfiguration, false);
            }
            this.DeviceApplicationBuilder.AddLoaderConfigurationFile(deviceApplication, loaderConfiguration);

            DirectoryInfo tempPtaZipJSONFolder = AddDescriptionFolderWithLpkFile(lxdDevice, upload, deviceApplication);

            ModificationToolData modificationToolData = new ModificationToolData(ApplicationController.ApplicationName,
                ApplicationController.ApplicationVersion)
            {
                ToolInformation = ApplicationController.ApplicationDisplayName
            };

            this.DeviceApplicationBuilder.Save(deviceApplication, file, modificationToolData);

            // Remove temp folder with extracted PTA.zip files
            if (tempPtaZipJSONFolder != null && tempPtaZipJSONFolder.Exists)
            {
                tempPtaZipJSONFolder.Delete(true);
            }
        }

        private FileInfo CreatePtaZipFromPtaTarGz(FileInfo ptaTarGzFileInfo)
        {
            // Extract Inhalt
            var tempUntarDirectory = SystemManager.TemporaryDirectory.CreateSubdirectory(Guid.NewGuid().ToString());
            QuickTar.Untar(ptaTarGzFileInfo.FullName, tempUntarDirectory.FullName, true, true, true, true, "*");

            // create PTA zip
            Xceed.Zip.Licenser.LicenseKey = "XCEED-LICENSE-KEY-PLACEHOLDER";

            var tempZipFileDirectory = SystemManager.TemporaryDirectory.CreateSubdirectory(Guid.NewGuid().ToString());

            var tempPTAzipFile = new DiskFile(Path.Combine(tempZipFileDirectory.FullName, @"PTA.zip"));
            if (tempPTAzipFile.Exists)
            {
                tempPTAzipFile.Delete();
            }

            var tempArchiveZip = new ZipArchive(tempPTAzipFile);

            using (new AutoBatchUpdate(tempArchiveZip))
            {
                try
                {
                    new DiskFolder(tempUntarDirectory.FullName).CopyFilesTo(tempArchiveZip, true, true);
                }
                finally
                {
                    if (tempUntarDirectory.Exists)
                    {
                        tempUntarDirectory.Delete(true);
                    }
                }
            }

            var tempPtaTarGzFileInfo = new FileInfo(tempPTAzipFile.FullName);

            if (tempPtaTarGzFileInfo.Exists)
                return tempPtaTarGzFileInfo;
            return ptaTarGzFileInfo;
        }

        private DirectoryInfo AddDescriptionFolderWithLpkFile(LXDDevice lxdDevice, DeviceApplicationUploadTransfer upload, IDeviceApplication deviceApplication)
        {
            // Check if TA is active
            var taNumber = GetTaNumber(lxdDevice);
            if (100 > taNumber)
            {
                return null;
            }

            var directories = upload.UploadFolder.GetDirectories("Load");
            if (directories.Length == 0)
            {
                return null;
            }

            var files = directories[0].GetFiles("pta.tar.gz");
            if (files.Length == 0)
            {
                return null;
            }
            // store ptaZip in temp folder -> untaring of pta.zip  should be done in the device application adapter
            Xceed.Tar.Licenser.LicenseKey = "XCEED-LICENSE-KEY-PLACEHOLDER";

            var tempFilePath = SystemManager.TemporaryDirectory;
            string guid = Guid.NewGuid().ToString();
            var tempDirectory = tempFilePath.CreateSubdirectory(guid);
            Xceed.Tar.QuickTar.Untar(files[0].FullName, tempDirectory.FullName, true, true, true, true, "*");

            string targetFolder = Path.Combine(tempDirectory.FullName, "SoftPlcParameter");
            if (!Directory.Exists(targetFolder))
            {
                return tempDirectory;
            }

            string[] lpkFiles = Directory.GetFiles(targetFolder, "PTADeviceDescription.lpk");
            if (0 == lpkFiles.Length || !File.Exists(lpkFiles[0]))
            {
                return tempDirectory;
            }

            var fileInfo = new FileInfo(lpkFiles[0]);
            if (DescriptionInLpkFileMatchesTaNumber(fileInfo, taNumber))
            {
                this.DeviceApplicationBuilder.AddFile(deviceApplication, fileInfo, FileType.Description);
            }
            return tempDirectory;
        }

        private static bool DescriptionInLpkFileMatchesTaNumber(FileInfo lpkFile, int taNumber)
        {
            if (lpkFile == null || !lpkFile.Exists)
            {
                return false;
            }

            var packageBuilder = SystemManager.GetService<IPackageBuilder>();
            if (packageBuilder == null)
            {
                return false;
            }


            var hasDocumentPackageOpened = false;
            var tempFilePath = SystemManager.TemporaryDirectory;
            DirectoryInfo tempDirectory = tempFilePath.CreateSubdirectory(Guid.NewGuid().ToString());
            LDP ldp = new LDP();
            try
            {
                var openPackageResult = packageBuilder.OpenPackage(lpkFile);
                if (openPackageResult.HasError)
                {
                    return false;
                }

                foreach (var element in openPackageResult.ResultObject.PackageModules)
                {
                    var extension = Path.GetExtension(element.Name);
                    if (extension != null && extension.ToLowerInvariant().Equals(".ldp"))
                    {
                        var packageModule = packageBuilder.ExportPackageModule(openPackageResult.ResultObject, element, tempDirectory);
                        if (packageModule != null && packageModule.Exists)
                        {
                            ldp.Open(packageModule.FullName, FileAccess.Read);
                            hasDocumentPackageOpened = true;
                            var names = ldp.GetMainDocumentNames();
                            foreach (var name in names)
                            {
                                ldp.ExportMainDocument(name, tempDirectory.FullName);
                                var fileName = Path.Combine(tempDirectory.FullName, name);
                                if (!File.Exists(fileName))
                                {
                                    break;
                                }
                                var lxdReader = new LXDReader();
                                var lxd = ((LXD)lxdReader.Read(fileName));
                                if (lxd == null || !lxd.IsDeviceDocument || GetTaNumber(lxd.Device) != taNumber)
                                {
                                    break;
                                }
                                return true;
                            }
                            break;
                        }
                    }
                }

                return false;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (hasDocumentPackageOpened)
                {
                    ldp.Close();
                }
                tempDirectory.Delete(true);
            }

        }

        private static int GetTaNumber(LXDDevice lxdDevice)
        {
            if (lxdDevice == null || lxdDevice.Identity?.LanrovelSoftwareIdentification?.EncodedType == null)
            {
                return -1;
            }

            string[] encodedTypeSplitted = lxdDevice.Identity.LanrovelSoftwareIdentification.EncodedType.Split('#');
            if (3 == encodedTypeSplitted.Length && Int32.TryParse(encodedTypeSplitted[2], out int taNumber))
            {
                return taNumber;
            }

            return -1;
        }

        private static IDictionary<string, ParameterValue> GetApplicationBuilderParameterValues(IEnumerable<IParameterValue> parameterValues)
        {
            var result = new Dictionary<string, ParameterValue>();

            foreach (IParameterValue parameterValue in parameterValues)
            {
                var indexSubindex = (IIndexParameter)parameterValue.Parameter;

                var applicationBuilderParameterValue = new ParameterValue(indexSubindex.Index, indexSubindex.SubIndex, parameterValue.Value, parameterValue.Value.GetType());
                result.Add(applicationBuilderParameterValue.Id, applicationBuilderParameterValue);
            }

            return result;
        }

        private static void AddSavedParameterValues(DeviceApplicationUploadTransfer upload,
            IDictionary<string, ParameterValue> applicationBuilderParameterValues)
        {
            var parameterValues = ParameterFileReader.ReadParameterValues(
                new FileInfo(Path.Combine(upload.UploadFolder.FullName, "Load\\" + ParameterSetFileName)).FullName,
                upload.Device);

            //  Write parameter values into ParameterValues-Dictionary.
            foreach (var parameterValue in parameterValues)
            {
                var indexSubindex = parameterValue.Parameter as IIndexParameter;

                if (indexSubindex != null)
                {
                    var applicationBuilderParameterValue = new ParameterValue(indexSubindex.Index, indexSubindex.SubIndex, parameterValue.Value, parameterValue.Value.GetType());
                    applicationBuilderParameterValues[applicationBuilderParameterValue.Id] = applicationBuilderParameterValue;
                }
            }
        }

        private static string GetApplicationCredits(IEnumerable<IParameterValue> parameterValues)
        {
            foreach (var parameterValue in parameterValues)
            {
                var indexSubindex = parameterValue.Parameter as IIndexParameter;

                if (indexSubindex != null && indexSubindex.Index == 8211 && indexSubindex.SubIndex == 2)
                {
                    return parameterValue.Value.ToString();
                }
            }

            return null;
        }

        #endregion
    }
}
