using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace Lanrovel.DriveServer
{
    /// <summary>
    /// Raised when activating a session fails.
    /// </summary>
    public delegate void ErrorOnActivateSessionEventHandler(X509Certificate2 certificate, Exception exception);

    /// <summary>
    /// Raised when a pop-up has been closed.
    /// </summary>
    public delegate void PopUpClosedEventHandler(DialogResult result);
}
