/*
 * Holds the device and success flag for a finished parameter set save; the constructor sets both,
 * and private setters keep callers outside the class from changing them.
 */
using System;
using Lanrovel.Model.Device;
using Lanrovel.Model.ParameterSetTransfer;

namespace Lanrovel.Services.ParameterSetTransfer
{
    public partial class SaveParameterSetFinishedEventArgs : EventArgs
    {
        public SaveParameterSetFinishedEventArgs(IDevice device, Boolean success)
        {
            this.Device = device;
            this.Success = success;
        }

        public IDevice Device { get; private set; }

        public Boolean Success { get; private set; }
    }
}
