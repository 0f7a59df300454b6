using Lanrovel.Engineering;
using Lanrovel.IoTGateway.Contracts.ConfigurationModel;
using System.Collections.Generic;

namespace Lanrovel.IoTGateway.Contracts
{
  /// <summary>
  /// Configuration file for cashed IoT Informations
  /// </summary>
  [Service]
  public interface IIoTConfiguration
  {

    /// <summary>
    /// Device Configurations for each device
    /// deviceId is DataConnectorId
    /// </summary>
    IEnumerable<GatewayDeviceNode> Devices { get; }

    /// <summary>
    /// Basic document info
    /// </summary>
    DocumentInfoNode DocumentInfo { get; }

    /// <summary>
    /// Describes the type of IoT configuration used by the project.
    /// </summary>
    ConfigTypes Type { get; set; }

    /// <summary>
    /// Removes the loaded configuration from the in-memory state.
    /// </summary>
    void Clear();
    /// <summary>
    /// Gets the configuration for the specified device.
    /// </summary>
    /// <param name="deviceId">DataConnectorId of the device.</param>
    IDeviceConfiguration GetConfig(string deviceId);

    /// <summary>
    /// Reports whether there are changes since the last Load, Save or ResetModified.
    /// </summary>
    bool IsModified();

    void Load(string file);

    /// <summary>
    /// When file is null, the save is meant to go to the file from the last Load.
    /// </summary>
    void Save(string file = null);

    void ResetModified();

    #region Obsolete

    /// <summary>
    /// Kept for existing callers. GetConfig(deviceId) is the method to use.
    /// </summary>
    IDeviceConfiguration DeviceConfiguration(string deviceId);

    void DeviceConfiguration(string deviceId, IDeviceConfiguration deviceConfiguration);

    #endregion


  }
}
