/*
 * Wraps the failure of a licence registration and reuses the inner exception's message; a null
 * inner exception yields Exception's default message.
 */
using System;

namespace Lanrovel.Setup.Frame.Contracts.Exceptions
{
    /// <summary>
    /// Registering a licence failed.
    /// </summary>
    public class RegisterLicenseException : Exception
    {
        public RegisterLicenseException(Exception innerException)
            : base(innerException?.Message, innerException)
        {
        }
    }
}
