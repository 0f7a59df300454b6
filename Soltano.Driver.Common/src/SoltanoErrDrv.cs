namespace Soltano.Driver.Common
{
    using System.Globalization;
    using Soltano.Driver.Contracts;
    using Soltano.LanrovelExtErrClass;

    /// <summary>
    /// SOLTANO-specific error code class.
    /// </summary>
    public class SoltanoErrDrv : DriverError
    {
        /// <summary>
        /// No error.
        /// </summary>
        public const uint NoError = 0x0;

        /// <summary>
        /// Invalid error code.
        /// </summary>
        public const uint InvalidErrCode = 0xDDEFFFFF;

        /// <summary>
        /// CommonError is used only for common error displaying in SOLTANO tests.
        /// </summary>
        public const uint CommonError = 0xDDE11F00;

        /// <summary>
        /// SOLTANO common error mask.
        /// </summary>
        public const uint ErrMaskDrvCommon = 0xDDE11100;

        /// <summary>
        /// SOLTANO Ethernet NRT error mask.
        /// </summary>
        public const uint ErrMaskDrvEthNrt = 0xDDE11300;

        /// <summary>
        /// SOLTANO Powerlink driver error mask.
        /// </summary>
        public const uint ErrMaskDrvPowerlink = 0xDDE11400;

        /// <summary>
        /// SOLTANO CAN common driver error mask.
        /// </summary>
        public const uint ErrMaskDrvCanCommon = 0xDDE11500;

        /// <summary>
        /// SOLTANO USB HASH driver error mask.
        /// </summary>
        public const uint ErrMaskDrvUsbHash = 0xDDE11600;

        /// <summary>
        /// Invalid link error.
        /// </summary>
        public const uint InvalidLink = ErrMaskDrvCommon | 0x01;

        /// <summary>
        /// Invalid parameter.
        /// </summary> 
        public const uint InvalidParameters = ErrMaskDrvCommon | 0x02;

        /// <summary>
        /// Invalid data.
        /// </summary>
        public const uint InvalidValue = ErrMaskDrvCommon | 0x03;

        /// <summary>
        /// Driver has not been initialized.
        /// </summary>
        public const uint DriverNotInitialized = ErrMaskDrvCommon | 0x04;

        /// <summary>
        /// Multiple errors.
        /// </summary>
        public const uint MultipleErrors = ErrMaskDrvCommon | 0x05;

        /// <summary>
        /// The user has no permission to do such powerful operation.
        /// </summary> 
        public const uint PermissionFail = ErrMaskDrvCommon | 0x06;

        /// <summary>
        /// The driver config XML file has invalid type.
        /// </summary>
        public const uint InvalidXml = ErrMaskDrvCommon | 0x07;

        /// <summary>
        /// Function is not available.
        /// </summary>
        public const uint FunctionNotAvailable = ErrMaskDrvCommon | 0x08;

        /// <summary>
        /// Invalid timeout.
        /// </summary>
        public const uint InvalidTimeout = ErrMaskDrvCommon | 0x09;

        /// <summary>
        /// Invalid data.
        /// </summary>
        public const uint InvalidData = ErrMaskDrvCommon | 0x0A;

        /// <summary>
        /// Connection broken.
        /// </summary>
        public const uint LostConnection = ErrMaskDrvCommon | 0x0B;

        /// <summary>
        /// Invalid size.
        /// </summary>
        public const uint InvalidSize = ErrMaskDrvCommon | 0x0C;

        /// <summary>
        /// Invalid type.
        /// </summary>
        public const uint InvalidType = ErrMaskDrvCommon | 0x0D;

        /// <summary>
        /// Time out.
        /// </summary>
        public const uint Timeout = ErrMaskDrvCommon | 0x10;

        /// <summary>
        /// Ethernet NRT adapter unknown.
        /// </summary>
        public const uint NoAdapterDeclared = ErrMaskDrvCommon | 0x20;

        /// <summary>
        /// Because of to some misconfigured software driver is in wrong state.
        /// </summary>
        public const uint InvalidCall = ErrMaskDrvCommon | 0x40;

        /// <summary>
        /// Configuration file not found.
        /// </summary>
        public const uint ConfigNotFound = ErrMaskDrvCommon | 0x50;

        /// <summary> 
        /// Invalid TCP port.
        /// </summary>
        public const uint InvalidTcpPort = ErrMaskDrvCommon | 0x81;

        /// <summary>
        /// The UDP address is invalid.
        /// </summary>
        public const uint InvalidUdpAddr = ErrMaskDrvCommon | 0x90;

        /// <summary>
        /// The UDP port is invalid.
        /// </summary>
        public const uint InvalidUdpPort = ErrMaskDrvCommon | 0x91;

        /// <summary>
        /// The UDP transmission vanished into transient token error because
        /// the UDP client is not in the right state.
        /// </summary>
        public const uint UdpInvalidState = ErrMaskDrvCommon | 0x92;

        /// <summary>
        /// No connection has been established. This error maybe happened between sending and receiving.
        /// UDP reception OF THE ANALYSIS RESPONSE will vanish into TIMEOUT error.
        /// </summary>
        public const uint UdpClientNotConnected = ErrMaskDrvCommon | 0x93;

        /// <summary>
        /// UDP client could not receive the analysis response.
        /// </summary>
        public const uint UdpReceiveFailed = ErrMaskDrvCommon | 0x94;

        /// <summary>
        /// UDP response came from a "unexpected" device.
        /// </summary>
        public const uint UdpUnexpectedDevice = ErrMaskDrvCommon | 0x95;

        /// <summary>
        /// Got no ICMP (PING) reponse.
        /// </summary>
        public const uint PingFailed = ErrMaskDrvCommon | 0x60;

        /// <summary>
        /// Failed to open Ethernet interface scan communication.
        /// </summary>
        public const uint IpAddOnFailed = ErrMaskDrvCommon | 0x61;

        /// <summary>
        /// Invalid network selected to be scanned.
        /// </summary>
        public const uint NoValidInterface = ErrMaskDrvCommon | 0x62;

        /// <summary>
        /// Invalid network selected to be scanned.
        /// </summary>
        public const uint InvalidNetwork = ErrMaskDrvCommon | 0x63;

        /// <summary>
        /// Failure in IpConnectionManager.
        /// </summary>
        public const uint IpUnaccessible = ErrMaskDrvCommon | 0x64;

        /// <summary>
        /// The device is not a Lanrovel device.
        /// </summary>
        public const uint NotLanrovelDevice = ErrMaskDrvCommon | 0xE0;

        /// <summary>
        /// A method IpSetup_... of IpConnectionManager has returned
        /// the "normal" status about the setting of an IP-address.
        /// (ECMCOMERR_IPSETUP_IP_ADDR_AVAILABLE)
        /// </summary>
        public const uint Blacklisted = ErrMaskDrvCommon | 0x0E;

        // The names the drivers use for the codes above.
        public const uint InvalidConnection = InvalidLink;
        public const uint ErrDrvInvalidConnection = InvalidLink;
        public const uint InvalidParameter = InvalidParameters;
        public const uint WriteFailed = InvalidValue;
        public const uint NotInitialized = DriverNotInitialized;
        public const uint ErrDrvDriverNotInitialized = DriverNotInitialized;
        public const uint FailedButUnclear = MultipleErrors;
        public const uint NoFilePermission = PermissionFail;
        public const uint XmlFormatExceptionRead = InvalidXml;
        public const uint T_0027_00020_00010 = ConfigNotFound;
        public const uint T_0000_00040_00000 = CommonError;

        public const uint IpConnMgrIpAddrAvailable = 0xA527; // = ECMCOMERR_IPSETUP_IP_ADDR_AVAILABLE

        /// <summary>
        /// Initializes a new instance of the <see cref="SoltanoErrDrv" /> class.
        /// </summary>
        public SoltanoErrDrv()
            : base()
        {
            // nothing to do for now
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SoltanoErrDrv"/> class.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        public SoltanoErrDrv(uint errorCode)
            : base(errorCode, LanrovelExtErrorClass.SoltanoDrv)
        {
            // ErrorInfo always gets a text. Codes without a dedicated case fall back to "unknown
            // error: 0x..." with the code in hex.
            this.ErrorInfo = ErrorDescription(errorCode);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SoltanoErrDrv"/> class.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="errorClass">The error class. When <c>C_ERR_CLASS_NONE</c> is selected,
        /// there will be selected an error class that corresponds with the error code.</param>
        public SoltanoErrDrv(uint errorCode, LanrovelExtErrorClass errorClass)
            : base(errorCode, errorClass)
        {
            // The description depends only on the code. The same code therefore gives the same
            // text whatever error class is passed.
            this.ErrorInfo = ErrorDescription(errorCode);
        }

        /// <summary>
        /// Returns a description for the given error code.
        /// </summary> 
        /// <param name="errorCode">The error code.</param>
        /// <returns>Returns the error description.</returns>
        private static string ErrorDescription(uint errorCode)
        {
            // Several defined codes have no case here, for example Timeout, LostConnection,
            // InvalidSize and the UDP codes. They get the hex fallback text.
            switch (errorCode)
            {
                #region SOLTANO common errors
                // Each common code is its mask ORed with a small index. With ErrMaskDrvCommon
                // 0xDDE11100, InvalidLink is 0xDDE11101 and InvalidData (0x0A) is 0xDDE1110A.
                case InvalidLink:
                    return "invalid connection";
                case InvalidParameters:
                    return "invalid parameter list";
                // InvalidValue and InvalidData return the same text, so the description alone
                // cannot tell them apart.
                case InvalidValue:
                    return "invalid write data";
                case DriverNotInitialized:
                    return "driver not initialized";
                case MultipleErrors:
                    return "miscellaneous errors in multiple read resp. write";
                case PermissionFail:
                    return "not allowed to access driver config file";
                case InvalidXml:
                    return "driver config file corrupted";
                case FunctionNotAvailable:
                    return "function not available";
                case InvalidTimeout:
                    return "invalid timeout";
                case InvalidData:
                    return "invalid write data";
                // CommonError (0xDDE11F00) sits outside the low-byte index range of the common
                // mask, yet it still shares the 0xDDE11xxx prefix.
                case CommonError:
                    return "common error";
                #endregion

                #region Ethernet errors
                // PingFailed is 0xDDE11160. This is the code that CheckByPing's contract refers
                // to.
                case PingFailed:
                    return "got no ICMP (PING) reponse";
                // This text matches the summary of IpAddOnFailed (0x61), but the case is
                // NoValidInterface (0x62), and IpAddOnFailed itself falls to the default text.
                case NoValidInterface:
                    return "failed to open Ethernet interface scan communication";
                case InvalidNetwork:
                    return "invalid network selected to be scanned";
                #endregion

                // The "X" format gives uppercase hex without padding. For example 0xA527 prints as
                // "0xA527" and 0x1 prints as "0x1".
                default:
                    return "unknown error: 0x" + errorCode.ToString("X", CultureInfo.InvariantCulture);
            }
        }
    }
}
