/*
 * Declares four ways to show a datalogger error. A second argument of type Exception selects an
 * Exception overload, and any other extra arguments go into the params array.
 */
namespace Lanrovel.Datalogger.Contracts.Services
{
    using System;

    /// <summary>
    /// Shows the datalogger's error messages.
    /// </summary>
    public interface IExceptionService
    {
        void ShowDataloggerError(string text);

        void ShowDataloggerError(string text, Exception exception);

        void ShowDataloggerError(string text, params object[] list);

        void ShowDataloggerError(string text, Exception exception, params object[] list);
    }
}
