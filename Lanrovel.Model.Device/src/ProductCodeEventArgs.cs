/*
 * Event arguments pairing a device with a product code string; the setter is private, so the code
 * is fixed after construction.
 */
namespace Lanrovel.Model.Device
{
    public class ProductCodeEventArgs : DeviceEventArgs
    {
        public ProductCodeEventArgs(IDevice device, string productCode)
            : base(device)
        {
            this.ProductCode = productCode;
        }

        public string ProductCode { get; private set; }
    }
}
