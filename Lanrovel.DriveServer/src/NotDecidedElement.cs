/*
 * Holds a certificate together with a message and a flag saying whether it can be managed. The
 * one-argument constructor sets an empty message and true. The error constructor stores the error
 * text and false. TimeStamp is computed from the current local time on every read, so it does not
 * record when the element was created.
 */
using System;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;

namespace Lanrovel.DriveServer
{
    internal class NotDecidedElement
    {
        #region ~
        public NotDecidedElement(X509Certificate2 certificate)
        {
            Certificate = certificate;
            Message = string.Empty;
            CanBeManaged = true;
        }

        public NotDecidedElement(X509Certificate2 certificate, string error)
        {
            Certificate = certificate;
            Message = error;
            CanBeManaged = false;
        }
        #endregion

        public X509Certificate2 Certificate
        {
            get; set;
        }
        public string Message
        {
            get; set;
        }
        public bool CanBeManaged
        {
            get; set;
        }
        public string TimeStamp
        {
            get { return GetTimeString(); }
        }
        /// <summary>
        /// Day and month come first with dots, each part zero-padded, at second resolution.
        /// </summary>
        private static string GetTimeString()
        {
            DateTime time = DateTime.Now;
            return string.Format(CultureInfo.InvariantCulture, "{0:D2}.{1:D2}.{2:D4} {3:D2}:{4:D2}:{5:D2}", time.Day, time.Month, time.Year, time.Hour, time.Minute, time.Second);
        }
    }
}
