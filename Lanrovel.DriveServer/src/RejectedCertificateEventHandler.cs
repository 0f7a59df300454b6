/*
 * Callback signature that takes one X509Certificate2 and returns nothing.
 */
using System.Security.Cryptography.X509Certificates;

namespace Lanrovel.DriveServer
{
    public delegate void RejectedCertificateEventHandler(X509Certificate2 certificate);
}
