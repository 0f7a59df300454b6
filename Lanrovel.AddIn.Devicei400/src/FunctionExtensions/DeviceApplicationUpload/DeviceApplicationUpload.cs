using Engineering.ComponentModel.FunctionStrategies;
using DorsaVo;
using Lanrovel.Gui.DataTransfer;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.DeviceApplication;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Unity;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Lanrovel.AddIn.Devicei400.FunctionExtensions.DeviceApplicationUpload
{
	/// <summary>
	/// Function extension to create device application.
	/// </summary>
	/// <seealso cref="Engineering.ComponentModel.FunctionStrategies.IFunctionStrategy" />
	/// <seealso cref="Lanrovel.Gui.DataTransfer.IDeviceApplicationUpload" />
	public class DeviceApplicationUpload : IDeviceApplicationUpload, IFunctionStrategy
   {
      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="DeviceApplicationUpload"/> class.
      /// </summary>
      public DeviceApplicationUpload()
      {
         // Fills the [Dependency] properties. The members below use them without null checks.
         Engineering.SystemManager.InjectServices(this);
      }

      #endregion

      #region Dependencies

      /// <summary>
      /// Gets or sets the parameter manager.
      /// </summary>
      [Dependency]
      public IIndexParameterManager ParameterManager { get; set; }

      /// <summary>
      /// Gets or sets the device application builder.
      /// </summary>
      [Dependency]
      public IDeviceApplicationBuilder DeviceApplicationBuilder { get; set; }

      /// <summary>
      /// Gets or sets the application controller.
      /// </summary>
      [Dependency]
      public IApplicationController ApplicationController { get; set; }

      /// <summary>
      /// Gets or sets the connection manager.
      /// </summary>
      [Dependency]
      public IConnectionManager ConnectionManager { get; set; }

      /// <summary>
      /// Gets or sets the LXD description manager.
      /// </summary>
      [Dependency]
      public ILxdDescriptionManager LxdDescriptionManager { get; set; }

      /// <summary>
      /// Gets or sets the description manager.
      /// </summary>
      [Dependency]
      public IDescriptionManager DescriptionManager { get; set; }

      /// <summary>
      /// Gets or sets the device module manager.
      /// </summary>
      [Dependency]
      public IDeviceModuleManager DeviceModuleManager { get; set; }

      #endregion

      #region IFunctionStrategy Members

      /// <summary>
      /// Gets or sets the contextual object for which this instance is created.
      /// </summary>
      public object Context { get; set; }

      #endregion

      #region IDeviceApplicationUpload Members

      /// <summary>
      /// Determines whether this function extension can perform an device application upload.
      /// </summary>
      /// <param name="device">The device.</param>
      /// <returns>
      ///   <c>true</c> if this instance is upload able the specified device; otherwise, <c>false</c>.
      /// </returns>
      public bool CanUploadDeviceApplication(IDevice device)
      {
         // The encoded-type check alone decides whether the device is eligible.
         return I400EncodedTypeEquator.Isi400(device);
      }

      /// <summary>
      /// Creates an instance of a transfer to upload the device application.
      /// </summary>
      /// <param name="device">The device.</param>
      /// <returns>An instance of an <see cref="ITransfer"/> to upload the device application file.</returns>
      public ITransfer GetDeviceApplicationUploadTransfer(IDevice device)
      {
         // A new transfer is created per call. Executing it reads the parameters that
         // WriteDeviceApplicationFile later consumes.
         return new DeviceApplicationUploadTransfer(device);
      }

      /// <summary>
      /// Sets the options to the passed transfer.
      /// </summary>
      /// <param name="transfer">The transfer to set the options to.</param>
      /// <param name="transfers">All other transfers that are part of the operation.</param>
      /// <param name="owner">The owner.</param>
      /// <returns>
      /// <c>true</c> if options could be set; otherwise, <c>false</c>.
      /// </returns>
      public bool SetWriteOptions(ITransfer transfer, IEnumerable<ITransfer> transfers, IWin32Window owner)
      {
         // There are no write options to ask for, so the operation always proceeds.
         return true;
      }

      /// <summary>
      /// Writes the device application file.
      /// </summary>
      /// <param name="transfer">The transfer.</param>
      /// <param name="file">The file name.</param>
      public void WriteDeviceApplicationFile(ITransfer transfer, FileInfo file)
      {
         IDevice device = transfer.Device;
         // Only transfers created by GetDeviceApplicationUploadTransfer are accepted; any other
         // type throws InvalidCastException. The transfer must have run, because null
         // ParameterValues make the Select in the helper throw.
         var deviceTransfer = (DeviceApplicationUploadTransfer)transfer;

         IDeviceApplication deviceApplication = DeviceApplicationBuilder.CreateDeviceApplication();

         // Create parameterset.
         IParameterset parameterset = DeviceApplicationBuilder.ParametersetBuilder.CreateParameterset(AddressType.Absolute);
         // The same LXD description supplies both the device identification and the encoded type
         // and version for the loader configuration.
         LXDDevice lxdDevice = LxdDescriptionManager.GetLxd(device);
         DeviceApplicationBuilder.ParametersetBuilder.AddDeviceIdentification(parameterset, lxdDevice);

         // The parameterset uses absolute addressing, so each value is keyed by index and
         // subindex.
         DeviceApplicationBuilder.ParametersetBuilder.SetParameterValues(parameterset,
            GetApplicationBuilderParameterValues(deviceTransfer.ParameterValues));

         DeviceApplicationBuilder.AddParametersetFile(deviceApplication, parameterset);

         // Create loader configuration.
         IConnection connection = ConnectionManager.GetConnection(device);
         // Stores the connection by id and channel id. The device must have a connection, because
         // the result is dereferenced directly.
         DeviceApplicationBuilder.SetConnection(
            deviceApplication,
            new Model.ConnectionManager.ConnectionInformation(connection.Id, connection.Channel.Id));

         ILoaderConfigurationBuilder loaderConfigurationBuilder = DeviceApplicationBuilder.LoaderConfigurationBuilder;
         LXDLanrovelSoftwareIdentification identification = lxdDevice.Identity.LanrovelSoftwareIdentification;

         ILoaderConfiguration loaderConfiguration =
            loaderConfigurationBuilder.Create(identification.EncodedType, identification.Version);

         // Both exclusions pass ignoreDecfile as false.
         loaderConfigurationBuilder.ExcludeCommunicationParameter(loaderConfiguration, ignoreDecfile: false);
         loaderConfigurationBuilder.ExcludeMotorParameter(loaderConfiguration, ignoreDecfile: false);

         DeviceApplicationBuilder.AddLoaderConfigurationFile(deviceApplication, loaderConfiguration);

         // Save da file.
         var modificationToolData = new ModificationToolData(
            ApplicationController.ApplicationName,
            ApplicationController.ApplicationVersion)
         {
            ToolInformation = ApplicationController.ApplicationDisplayName
         };

         // The file records the name, version and display name of the running application as the
         // modifying tool.
         DeviceApplicationBuilder.Save(deviceApplication, file, modificationToolData);
      }

      #endregion

      #region Helpers

      static IEnumerable<ParameterValue> GetApplicationBuilderParameterValues(IEnumerable<Model.Parameter.IParameterValue> parameterValues)
      {
         // The Select is lazy, so the casts and GetType run only when SetParameterValues
         // enumerates it.
         return parameterValues.Select(p =>
         {
            // Every parameter must be an IIndexParameter, otherwise the cast throws.
            var id = (Model.Parameter.IIndexParameter)p.Parameter;
            // The runtime type of the value is recorded, and a null value throws here. Example: a
            // boxed Int32 is written as Int32.
            return new ParameterValue(id.Index, id.SubIndex, p.Value, p.Value.GetType());
         });
      }

      #endregion
   }
}
