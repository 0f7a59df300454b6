/*
 * Carries a driver error as three serializable parts: an error class, a numeric code and an info
 * text. A code of 0 means no error. IsEmpty and IsOk look only at the code, so code 0 counts as OK
 * whatever the class or text, while IsDifferent compares all three parts. The result types build
 * on these constructors and the protected setters.
 */
using System.Globalization;
using System.Runtime.Serialization;
using Soltano.LanrovelExtErrClass;

namespace Soltano.Driver.Contracts
{
    [DataContract]
    public class DriverError
    {
        [DataMember]
        public LanrovelExtErrorClass ErrorClass { get; protected set; }
        [DataMember]
        public uint ErrorCode { get; protected set; }
        [DataMember]
        public string ErrorInfo { get; protected set; }

        public DriverError()
        {
            ErrorCode = 0;
            ErrorClass = LanrovelExtErrorClass.Undefined;
            ErrorInfo = "";
        }
        public DriverError(uint errorCode, LanrovelExtErrorClass errorClass, string errorInfo)
        {
            ErrorCode = errorCode;
            ErrorClass = errorClass;
            ErrorInfo = errorInfo;
        }
        public DriverError(uint errorCode, LanrovelExtErrorClass errorClass)
        {
            ErrorCode = errorCode;
            ErrorClass = errorClass;
            ErrorInfo = "";
        }
        /// <summary>
        /// With only a code given, the class defaults to Soltano rather than Undefined.
        /// </summary>
        public DriverError(uint errorCode )
        {
            ErrorCode = errorCode;
            ErrorClass = LanrovelExtErrorClass.Soltano;
            ErrorInfo = "";
        }

        /// <summary>
        /// Copies all three parts from err, whose properties are read without a null check, so err
        /// must not be null.
        /// </summary>
        public DriverError(DriverError err)
        {
            ErrorCode = err.ErrorCode;
            ErrorClass = err.ErrorClass;
            ErrorInfo = err.ErrorInfo;
        }

        // ReSharper disable once InconsistentNaming
        public static DriverError Empty()
        {
            // Gives the same state as the parameterless constructor: code 0, class Undefined and
            // an empty info text.
            return new DriverError(0, LanrovelExtErrorClass.Undefined);
        }
        public bool IsEmpty()
        {
            return ErrorCode == 0;
        }
        public bool IsOk()
        {
            return ErrorCode == 0;
        }
        /// <summary>
        /// A null argument counts as different; otherwise any mismatch in class, code or info text
        /// returns true, with the text compared by ordinal string equality.
        /// </summary>
        public bool IsDifferent(DriverError error)
        {
            if (error == null) { return true; }
            if (ErrorClass!=error.ErrorClass) { return true; }
            if (ErrorCode != error.ErrorCode) { return true; }
            if (ErrorInfo != error.ErrorInfo) { return true; }
            return false;
        }

        public override string ToString()
        {
            // The class is formatted in hex through its enum value, e.g. class Soltano and code 5 give
            // "Error 0x1000/0x5 ''".
            return string.Format(CultureInfo.InvariantCulture, "Error 0x{0:X}/0x{1:X} '{2}'", ErrorClass, ErrorCode, ErrorInfo);
        }
    }

}
