/*
 * Service contract for downloading parameter sets to a device with optional safety data. It offers
 * support and set-count queries, a transfer object, and setters for that transfer's start/stop
 * options and the values to send.
 */
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterSetTransfer;
using Xceed.FileSystem;

namespace Lanrovel.Services.ParameterSetTransfer
{
    [Service]
    public interface ICompleteParameterSetDownload
    {
        bool HasParameterSetDownload(IDevice device);

        int NumberOfParameterSets(IDevice device);

        IParameterSetDownloadTransfer GetParameterSetDownloadTransfer(IDevice device);

        void SetStartStopOptions(IParameterSetDownloadTransfer transfer, bool inhibitController, bool stopApplication, bool startApplication, bool enableController);

        /// <summary>
        /// Values are keyed by int; safetyData may be left out and is then null.
        /// </summary>
        void SetValuesToDownload(IParameterSetDownloadTransfer transfer, int parameterSet, Dictionary<int, IEnumerable<IParameterValue>> values, IDictionary<AbstractFile, string> safetyData = null);

        bool LoadSafetyData(IDevice device, IDictionary<AbstractFile, string> safetyData);
    }
}
