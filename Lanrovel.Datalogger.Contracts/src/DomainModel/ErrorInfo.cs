/*
 * Describes an error by its code, message, device name and an untyped Details object.
 */
namespace Lanrovel.Datalogger.Contracts.Model.DomainModel
{
    public class ErrorInfo
    {
        #region Constructor

        public ErrorInfo()
        {
        }

        #endregion

        #region Properties

        public int ErrorCode
        {
            get;
            set;
        }

        public string ErrorMessage
        {
            get;
            set;
        }

        public string DeviceName
        {
            get;
            set;
        }

        public object Details
        {
            get;
            set;
        }

        /// <summary>
        /// Creates an instance of ErrorInfo for no error state.
        /// </summary>
        public static ErrorInfo NoError
        {
            // Builds a new instance on every read, so changing the returned object affects no
            // other caller. Its code 0 equals the value of ErrorId.NoError, while DeviceName and
            // Details stay null.
            get
            {
                return new ErrorInfo { ErrorCode = 0, ErrorMessage = string.Empty };
            }
        }
        #endregion
    }
}
