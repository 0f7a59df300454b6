/*
 * Declares a read-only ResetOptionSelectioni500 value and an event carrying ResetOptionsEventArgs
 * for subscribers.
 */
using System;
using Lanrovel.FunctionExtensions.FactorySettings;

namespace Lanrovel.AddIn.Devicei500.FunctionExtensions.FactorySettings
{
    public interface IResetOptions
    {
        /// <summary>
        /// Getter only, so callers cannot replace the selection through this interface.
        /// </summary>
        ResetOptionSelectioni500 ResetOptionSelection { get; }

        event EventHandler<ResetOptionsEventArgs> ResetOptionChanged;
    }
}
