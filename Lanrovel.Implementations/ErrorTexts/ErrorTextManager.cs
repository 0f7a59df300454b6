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
    /// A device error is the text the error lists of the descriptions of the program's devices
    /// give that number (the manager is not told which device reports it, so where they give it
    /// different texts, none is chosen); any other class and code, which no file gives a text
    /// for, is told by its class and code.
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
                // The error lists' texts lead with a "%s: " for the device's name, which the error-text export drops too.
                var descriptions = SystemManager.GetService<ILxdDescriptionManager>();
                var texts = SystemManager.GetService<IDeviceManager>().Devices
                    .SelectMany(device => descriptions.GetLxd(device)?.ErrorList?.Errors ?? Enumerable.Empty<DorsaVo.LXDError>())
                    .Where(error => error.Number == errorCode)
                    .Select(error => error.CDATA.Replace("%s: ", string.Empty))
                    .Distinct()
                    .ToList();
                if (texts.Count == 1)
                {
                    return texts[0];
                }
            }

            return string.Format(CultureInfo.InvariantCulture, "Error 0x{0:X}/0x{1:X}", errorClass, errorCode);
        }
    }
}
