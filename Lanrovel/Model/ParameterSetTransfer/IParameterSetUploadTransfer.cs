/*
 * A transfer whose results are the parameter values read, the per-parameter errors, the safety
 * data, and one overall error object with a flag telling whether it is set.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.Safety;

namespace Lanrovel.Model.ParameterSetTransfer
{
    /// <summary>
    /// A transfer that reads a device's parameter set.
    /// </summary>
    public interface IParameterSetUploadTransfer : ITransfer
    {
        ReadOnlyCollection<IParameterValue> ParameterValues { get; }

        ReadOnlyCollection<IParameterResult> ParameterErrors { get; }

        ISafetyData SafetyData { get; }

        object Error { get; }

        bool HasError { get; }
    }
}
