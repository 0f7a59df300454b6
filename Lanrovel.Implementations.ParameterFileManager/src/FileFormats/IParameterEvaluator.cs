using Lanrovel.Model.Device;
using Lanrovel.Model.ParameterFileManager;

namespace Lanrovel.Implementations.ParameterFileManager.FileFormats
{
    /// <summary>
    /// Interface to evaluate parameter values
    /// </summary>
    internal interface IParameterEvaluator
    {
        /// <summary>
        /// Evaluate the specified parameter file info and create the a parameter dataset
        /// This will resolve the parameter objects with their current values
        /// </summary>
        /// <param name="parameterFileInfo">Parameter file info</param>
        /// <param name="device">Device on which this parameter file is loaded</param>
        /// <param name="axis">Axis of the device (used only for certain parameters) </param>
        /// <param name="downloadParametersOnly">Evaluate only downloadable parameters</param>
        /// <returns>Parameter file dataset</returns>
        IParameterFileDataSet EvaluateParameters(IParameterFileInfo parameterFileInfo, IDevice device, int axis, bool downloadParametersOnly);
    }
}
