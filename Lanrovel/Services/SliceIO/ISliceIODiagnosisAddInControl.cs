namespace Lanrovel.Services.SliceIO
{
    using System;
    using Lanrovel.Model.AddInManagement;
    using Lanrovel.Model.Device;

    /// <summary>
    /// A slice-I/O station's diagnosis tab control.
    /// </summary>
    public interface ISliceIODiagnosisAddInControl : IAddInControl, IDisposable
    {
        void Initialize(IAddInControlDescription controlDescription, IDevice device);
    }
}
