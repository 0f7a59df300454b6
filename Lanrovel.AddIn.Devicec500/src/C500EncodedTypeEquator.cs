using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Services.SliceIO;

namespace Lanrovel.AddIn.Devicec500
{
    /// <summary>
    /// Tells a c550 controller by its encoded type, as the program's slice I/O factory tells it
    /// (the encoded types of the X550, X520 and X750).
    /// </summary>
    public static class C500EncodedTypeEquator
    {
        /// <summary>
        /// Whether the context is a device described as a c550; any other context is not.
        /// </summary>
        public static bool Isc550(object context)
        {
            var device = context as IDevice;
            return device != null && SystemManager.GetService<ISliceIOGuiFactory>().IsC550(device);
        }
    }
}
