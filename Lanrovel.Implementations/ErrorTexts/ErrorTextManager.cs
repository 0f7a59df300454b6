using System.Globalization;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Services.Device;
using Lanrovel.Services.ErrorTexts;

namespace Lanrovel.Implementations.ErrorTexts
{
    /// <summary>
    /// The program's error texts. The classes are those of the drivers' extended error classes
    /// (<c>Soltano.LanrovelExtErrClass.LanrovelExtErrorClass</c>), in which the bus servers report
    /// an error's class beside its code: the i700 download asks for its parameter errors, CANopen
    /// SDO abort codes, as class 4, that enum's <c>DS301</c>, and a device's own errors are its
    /// <c>Device</c> class, 0x100. No file gives the OPC server's own errors a class: they take
    /// 0x8000, the first bit that enum leaves free.
    /// A device error is the text the description of a device in the program gives that number
    /// in its error list; any other class and code, which no file gives a text for, is told by
    /// its class and code.
    /// </summary>
    [Component]
    internal class ErrorTextManager : IErrorTextManager
    {
        public uint ErrorClassOpc => 0x8000;

        public uint ErrorClassDevice => 0x100;

        public object GetErrorObject(uint errorClass, uint errorCode)
        {
            return this.GetErrorText(errorClass, errorCode);
        }

        public string GetErrorText(uint errorClass, uint errorCode)
        {
            if (errorClass == this.ErrorClassDevice)
            {
                var descriptions = SystemManager.GetService<ILxdDescriptionManager>();
                var error = SystemManager.GetService<IDeviceManager>().Devices
                    .SelectMany(device => descriptions.GetLxd(device)?.ErrorList?.Errors ?? Enumerable.Empty<DorsaVo.LXDError>())
                    .FirstOrDefault(e => e.Number == errorCode);
                if (error != null)
                {
                    // The error lists' texts lead with a "%s: " for the device's name, as the error-text export drops it.
                    return error.CDATA.Replace("%s: ", string.Empty);
                }
            }

            return string.Format(CultureInfo.InvariantCulture, "Error 0x{0:X}/0x{1:X}", errorClass, errorCode);
        }
    }
}
