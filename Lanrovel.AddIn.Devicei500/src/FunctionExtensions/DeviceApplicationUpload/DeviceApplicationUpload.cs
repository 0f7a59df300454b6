/*
 * Builds device application files for i500 and i500 Protec devices.
 * GetDeviceApplicationUploadTransfer wraps a device in a DeviceApplicationUploadTransfer.
 * WriteDeviceApplicationFile later turns that transfer's parameter values into a parameterset,
 * adds the device's connection and a loader configuration taken from its LXD description, and
 * saves everything to the given file. The injected builder and manager services are shared by
 * these steps and are read without null checks.
 */
using Unity;

using System;
using System.Collections.Generic;
using System.Linq;

using Lanrovel.Engineering;
using Engineering.ComponentModel.FunctionStrategies;

using Lanrovel.Gui.DataTransfer;

using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Communication;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.DataTransferManager;

using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.DeviceApplication;
using Lanrovel.Services.Parameter;

using System.IO;
using System.Windows.Forms;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.Parameter;
using DorsaVo;
using Lanrovel.AddIn.DeviceI500Base;

namespace Lanrovel.AddIn.Devicei500.FunctionExtensions.DeviceApplicationUpload
{
    public class DeviceApplicationUpload : IDeviceApplicationUpload, IFunctionStrategy
    {
        /// <summary>
        /// WriteDeviceApplicationFile uses the [Dependency] services without null checks, so they
        /// must be populated before it runs; the constructor passes this instance to
        /// SystemManager.InjectServices for that.
        /// </summary>
        public DeviceApplicationUpload()
        {
            SystemManager.InjectServices(this);
        }

        [Dependency]
        public IIndexParameterManager ParameterManager
        {
            get;
            set;
        }

        [Dependency]
        public IDeviceApplicationBuilder DeviceApplicationBuilder
        {
            get;

            set;
        }

        [Dependency]
        public IApplicationController ApplicationController { get; set; }

        [Dependency]
        public IConnectionManager ConnectionManager
        {
            get;
            set;
        }
        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager
        {
            get;

            set;
        }
        [Dependency]
        public IDescriptionManager DescriptionManager { get; set; }
        [Dependency]
        public IDeviceModuleManager DeviceModuleManager
        {
            get;
            set;
        }

        public object Context { get; set; }

        /// <summary>
        /// A device is accepted when either I500EncodedTypeEquator check matches it; all other
        /// devices are refused.
        /// </summary>
        public bool CanUploadDeviceApplication(IDevice device)
        {
            return I500EncodedTypeEquator.Isi500(device) || I500EncodedTypeEquator.Isi500Protec(device);
        }

        public ITransfer GetDeviceApplicationUploadTransfer(IDevice device)
        {
            return new DeviceApplicationUploadTransfer(device);
        }

        /// <summary>
        /// No write options are asked for, and true is returned unconditionally so the write can
        /// continue.
        /// </summary>
        public bool SetWriteOptions(ITransfer transfer, IEnumerable<ITransfer> transfers, IWin32Window owner)
        {
            return true;
        }

        /// <summary>
        /// The transfer must be one created by GetDeviceApplicationUploadTransfer, because the cast
        /// below throws InvalidCastException for any other ITransfer. Parts are added in this
        /// order: parameterset, connection, loader configuration, then Save with the tool data.
        /// </summary>
        public void WriteDeviceApplicationFile(ITransfer transfer, FileInfo file)
        {
            IDevice device = transfer.Device;
            DeviceApplicationUploadTransfer uploadTransfer = (DeviceApplicationUploadTransfer)transfer;

            IDeviceApplication deviceApplication = DeviceApplicationBuilder.CreateDeviceApplication();

            IParametersetBuilder parametersetBuilder = DeviceApplicationBuilder.ParametersetBuilder;
            IParameterset parameterSet = parametersetBuilder.CreateParameterset(AddressType.Address);

            // The same LXD description supplies the parameterset's device identification and,
            // further down, the loader configuration's encoded type and version.
            DorsaVo.LXDDevice lxd = LxdDescriptionManager.GetLxd(device);
            parametersetBuilder.AddDeviceIdentification(parameterSet, lxd);
            parametersetBuilder.SetParameterValues(parameterSet, GetApplicationBuilderParameterValues(uploadTransfer.ParameterValues));
            DeviceApplicationBuilder.AddParametersetFile(deviceApplication, parameterSet);

            // Only the ids of the connection and of its channel are recorded in the application.
            IConnection connection = ConnectionManager.GetConnection(device);
            DeviceApplicationBuilder.SetConnection(deviceApplication, new ConnectionInformation(connection.Id, connection.Channel.Id));

            ILoaderConfigurationBuilder loaderConfigurationBuilder = DeviceApplicationBuilder.LoaderConfigurationBuilder;
            LXDLanrovelSoftwareIdentification lanrovelSoftwareIdentification = lxd.Identity.LanrovelSoftwareIdentification;
            ILoaderConfiguration loaderConfiguration = loaderConfigurationBuilder.Create(lanrovelSoftwareIdentification.EncodedType, lanrovelSoftwareIdentification.Version);
            // Passing false keeps communication and motor parameters in the loader configuration.
            loaderConfigurationBuilder.ExcludeCommunicationParameter(loaderConfiguration, false);
            loaderConfigurationBuilder.ExcludeMotorParameter(loaderConfiguration, false);
            DeviceApplicationBuilder.AddLoaderConfigurationFile(deviceApplication, loaderConfiguration);

            ModificationToolData modificationToolData = new ModificationToolData(ApplicationController.ApplicationName, ApplicationController.ApplicationVersion);
            modificationToolData.ToolInformation = ApplicationController.ApplicationDisplayName;

            DeviceApplicationBuilder.Save(deviceApplication, file, modificationToolData);
        }

        /// <summary>
        /// Maps each value to its index, subindex, value and the value's runtime type. Select is
        /// deferred, so the conversion runs only when SetParameterValues enumerates it. A parameter
        /// that is not an IIndexParameter throws InvalidCastException at that point, and a null
        /// Value throws NullReferenceException at GetType.
        /// </summary>
        private static IEnumerable<Lanrovel.Model.DeviceApplication.ParameterValue> GetApplicationBuilderParameterValues(IEnumerable<IParameterValue> parameterValues)
        {
            return parameterValues.Select(p =>
            {
                IIndexParameter ip = (IIndexParameter)p.Parameter;
                return new Lanrovel.Model.DeviceApplication.ParameterValue(ip.Index, ip.SubIndex, p.Value, p.Value.GetType());
            });
        }
    }
}
