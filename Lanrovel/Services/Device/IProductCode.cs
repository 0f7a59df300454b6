using System;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// Tells whether a device's product code changed since it was first reported.
    /// </summary>
    [Service]
    public interface IProductCode
    {
        bool HasProductCodeMismatch(IDevice device);

        uint GetTANumberFromProductCode(uint productCode);

        event EventHandler<ProductCodeEventArgs> ProductCodeChanged;
    }
}
