using System.ComponentModel;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.ParameterStateManager
{
    /// <summary>
    /// Asks whether the devices whose parameters are not saved are to be saved first; Cancel stops the caller.
    /// </summary>
    public class ParametersetSaveRequestEventArgs : CancelEventArgs
    {
        public ParametersetSaveRequestEventArgs(ReadOnlyCollection<IDevice> devices)
        {
            this.Devices = devices;
        }

        public ReadOnlyCollection<IDevice> Devices { get; private set; }
    }
}
