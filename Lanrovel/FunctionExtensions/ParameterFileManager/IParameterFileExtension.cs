using System.Collections.Generic;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterFileManager;

namespace Lanrovel.FunctionExtensions.ParameterFileManager
{
    /// <summary>
    /// How a kind of device writes and reads its parameter-set files (axes, Beckhoff format).
    /// </summary>
    public interface IParameterFileExtension : IFunctionStrategy
    {
        AxesDeviceType DeviceType { get; }

        bool SupportsBeckhoffFileFormat { get; }

        IEnumerable<IParameterValue> GetExportParameterList(int axis, IEnumerable<IParameterValue> parameterValues);

        Dictionary<ParameterId, object> GetImportParameterList(int axis, Dictionary<ParameterId, object> parameterValues);
    }
}
