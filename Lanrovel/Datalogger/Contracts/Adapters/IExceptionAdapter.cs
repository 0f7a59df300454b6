namespace Lanrovel.Datalogger.Contracts.Adapters
{
    using System;

    /// <summary>
    /// Shows the datalogger's error messages in the host program.
    /// </summary>
    public interface IExceptionAdapter
    {
        void ShowDataloggerError(string text);

        void ShowDataloggerError(string text, Exception exception);

        void ShowDataloggerError(string text, params object[] list);

        void ShowDataloggerError(string text, Exception exception, params object[] list);
    }
}
