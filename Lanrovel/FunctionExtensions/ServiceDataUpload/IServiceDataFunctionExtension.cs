using System.Collections.Generic;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Model.Parameter;

namespace Lanrovel.FunctionExtensions.ServiceDataUpload
{
    /// <summary>
    /// The parameters a device's service data holds, in place of its menu's.
    /// </summary>
    public interface IServiceDataFunctionExtension : IFunctionStrategy
    {
        IList<IParameter> IdentificationParameters { get; }
    }
}
