using System;
using Lanrovel.Datalogger.Contracts.Adapters;
using Lanrovel.Datalogger.Contracts.Services;
using Lanrovel.Datalogger.Contracts.Session;

namespace Lanrovel.Datalogger.Implementation.Services
{
    /// <summary>
    ///Service for displaying of exception in error dialog
    /// </summary>
    public class ExceptionService :  SystemService, IExceptionService
    {

        #region IExceptionService Members

        /// <summary>
        /// Used to display the error text without exception
        /// </summary>
        /// <param name="text">Text to be shown</param>
        public void ShowDataloggerError(string text)
        {
            
                // Every overload goes to the exception adapter from the session; none of them
                // catches errors.
                Session.GetAdapter<IExceptionAdapter>().ShowDataloggerError(text);
        }

        /// <summary>
        /// Used to displays the exception with the description provided
        /// </summary>
        /// <param name="text">Text to be shown</param>
        /// <param name="exception">Thrown exception</param>
        public void ShowDataloggerError(string text,Exception exception)
        {
            
                // The exception is passed on as given so the dialog can show its details.
                Session.GetAdapter<IExceptionAdapter>().ShowDataloggerError(text,exception);
        }

        /// <summary>
        /// Used to displays the error text with params messages
        /// </summary>
        /// <param name="text">Text to be shown</param>      
        /// <param name="list">Parameters to be shown as text</param>
        public void ShowDataloggerError(string text,params object[] list)
        {
            
                // The params list is passed through as an array and is formatted by the adapter.
                Session.GetAdapter<IExceptionAdapter>().ShowDataloggerError(text, list);
        }

        /// <summary>
        /// Used to displays the exception with the description provided
        /// </summary>
        /// <param name="text">Text to be shown</param>
        /// <param name="exception">Thrown exception</param>
        /// <param name="list">Parameters to be shown as text</param>
        public void ShowDataloggerError(string text,Exception exception,params object[] list)
        {
            
                // With an exception and a params list, this call resolves to the adapter's
                // three-argument overload.
                Session.GetAdapter<IExceptionAdapter>().ShowDataloggerError(text, exception, list);

        }



        #endregion
    }
}
