using System.Collections.Generic;
using Lanrovel.Model.DeviceApplication;

namespace Lanrovel.Services.DeviceApplication
{
    /// <summary>
    /// Reads and builds the parameter sets of device applications.
    /// </summary>
    public interface IParametersetBuilder
    {
        IEnumerable<ParameterValue> GetParameterValues(IParameterset parameterset);
    }
}
