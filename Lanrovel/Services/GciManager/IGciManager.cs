using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.GciManager;

namespace Lanrovel.Services.GciManager
{
    /// <summary>
    /// The GCI connections of the devices and the file access through them.
    /// </summary>
    [Service]
    public interface IGciManager
    {
        IGciConnection GetGciConnection(IDevice device);

        bool ReadFile(IGciConnection connection, string path, BinaryWriter writer);

        bool WriteFile(IGciConnection connection, string path, BinaryReader reader, uint length);

        bool DeleteFile(IGciConnection connection, string path);

        IGetLogLineByIndexResult GetLogLineByIndex(IGciConnection gciConnection, ushort logLineIndex);

        IGetLogTextResult GetLogText(IGciConnection gciConnection, uint errorCode, byte language);
    }
}
