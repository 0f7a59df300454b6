/*
 * An error is a value made of a class and a code, and ServerResult derives Success from it through
 * IsEmpty and IsInfo. Class 0x1000 marks codes from SoltanoErrSrv. Within that class, codes that
 * keep every bit of AnyError are errors, and the rest are informational.
 */
using System;
using System.Runtime.Serialization;

namespace Soltano.Service.Contracts
{
    [DataContract]
    [Serializable]
    public class Error
    {
        [DataMember]
        public uint ErrorClass { get; private set; }

        [DataMember]
        public uint ErrorCode { get; private set; }

        public Error(uint errorClass, uint errorCode)
        {
            ErrorClass = errorClass;
            ErrorCode = errorCode;
        }

        public Error(uint errorCode)
        {
            // The single-argument form puts the code in the 0x1000 class that IsSoltano tests.
            this.ErrorClass = 0x1000;
            this.ErrorCode = errorCode;
        }

        public Error(Error error)
        {
            ErrorClass = error.ErrorClass;
            ErrorCode = error.ErrorCode;
        }

        public Error()
        {
        }

        public Error(Driver.Contracts.DriverError error)
        {
            ErrorClass = (uint)error.ErrorClass;
            ErrorCode = error.ErrorCode;
        }

        public static Error Empty()
        {
            return new Error(0, 0);
        }

        /// <summary>
        /// Only the code is checked, so any class with code 0 counts as empty.
        /// </summary>
        public bool IsEmpty()
        {
            return (ErrorCode == 0);
        }

        public static bool IsSoltano(Error error)
        {
            return (error.ErrorClass == 0x1000);
        }
        /// <summary>
        /// Example: InfoInUse 0xDDE00001 &amp; 0xDDE10000 = 0xDDE00000, which is not AnyError, so
        /// the result is false. InvalidClient 0xDDE10001 keeps all AnyError bits, so the result is
        /// true. Any error outside class 0x1000 yields true.
        /// </summary>
        public static bool IsAnySoltanoError(Error error)
        {
            if (IsSoltano(error) && ((error.ErrorCode & SoltanoErrSrv.AnyError) != SoltanoErrSrv.AnyError))
                return false;

            return true;
        }

        public bool IsError()
        {
            if (IsEmpty())
                return false;

            if (IsInfo())
                return false;

            if (ErrorCode == 0)
                return false;

            return true;
        }

        public bool IsInfo()
        {
            if (IsEmpty())
                return false;

            if (!IsSoltano(this))
                return false;

            if (IsAnySoltanoError(this))
                return false;

            // else it is an info
            return true;
        }

        /// <summary>
        /// A null argument counts as different; otherwise class and code are compared by value.
        /// </summary>
        public bool IsDifferent(Error error)
        {
            if (error == null)
                return true;

            if (this.ErrorClass != error.ErrorClass)
                return true;

            if (this.ErrorCode != error.ErrorCode)
                return true;

            return false;
        }

        public override string ToString()
        {
            // For example, class 0x1000 with code 0xDDE10001 prints as "Error 0x1000/0xDDE10001".
            return $"Error 0x{ErrorClass:X}/0x{ErrorCode:X}";
        }
    }
}
