using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Firmware;
using Lanrovel.Strategies.Firmware;

namespace Lanrovel.Services.Firmware
{
    /// <summary>
    /// Finds and reads the firmware files, and gives their download strategies, channels and code
    /// sequences.
    /// </summary>
    [Service]
    public interface IFirmwareProvider
    {
        string ToolVersion { get; set; }

        ReadOnlyCollection<string> LastErrors { get; }

        ReadOnlyCollection<IFirmware> GetFirmwareFiles(IEnumerable<string> searchPaths, string configPath, string overrideDescriptionsFolder);

        ReadOnlyCollection<string> GetDisplayText(IFirmware firmware, IDictionary<string, string> texts, bool extend, bool onlyBasics);

        ReadOnlyCollection<string> GetDownloadCommunication(IFirmware firmware);

        ReadOnlyCollection<string> GetCommunicationChannelName(IFirmware firmware, string downloadConnection);

        IFirmwareDownload GetDownloadStrategy(IFirmware firmware, string downloadCommunication);

        /// <summary>
        /// The validation of a batch command line for its switch (e.g. "-i900batch"); null for another argument.
        /// </summary>
        ICommandLineParser GetBatchValidationStrategy(string batchAttribut);

        ReadOnlyCollection<IRawCodeDescription> GetOpticalTrackingCodeSequence(IFirmware firmware, bool activate);

        ReadOnlyCollection<IRawCodeDescription> GetCodeSequenceByName(IFirmware firmware, string name, string subName);

        IDictionary<string, IRawCodeDescription> GetSetOfControlCodes(IFirmware firmware, string name, string subName);
    }
}
