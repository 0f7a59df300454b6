using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.SystemFacade.ParameterSetTransfer;

namespace Lanrovel.Strategies.ParameterSetTransfer
{
    /// <summary>
    /// A device's way of writing a parameter set.
    /// </summary>
    [Strategy]
    public interface IParameterSetDownload
    {
        bool HasParameterSetDownload { get; }

        int NumberOfParameterSets { get; }

        /// <summary>
        /// Writes the values, grouped by axis, into the given parameter set of the device.
        /// </summary>
        bool DownloadParameterSet(int parameterSet, Dictionary<int, ReadOnlyCollection<IParameterValue>> values, IParameterSetTransferNotification notification);

        void Abort();
    }
}
