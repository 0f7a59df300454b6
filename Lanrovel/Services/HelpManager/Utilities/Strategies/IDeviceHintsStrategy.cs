using System.Collections.Generic;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.HelpManager.Utilities.Strategies
{
    /// <summary>
    /// Names, for one product line, the parameter hints of a device.
    /// </summary>
    public interface IDeviceHintsStrategy
    {
        string GetProductLine(string encodedType);

        string GetTDInfoDeviceType(string encodedType);

        Dictionary<string, string> TDInfoDeviceTypeDictionary { get; }

        string GetEncodedTypeForHint(IDevice device, IParameter parameter);

        int GetModuleOffset(IDevice device, IParameter parameter);
    }
}
