/*
 * Service contract for downloading parameter sets to a device without safety data. It offers
 * support and set-count queries, a transfer object, and setters for its start/stop options and
 * values.
 */
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterSetTransfer;

namespace Lanrovel.Services.ParameterSetTransfer
{
    [Service]
    public interface IParameterSetDownload
    {
        bool HasParameterSetDownload(IDevice device);

        int NumberOfParameterSets(IDevice device);

        IParameterSetDownloadTransfer GetParameterSetDownloadTransfer(IDevice device);

        /// <summary>
        /// Has two more flags than the complete download's options; saveUserSetting may be left out
        /// and is then false.
        /// </summary>
        void SetStartStopOptions(IParameterSetDownloadTransfer transfer, bool inhibitController, bool stopApplication, bool startApplication, bool enableController, bool loadLanrovelDefaultSetting, bool saveUserSetting = false);

        void SetValuesToDownload(IParameterSetDownloadTransfer transfer, int parameterSet, Dictionary<int, IEnumerable<IParameterValue>> values);
    }
}
