/*
 * Exposes a reset view's current i700 reset selection and an event reporting option changes via
 * ResetOptionsEventArgs.
 */
using Lanrovel.FunctionExtensions.FactorySettings;
using Lanrovel.Model.Device;
using System;

namespace Lanrovel.AddIn.DeviceI700.FunctionExtensions.FactorySettings
{
    public interface IResetOptions
    {
        ResetOptionSelectioni700 ResetOptionSelection { get; }
        event EventHandler<ResetOptionsEventArgs> ResetOptionChanged;
    }
}
