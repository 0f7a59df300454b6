namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AlarmSuppression
{
    using System.Collections.Generic;
    using DorsaVo;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Services.Device;

    /// <summary>
    /// The errors a device's description lists, which the fieldbus pages' alarm suppression
    /// offers; null when the device has no description or its description no error list.
    /// </summary>
    internal class ErrorListRetriever
    {
        private readonly IDevice device;

        public ErrorListRetriever(IDevice device)
        {
            this.device = device;
        }

        public IEnumerable<LXDError> GetErrorList()
        {
            LXDDevice lxdDevice = SystemManager.GetService<ILxdDescriptionManager>().GetLxd(this.device);
            return lxdDevice?.ErrorList?.Errors;
        }
    }
}
