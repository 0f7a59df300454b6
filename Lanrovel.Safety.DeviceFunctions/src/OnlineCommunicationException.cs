/*
 * Defines the exception for online device communication failures. Besides the usual message and
 * inner exception, it carries an OnlineExceptionType category, numeric Code and SubCode, and an
 * unsigned Value. The constructors differ only in which of these they set; numeric fields not
 * passed stay 0. DeviceFunctionsComponent checks ExceptionType for ParametersetError and logs
 * Code, SubCode and Value. GetObjectData adds the numbers to the serialization data, and
 * ExtendedMessage formats a one-line description.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.Serialization;

namespace Lanrovel.Safety.DeviceFunctions
{
    /// <summary>
    /// Description of OnlineCommunicationException.
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class OnlineCommunicationException : Exception
    {
        /// <summary>
        /// These fields are readonly and are assigned only in constructors, so they cannot change
        /// after the exception is created.
        /// </summary>
        private readonly OnlineExceptionType exceptionType;
        private readonly int code;
        private readonly int subCode;
        private readonly uint value;

        public OnlineExceptionType ExceptionType
        {
            get { return exceptionType; }
        }

        public int Code
        {
            get { return code; }
        }

        public int SubCode
        {
            get { return subCode; }
        }

        public uint Value
        {
            get { return value; }
        }

        /// <summary>
        /// No message is passed to the base, so Message is the default Exception text.
        /// </summary>
        public OnlineCommunicationException(OnlineExceptionType exceptionType)
        {
            this.exceptionType = exceptionType;
            this.code = 0;
            this.subCode = 0;
        }

        public OnlineCommunicationException(OnlineExceptionType exceptionType, string errorMessage)
            : base(errorMessage)
        {
            this.exceptionType = exceptionType;
            this.code = 0;
            this.subCode = 0;
        }

        public OnlineCommunicationException(OnlineExceptionType exceptionType, int code, int subCode)
        {
            this.exceptionType = exceptionType;
            this.code = code;
            this.subCode = subCode;
        }

        /// <summary>
        /// Only the constructors taking a uint set value; in all others it stays 0.
        /// </summary>
        public OnlineCommunicationException(OnlineExceptionType exceptionType, int code, int subCode, uint value)
        {
            this.exceptionType = exceptionType;
            this.code = code;
            this.subCode = subCode;
            this.value = value;
        }

        public OnlineCommunicationException(OnlineExceptionType exceptionType, int code, int subCode, string errorMessage)
            : base(errorMessage)
        {
            this.exceptionType = exceptionType;
            this.code = code;
            this.subCode = subCode;
        }

        public OnlineCommunicationException(OnlineExceptionType exceptionType, int code, int subCode, uint value, string errorMessage)
            : base(errorMessage)
        {
            this.exceptionType = exceptionType;
            this.code = code;
            this.subCode = subCode;
            this.value = value;
        }

        public OnlineCommunicationException(OnlineExceptionType exceptionType, int code, int subCode, string errorMessage, Exception innerException)
            : base(errorMessage, innerException)
        {
            this.exceptionType = exceptionType;
            this.code = code;
            this.subCode = subCode;
        }

        protected OnlineCommunicationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public OnlineCommunicationException(string message, Exception ex)
            : base(message, ex) {}

        public OnlineCommunicationException(string message)
            : base(message) {}

        public OnlineCommunicationException() {}

        /// <summary>
        /// Retrieves serialization data.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written first, then the three numbers are stored under the keys "Code",
            // "subCode" and "Value".
            base.GetObjectData(info, context);
            if (info != null)
            {
                info.AddValue("Code", this.Code);
                info.AddValue("subCode", this.SubCode);
                info.AddValue("Value", this.Value);
            }
        }

        /// <summary>
        /// For example, Message "Link lost", type ParametersetError, Code 3 and SubCode 1 give
        /// "Link lost Exception Type: ParametersetError Code: 3 Subcode: 1". Value is not included.
        /// </summary>
        public string ExtendedMessage
        {
            get
            {
                return string.Format(
                    CultureInfo.InvariantCulture,
                    "{0} Exception Type: {1} Code: {2} Subcode: {3}",
                    this.Message,
                    this.exceptionType,
                    this.Code,
                    this.SubCode);
            }
        }
    }
}
