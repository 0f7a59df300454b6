/*
 * Declares a disposable add-in control for one slice-I/O module.
 */
namespace Lanrovel.Services.SliceIO
{
    using System;
    using Lanrovel.Model.AddInManagement;
    using Lanrovel.Model.Device;

    /// <summary>
    /// A slice-I/O module's tab control.
    /// </summary>
    public interface ISliceIOModuleAddInControl : IAddInControl, IDisposable
    {
        /// <summary>
        /// Takes a module, where the station control's Initialize takes a device.
        /// </summary>
        void Initialize(IAddInControlDescription controlDescription, IDeviceModule module);
    }
}
