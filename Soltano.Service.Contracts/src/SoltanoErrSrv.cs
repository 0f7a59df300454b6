/*
 * Error codes for the service and their text descriptions. Errors are AnyError (0xDDE10000) plus a
 * small offset. Info codes sit at 0xDDE0xxxx, without the 0x00010000 bit. Error.IsInfo tells the
 * two apart by masking with AnyError.
 */
using System.Globalization;

namespace Soltano.Service.Contracts
{
    public static class SoltanoErrSrv
    {
        public const uint NoError = 0x0000;

        /// <summary>
        /// 0xDDEFFFFF contains every AnyError bit, so it counts as an error;
        /// RemoveMonitoringParameterResult starts with it.
        /// </summary>
        public const uint InvalidErrCode = 0xDDEFFFFF;

        /// <summary>
        /// AnyError | 0x0F00 = 0xDDE10F00. A constant may name AnyError even though AnyError is
        /// declared further down.
        /// </summary>
        public const uint CommonError = AnyError | 0x0F00;

        /// <summary>
        /// Example: InvalidClient = 0xDDE10000 + 1 = 0xDDE10001, and NoData = 0xDDE10011. These
        /// offsets stay well below 0x0F00, so they never reach CommonError.
        /// </summary>
        public const uint InvalidClient = AnyError + 1;

        public const uint InvalidMonitoringGroup = AnyError + 2;

        public const uint InvalidParameter = AnyError + 3;

        public const uint InvalidConnection = AnyError + 4;

        public const uint InvalidChannel = AnyError + 5;

        public const uint InvalidDriver = AnyError + 6;

        public const uint InvalidParameters = AnyError + 7;

        public const uint InvalidValue = AnyError + 8;

        public const uint DriverNotOpen = AnyError + 9;

        public const uint AvailableDriversFailed = AnyError + 10;

        public const uint ClientCrossAccess = AnyError + 11;

        public const uint ReadTimeout = AnyError + 12;

        public const uint WriteTimeout = AnyError + 13;

        public const uint RemoveFailed = AnyError + 14;

        public const uint PermissionFail = AnyError + 15;

        public const uint InvalidXml = AnyError + 16;

        public const uint NoData = AnyError + 17;


        /// <summary>
        /// For info codes, masking with AnyError gives 0xDDE00000, so ServerResult reports Success
        /// for them.
        /// </summary>
        public const uint InfoInUse =                   0xDDE00001;

        public const uint InfoEmptyResult =             0xDDE00002;

        public const uint InfoGroupInactive =           0xDDE00003;

        public const uint InfoAnyParameterError =       0xDDE0000F;

        public const uint AnyError =                    0xDDE10000;


        /// <summary>
        /// Matches exact codes only; any code without a case, such as NoError, yields "unknown
        /// error: 0x0".
        /// </summary>
        public static string ErrorDescription(uint errorCode)
        {
            switch (errorCode)
            {
                case InvalidClient: return "client application not registered";
                case InvalidMonitoringGroup: return "monitoring group not registered";
                case InvalidParameter: return "no parameter addressed";
                case InvalidConnection: return "connection not registered";
                case InvalidChannel: return "driver not opened";
                case InvalidDriver: return "driver not found";
                case InvalidParameters: return "no parameters addressed";
                case InvalidValue: return "write value not provided";
                case DriverNotOpen: return "driver not opened";
                case AvailableDriversFailed: return "no driver found";
                case ClientCrossAccess: return "access not allowed to an object that was registered by another client";

                case InfoInUse: return "INFO: close failed, object in use by another client";
                case InfoEmptyResult: return "no monitoring parameter update available";
                case InfoAnyParameterError: return "any parameter specific error in summarized access";

                case CommonError: return "common error";
            }

            return "unknown error: 0x" + errorCode.ToString("X", CultureInfo.InvariantCulture);
        }
    }
}
