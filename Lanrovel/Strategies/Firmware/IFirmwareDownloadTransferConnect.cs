using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Firmware;

namespace Lanrovel.Strategies.Firmware
{
    /// <summary>
    /// Connects a firmware download to the file server of a device (FTP or SFTP).
    /// </summary>
    public interface IFirmwareDownloadTransferConnect
    {
        IResult<IDictionary<ConnectionResultType, object>> Connect(string communicationType, string ipAddress, string path, string user, SFftpAuthentication authenticationObject, ReadOnlyCollection<byte> additionalData);
    }
}
