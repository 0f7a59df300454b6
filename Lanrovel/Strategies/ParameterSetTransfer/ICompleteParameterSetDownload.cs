using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.Strategies.Device;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Xceed.FileSystem;

namespace Lanrovel.Strategies.ParameterSetTransfer
{
    /// <summary>
    /// A device's way of writing a parameter set together with its safety-module data files; the
    /// strategy manager hands it its device.
    /// </summary>
    [Strategy]
    public interface ICompleteParameterSetDownload : IDeviceStrategy
    {
        bool HasParameterSetDownload { get; }

        int NumberOfParameterSets { get; }

        bool LoadSafetyData(IDictionary<AbstractFile, string> safetyData);

        bool DownloadParameterSet(int parameterSet, IDictionary<int, ReadOnlyCollection<IParameterValue>> values, IDictionary<AbstractFile, string> safetyData, IParameterSetTransferNotification notification);

        void Abort();
    }
}
