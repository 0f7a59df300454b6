namespace Lanrovel.Services.SliceIO
{
    using System;
    using Lanrovel.Model.AddInManagement;
    using Lanrovel.Model.Device;

    /// <summary>
    /// A slice-I/O station's tab control.
    /// </summary>
    public interface ISliceIOAddInControl : IAddInControl, IDisposable
    {
        void Initialize(IAddInControlDescription controlDescription, IDevice device);
    }
}
