/*
 * Read-only facts about a parameter-set file: the file, its format, identifiers and names, device
 * description, axes device type, two optional setting flags and its value count.
 */
using System.IO;
using Lanrovel.Model.Device;

namespace Lanrovel.Model.ParameterFileManager
{
    /// <summary>
    /// What a parameter-set file says about itself.
    /// </summary>
    public interface IParameterFileInfo
    {
        FileInfo File { get; }

        ParameterSetFileFormat ParameterSetFileFormat { get; }

        string PdbId { get; }

        string EncodedType { get; }

        IDeviceDescription DeviceDescription { get; }

        string Name { get; }

        string PdbName { get; }

        AxesDeviceType AxesDeviceType { get; }

        /// <summary>
        /// Nullable, so a file can leave a flag unset, which is not the same as false.
        /// </summary>
        bool? LoadLanrovelDefaultSetting { get; }

        bool? SaveUserSetting { get; }

        int ParameterValueCount { get; }
    }
}
