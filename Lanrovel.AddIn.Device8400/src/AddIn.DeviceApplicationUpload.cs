/*
 * Builds a device application file for drives whose encoded type starts with E84, except those
 * starting with E84DTGEC. The constructor injects every service the class uses. A caller checks
 * support with CanUploadDeviceApplication and gets a fresh transfer from
 * GetDeviceApplicationUploadTransfer. SetWriteOptions then fills ExportOptions through one dialog
 * for all selected transfers, and only after that may WriteDeviceApplicationFile run. That method
 * reads ExportOptions without a null check and assembles a parameter set, connection data, a
 * loader configuration, password files and optional safety files before saving.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.AddIn.Device8400.FunctionExtensions.Export;
using Lanrovel.AddIn.Device8400.FunctionExtensions.Transfers;
using Lanrovel.Engineering;
using Lanrovel.Gui.DataTransfer;
using Lanrovel.Model.Communication;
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
using Lanrovel.Services.Parameter;
using Lanrovel.Services.Safety;
using Unity;

namespace Lanrovel.AddIn.Device8400.FunctionExtensions
{
    /// <summary>
    /// An function extension implementing the functions to create a Device Application File
    /// </summary>
    public class DeviceApplicationUpload : IDeviceApplicationUpload, IFunctionStrategy
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public DeviceApplicationUpload()
        {
            // Fills the [Dependency] properties; no later method checks them for null, so every
            // call depends on this injection succeeding.
            SystemManager.InjectServices(this);
        }

        #region Properties

        [Dependency]
        public IIndexParameterManager ParameterManager
        {
            get; set;
        }

        [Dependency]
        public IDeviceApplicationBuilder DeviceApplicationBuilder { get; set; }

        [Dependency]
        public IApplicationController ApplicationController { get; set; }

        [Dependency]
        public IConnectionManager ConnectionManager { get; set; }

        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager { get; set; }

        [Dependency]
        public IDescriptionManager DescriptionManager { get; set; }

        [Dependency]
        public ISafetyManager SafetyManager { get; set; }

        [Dependency]
        public IDeviceModuleManager DeviceModuleManager { get; set; }

        #endregion

        #region IFunctionStrategy Implementation

        public object Context { get; set; }

        #endregion

        #region IDeviceApplicationUpload Implementation

        /// <summary>
        /// Returns a value indicating whether the given <paramref name="device"/> supports uploading a device application.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns><c>True</c> if the device supports uploading a device application; otherwise false.</returns>
        public bool CanUploadDeviceApplication(IDevice device)
        {
            // The null-conditional chain turns a missing description or identity into null, which
            // is reported as unsupported rather than thrown.
            string type = this.DescriptionManager.GetDescription(device)?.Identity?.EncodedType;
            if (type == null)
                return false;

            // Must run before the broader E84 test, since a type such as "E84DTGEC..." would
            // otherwise be accepted by it.
            if (type.StartsWith("E84DTGEC", StringComparison.InvariantCultureIgnoreCase))
                return false;

            // Case-insensitive, so "e84abc" is accepted as well.
            return type.StartsWith("E84", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Gets the device application upload transfer to perform a transfer.
        /// </summary>
        /// <param name="device">The device to get the device application from.</param>
        /// <returns>ITransfer object</returns>
        public ITransfer GetDeviceApplicationUploadTransfer(IDevice device)
        {
            // Each call creates a new transfer with no export options or cached state.
            return new DeviceApplicationUploadTransfer(device);
        }

        /// <summary>
        /// Sets all necessary options to create a the device application file.
        /// </summary>
        /// <param name="transfer">The transfer object to create the device application.</param>
        /// <param name="transfers">All selected transfer objects (For multiple device scenario).</param>
        /// <param name="owner">The owner of the file write dialog.</param>
        /// <returns>True if the device application file can be created; otherwise false.</returns>
        public bool SetWriteOptions(ITransfer transfer, IEnumerable<ITransfer> transfers, IWin32Window owner)
        {
            // Transfers of other types need no options, so they are let through.
            if (!(transfer is DeviceApplicationUploadTransfer deviceApplicationUploadTransfer))
                return true;

            // Options already set by an earlier call in a multi-device batch mean the dialog has
            // already run, so it is not shown again for the other transfers.
            if (deviceApplicationUploadTransfer.ExportOptions != null)
                return true;

            // OfType is lazy, so this sequence is enumerated twice: once by Initialize and once by
            // the loop below.
            IEnumerable<DeviceApplicationUploadTransfer> deviceApplicationUploadTransfers = transfers.OfType<DeviceApplicationUploadTransfer>();

            using (WriteApplicationFileOptionsForm optionsDialog = new WriteApplicationFileOptionsForm())
            {
                optionsDialog.Initialize(deviceApplicationUploadTransfers);
                if (optionsDialog.ShowDialog(owner) == DialogResult.OK)
                {
                    // CreateOptions is called once per transfer, so each transfer receives the
                    // result of its own call.
                    foreach (DeviceApplicationUploadTransfer uploadTransfer in deviceApplicationUploadTransfers)
                        uploadTransfer.ExportOptions = optionsDialog.CreateOptions();
                    return true;
                }
            }
            // Cancelling leaves ExportOptions null on every transfer and tells the caller not to
            // write.
            return false;
        }

        /// <summary>
        /// Writes the device application file.
        /// </summary>
        /// <param name="transfer">The transfer object to create the device application.</param>
        /// <param name="file">The destination file info.</param>
        public void WriteDeviceApplicationFile(ITransfer transfer, FileInfo file)
        {
            IDevice device = transfer.Device;
            // Throws InvalidCastException for any other transfer type.
            DeviceApplicationUploadTransfer myTransfer = (DeviceApplicationUploadTransfer)transfer;

            // Whether safety data is present decides both the loader safety settings and the
            // safety files added further down.
            bool exportsSafety = myTransfer.SafetyData != null;
            IDeviceApplication da = this.DeviceApplicationBuilder.CreateDeviceApplication();

            IParametersetBuilder parametersetBuilder = this.DeviceApplicationBuilder.ParametersetBuilder;
            // The parameter set is created for the PA1 address type.
            IParameterset parameterset = parametersetBuilder.CreateParameterset(AddressType.PA1);

            DorsaVo.LXDDevice deviceLxd = this.LxdDescriptionManager.GetLxd(device);
            // The base device identity comes from its LXD description and is written before the
            // module entries.
            parametersetBuilder.AddDeviceIdentification(parameterset, deviceLxd);

            var modules = this.DeviceModuleManager.GetDeviceModules(device);
            // Each module is identified under its slot id. The same module list is walked again
            // for the loader configuration.
            foreach (var module in modules)
            {
                var slot = this.DeviceModuleManager.GetSlot(module);
                parametersetBuilder.AddDeviceModuleIdentification(parameterset, slot.Id, this.LxdDescriptionManager.GetLxd(module));
            }

            //Set parameter values
            parametersetBuilder.SetParameterValues(parameterset, GetApplicationBuilderParameterValues(myTransfer.ParameterValues));
            // The parameter set must be complete before it is added, because the values are set
            // just above.
            this.DeviceApplicationBuilder.AddParametersetFile(da, parameterset);

            // Connection File
            var connection = this.ConnectionManager.GetConnection(device);
            // Only the connection id and its channel id are stored in the application.
            this.DeviceApplicationBuilder.SetConnection(da, new ConnectionInformation(connection.Id, connection.Channel.Id));

            // Loader Configuration File
            ILoaderConfigurationBuilder loaderConfigurationBuilder = this.DeviceApplicationBuilder.LoaderConfigurationBuilder;

            // The software identification of the base device gives the type and version the loader
            // configuration is created for.
            var identity = deviceLxd.Identity.LanrovelSoftwareIdentification;

            var loaderConfiguration = loaderConfigurationBuilder.Create(identity.EncodedType, identity.Version);

            foreach (var module in modules)
            {
                string slotId = this.DeviceModuleManager.GetSlot(module).Id;
                IDeviceModuleDescription description = this.DescriptionManager.GetDescription(module);
                string type = description.Identity.EncodedType;
                string version = description.Identity.Version.ToString();

                // Maps slot ids to loader slots. "Slot_CommunicationModule" becomes
                // FieldbusModule, "Slot_SafetyModule" becomes SafetyModule, and any other id
                // becomes NoModule but is still added.
                ModuleSlot slot = ModuleSlot.NoModule;
                if (slotId == "Slot_CommunicationModule")
                    slot = ModuleSlot.FieldbusModule;
                else if (slotId == "Slot_SafetyModule")
                    slot = ModuleSlot.SafetyModule;

                loaderConfigurationBuilder.AddDeviceModule(loaderConfiguration, slot, type, version);
            }

            // Communication parameters are always kept in the loader configuration.
            loaderConfigurationBuilder.ExcludeCommunicationParameter(loaderConfiguration, false);
            if (exportsSafety)
            {
                // Safety parameters are excluded only when the user chose NoSafeParameters; any
                // other selection keeps them.
                loaderConfigurationBuilder.ExcludeSafetyParameter(loaderConfiguration, myTransfer.ExportOptions.UserParameterSelection == WriteDeviceApplicationFileOptions.ParameterSelection.NoSafeParameters);

                // The first names given here match the names under which the safety files are
                // added to the application further down.
                loaderConfigurationBuilder.AddSafetyFile(loaderConfiguration, "SafetyParameters.bin", "SafePar.ssf");
                loaderConfigurationBuilder.AddSafetyFile(loaderConfiguration, "SafePWD.pwd", "SafePWD.pwd");
            }

            this.DeviceApplicationBuilder.AddLoaderConfigurationFile(da, loaderConfiguration);

            //Add Password files

            //User Password
            if (string.IsNullOrEmpty(myTransfer.ExportOptions.DevicePassword) == false)
            {
                // The password XML is built in memory, and its bytes are added as "UserPar.xml".
                using (MemoryStream passwordStream = new MemoryStream())
                {
                    CreateDevicePasswordFile(passwordStream, myTransfer.ExportOptions.DevicePassword);
                    this.DeviceApplicationBuilder.AddFile(da, passwordStream.ToArray(), FileType.PasswordFile, "UserPar.xml");
                    passwordStream.Close();
                }
            }

            //Loader password
            if (string.IsNullOrEmpty(myTransfer.ExportOptions.LoaderPassword) == false)
            {
                // The safety manager turns the loader password text into the bytes stored as
                // "Loader.pwd".
                byte[] loaderPwd = this.SafetyManager.CalculateSafetyPassword(myTransfer.ExportOptions.LoaderPassword);
                this.DeviceApplicationBuilder.AddFile(da, loaderPwd, FileType.Binary, "Loader.pwd");
            }

            //Safety data
            if (exportsSafety)
            {
                // Stored under the names the loader configuration references, so these names must
                // stay in step with the AddSafetyFile calls.
                this.DeviceApplicationBuilder.AddFile(da, myTransfer.SafetyData.DownloadPassword, FileType.Binary, "SafePWD.pwd");
                this.DeviceApplicationBuilder.AddFile(da, myTransfer.SafetyData.ParameterSet, FileType.Binary, "SafetyParameters.bin");
            }

            // Records the running application's name, version and display name as the tool that
            // produced the file.
            ModificationToolData toolInformation = new ModificationToolData(this.ApplicationController.ApplicationName, this.ApplicationController.ApplicationVersion)
            {
                ToolInformation = this.ApplicationController.ApplicationDisplayName
            };

            // Writes the assembled application to the destination file.
            this.DeviceApplicationBuilder.Save(da, file, toolInformation);
        }

        private static IEnumerable<ParameterValue> GetApplicationBuilderParameterValues
            (IEnumerable<IParameterValue> parameterValues)
        {
            // Each parameter is cast to ICodeParameter, which throws for other parameter types.
            // Null values are dropped, and the value type is taken from the runtime object. For
            // example, code 10, subcode 1 and value 5 give a ParameterValue of type Int32. ToList
            // fixes the result before it is returned.
            return parameterValues.Select(p => new
            {
                p,
                c = (ICodeParameter)p.Parameter
            }).Where(a => a.p.Value != null).Select(a => new ParameterValue(a.c.Code, a.c.SubCode, a.p.Value, a.p.Value.GetType())).ToList();
        }

        private static void CreateDevicePasswordFile(Stream stream, string password)
        {
            // A null password writes nothing, so the stream stays empty.
            if (password == null)
                return;
            var xmlDocument = new System.Xml.XmlDocument();
            // Produces a document of the form <Security
            // FileVersion="1"><Password>text</Password></Security>; InnerText escapes any markup
            // characters in the password.
            var root = xmlDocument.CreateElement("Security");
            xmlDocument.AppendChild(root);

            root.SetAttribute("FileVersion", "1");
            root.AppendChild(xmlDocument.CreateElement("Password")).InnerText = password;

            xmlDocument.Save(stream);
        }

        #endregion

    }
}
