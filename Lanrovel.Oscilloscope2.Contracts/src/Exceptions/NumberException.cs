using System;
using System.Globalization;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace Lanrovel.Oscilloscope2.Contracts.Exceptions
{
    /// <summary>
    /// Is thrown in the following cases:
    /// - a function of the INumber interface is triggered with a second argument where INumberSet is other than 
    /// the NumberSet of the first argument. The internal representation of values and precision might use 
    /// either 32bit or 64bit floating point or other type. Basic math functions like addition are not compatible 
    /// when numbers are represented by types of different precision.
    /// - a NumberSet is unable to create a INumber instance out of a received parameter, e.g. the
    /// CreateNumber(string a) method of a NumberSet receives a text it cannot parse.
    /// - in several further cases
    /// </summary>
    [Serializable]
    public class NumberException : Exception
    {
        // REM: Please note that the Runtime Serialization will also pick up the base Exception's public properties
        //      - like TargetSite, StackTrace, Message, HelpLink, and InnerException - and also serialize them.
        //      (That's the reason why the constructors do use base with different strings.) 
        //      See https://msdn.microsoft.com/en-us/library/ms229752.aspx
        //      The rest of the fields like ClassName, Source, and HResult are obtained from the class name, the 
        //      assembly where the exception is created, and the HResult field in unmanaged code. 
        #region Properties

        /// <summary>
        /// Returns the number of the error case
        /// </summary>
        public INumber Number { get; private set; }

        /// <summary>
        /// Holds the object that could not be turned into a number, such as a text a NumberSet
        /// failed to parse; null when the error concerns a number instead.
        /// </summary>
        public object SourceObject { get; private set; }

        #endregion

        /// <summary>
        /// Constructor with number and exception for error case where one side has no set of numbers.
        /// </summary>
        /// <param name="message">message is used to explain the reason for the exception or to handle
        /// the exception which is syntactically different from a prescribed runtime exception</param>
        /// <param name="number">number of the error case</param>
        /// <param name="innerException">additional information why an exception is thrown</param>
        public NumberException(string message, INumber number, Exception innerException)
            : base(message, innerException)
        {
            // Only the failing number is known here, so no source object is recorded.
            Number = number;
            SourceObject = null;
        }

        /// <summary>
        /// Constructor with number and exception for error case where one side has no set of numbers.
        /// </summary>
        /// <param name="message">message is used to explain the reason for the exception or to handle
        /// the exception which is syntactically different from a prescribed runtime exception</param>
        /// <param name="number">number of the error case</param>
        public NumberException(string message, INumber number)
            : base(message)
        {
            // The source object stays null because this case has only a number to report.
            Number = number;
            SourceObject = null;
        }

        /// <summary>
        /// Constructor for exceptions thrown by TIOScope 2nd level, class NumberSet
        /// </summary>
        /// <param name="message">message is used to explain the reason for the exception or to handle
        /// the exception which is syntactically different from a prescribed runtime exception</param>
        /// <param name="sourceObject">sourceObject of the error case</param>
        public NumberException(string message, Object sourceObject)
            : base(message)
        {
            // The number stays null because no number could be created from the source object.
            Number = null;
            SourceObject = sourceObject;
        }

        /// <summary>
        /// Constructor for exceptions thrown by TIOScope 2nd level, class NumberSet
        /// </summary>
        /// <param name="message">message is used to explain the reason for the exception or to handle
        /// the exception which is syntactically different from a prescribed runtime exception</param>
        /// <param name="sourceObject">sourceObject of the error case</param>
        /// <param name="number">number of the error case</param>
        public NumberException(string message, Object sourceObject, INumber number)
            : base(message)
        {
            // Both the raw input and the number involved are kept so a handler can report either
            // one.
            Number = number;
            SourceObject = sourceObject;
        }

        #region Serialization constructor

        /// <summary>
        /// Rebuilds only the base exception state; Number and SourceObject are not restored, so
        /// both read as null after deserialization.
        /// </summary>
        protected NumberException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion

        #region Default constructors

        /// <summary>
        /// Leaves Number and SourceObject null, as do the other default constructors below.
        /// </summary>
        public NumberException()
        {
        }
        public NumberException(string message) :
            base(message)
        {
        }

        public NumberException(string message, System.Exception innerException) :
            base(message, innerException)
        {
        }

        #endregion

        #region Public methods

        #region ISerializable methods

        /// <summary>
        /// Writing serialization data requires the serialization formatter permission, matching the
        /// base Exception override.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The argument is checked before the base call so a null info always raises
            // ArgumentNullException naming "info".
            if (info == null)
            {
                throw new System.ArgumentNullException("info");
            }
            // The base state goes in first so the stored message, stack trace and inner exception
            // stay complete.
            base.GetObjectData(info, context);
            // The number is stored as invariant-culture text, so the stored data does not depend
            // on the regional settings of the writer; a missing number is stored as null.
            info.AddValue("Number", Number != null ? Number.ToString(CultureInfo.InvariantCulture) : null);
        }

        #endregion
        #endregion
    }
}
