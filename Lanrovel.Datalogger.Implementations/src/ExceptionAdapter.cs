/*
 * Shows datalogger errors as modal message boxes with no owner window, captioned with the Error
 * resource string, with an OK button and an error icon. The overloads that take an exception
 * append its Message after a single space; the others show the text unchanged.
 */
namespace Lanrovel.Datalogger.Implementations.Adapters
{
    using System;
    using System.Windows.Forms;
    using Lanrovel.Datalogger.Contracts.Adapters;
    using Lanrovel.Datalogger.Contracts.Session;
    using Lanrovel.Datalogger.Implementations.Properties;

    internal class ExceptionAdapter : Adapter, IExceptionAdapter
    {
        public void ShowDataloggerError(string text, Exception exc, params object[] list)
        {
            // For text "Save failed" and exc.Message "Disk full", the box shows "Save failed Disk
            // full". A null exc throws NullReferenceException before any box appears.
            string message = text + " " + exc.Message;
            MessageBox.Show(message, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowDataloggerError(string text, params object[] list)
        {
            MessageBox.Show(text, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowDataloggerError(string text, Exception exc)
        {
            string message = text + " " + exc.Message;
            MessageBox.Show(message, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowDataloggerError(string text)
        {
            MessageBox.Show(text, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
