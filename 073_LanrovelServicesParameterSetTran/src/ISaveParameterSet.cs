using Lanrovel.Model.Device;
using System;

namespace Lanrovel.Services.ParameterSetTransfer
{
    public interface ISaveParameterSet
    {
        /// <summary>
        /// Raised once a device's parameter set save ends, successful or not.
        /// </summary>
        event EventHandler<SaveParameterSetFinishedEventArgs> SaveParameterSetFinished;
    }
}
