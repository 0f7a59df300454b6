/*
 * Defines the fixed strings that name each firmware download channel and each parameter-access
 * protocol, so that callers compare and store these names rather than literal text.
 */
using System;

namespace Lanrovel.Model.Firmware
{
    public class CommunicationTypes
    {
        public const String NoCommunication = "None";

        public const String DownloadComPort = "ComPort";

        public const String DownloadUsbAdapter = "DiagnosisAdapter";

        public const String DownloadOnboardUsb = "OnboardUsb";

        public const String DownloadFtp = "FTP";

        public const String DownloadSftp = "SFTP";

        public const String DownloadRemovableDataMedia = "RemovableDataMedia";

        public const String DownloadController = "Controller";

        public const String DownloadControllerFtp = "Controller_FTP";

        public const String DownloadControllerSftp = "Controller_SFTP";

        public const String ParameterAccessDdcmp = "DDCMP";

        public const String ParameterAccessAifMode6 = "AIF Mode 6";

        public const String ParameterAccessSoltanoUsb = "EASY USB";

        public const String ParameterAccessEthernetTcpIp = "Ethernet NRT";

        public const String ParameterAccessOpcUa = "OPC UA";

        /// <summary>
        /// This has the same value as NoCommunication, so a stored "None" cannot tell a missing
        /// download channel from missing parameter access.
        /// </summary>
        public const String ParameterAccessNone = "None";
    }
}
