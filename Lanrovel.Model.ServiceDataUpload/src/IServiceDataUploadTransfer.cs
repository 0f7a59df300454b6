using Lanrovel.Engineering;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Model.ServiceDataUpload
{
/// <summary>
/// <para>Represents a Service Data Upload Transfer.</para>
/// <para>A service data upload controls the process of reading all information from the device.</para>
/// </summary>
public interface IServiceDataUploadTransfer : ITransfer
{
    /// <summary>
    /// collection of all calculated parameter values
    /// </summary>
    ReadOnlyCollection<IParameterValue> ParameterValues { get; }

    /// <summary>
    /// collection of parameters which returned a parameter error
    /// </summary>
    ReadOnlyCollection<IParameterResult> ParameterErrors { get; }

    /// <summary>
    /// Error when transfer failed, else null
    /// </summary>
    object Error { get; }

    /// <summary>
    /// flag if occurred any error while doing this transfer, or false if success
    /// </summary>
    bool HasError { get; }

    /// <summary>
    /// collection of all calculated logbook items.
    /// </summary>
    ReadOnlyCollection<string> LogbookItems { get; }
}
}
