using System;
using DorsaVo;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services;
using Lanrovel.Engineering.ManualDeviceControl.Strategies.Extensions;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Engineering.ManualDeviceControl.StrategyLibrary.Exceptions
{
    /// <summary>
    /// Exception on parameter access
    /// </summary>
    /// <seealso cref="System.ApplicationException" />
    public class ParameterAccessException<T>: ApplicationException
    {
        
        /// <inheritdoc cref="ParameterAccessException{T}(AccessType,IResult{ParameterId,T},System.Exception)" />
        public ParameterAccessException(AccessType access, IResult<ParameterId,T> res)
            : this(access, res, null)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterAccessException{T}"/> class.
        /// </summary>
        /// <param name="access">writing or reading.</param>
        /// <param name="res">The result.</param>
        /// <param name="inner">The exception.</param>
        public ParameterAccessException(AccessType access, IResult<ParameterId,T> res, Exception inner)
            : base(GetErrorMessage(res, access), inner)
        {
            // Parameter is null when the result is null.
            this.Parameter = res?.ContextObject;
        }
        
        private static string GetErrorMessage(IResult<ParameterId,T> res, AccessType access)
        {
            // Access types other than reading and writing use the general access text.
            var msgFormat=ExceptionTextData.ErrorOnAccess;

            switch (access)
            {
                case AccessType.Reading  : msgFormat = ExceptionTextData.ErrorOnReading;  break;
                case AccessType.Writing  : msgFormat = ExceptionTextData.ErrorOnWriting;  break;
            }

            // A missing id or error message leaves only the format text; Trim removes the trailing
            // space when there is no message.
            return (string.Format(msgFormat, res?.ContextObject?.IdString)+ " " + res?.GetErrorMessage()).Trim();
        }

        /// <summary>
        /// Gets the parameter that was the reason for this error.
        /// </summary>
        /// <value>The parameter.</value>
        public ParameterId Parameter { get; }
    }
}
