using System;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.MonitorWindowManager;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.MonitorWindowManager
{
    /// <summary>
    /// Keeps the parameters each device shows in its monitor window, and imports and exports them.
    /// </summary>
    [Service]
    public interface IMonitorWindowManager
    {
        ReadOnlyCollection<IParameter> GetMonitorParameters(IDevice device);

        void SetMonitorParameters(IDevice device, ReadOnlyCollection<IParameter> parameters);

        void ExportMonitorConfiguration(string filePath, IDevice device);

        bool ImportMonitorConfiguration(string filePath, IDevice device);

        event EventHandler<DeviceEventArgs> MonitorParametersChanged;

        event EventHandler<UpdateMonitorEventArgs> UpdateMonitorWindow;
    }
}
