/*
 * Declares delegate signatures for callbacks; most carry a device IP string, and
 * DownloadCallbackEventHandler adds a done flag, an exit code and a log.
 */
using System;

namespace Lanrovel.OSLoader
{
    public delegate void ContentChangedEventHandler(int index, string ip, string user, string password);
    public delegate void PingEventHandler(string ip);
    public delegate void DownloadCommunicationEventHandler(string way2Communicate, Model.Firmware.IFirmware firmware);

    public delegate void DownloadCallbackEventHandler(String ip, Boolean done, int exitCode, String log);

}
