using System;
using Lanrovel.FunctionExtensions.FactorySettings;

namespace Lanrovel.AddIn.Devicei900.FunctionExtensions.FactorySettings
{
    /// <summary>
    /// The reset options control (online or offline): the selection it holds, and a notice when Start/Close
    /// availability changes (written for the build, from the i900 controls and extension that use it).
    /// </summary>
    public interface IResetOptions
    {
        ResetOptionSelectioni900 ResetOptions { get; }

        event EventHandler<ResetOptionsEventArgs> ResetOptionChanged;
    }
}
