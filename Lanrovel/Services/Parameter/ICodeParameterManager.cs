using System;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.Parameter
{
    /// <summary>
    /// The code parameters of the devices.
    /// </summary>
    [Service]
    public interface ICodeParameterManager
    {
        ICodeParameter GetCodeParameter(IDevice device, int number, int subCode);

        IParseResult Parse(ICodeParameter codeParameter, string text, IFormatProvider formatProvider);
    }
}
