using System;
using System.Collections.Generic;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.ParameterStateManager
{
    /// <summary>
    /// The devices whose parameters were saved (true) or changed online since (false).
    /// </summary>
    public class ParametersSavedStateChangedEventArgs : EventArgs
    {
        public IEnumerable<IDevice> Devices { get; set; }

        public bool ParameterSetSavedState { get; set; }
    }
}
