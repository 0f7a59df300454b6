/*
 * Builds a one-line version string for the executing assembly from its code base, its assembly
 * version and its file's last write time, formatted with the invariant culture.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.IO;

namespace Soltano.Driver.Bus.UsbHash
{
    public class SoltanoDriverUsbInfo
    {
        public static String Version()
        {
            DateTime linkerTime = new FileInfo(Assembly.GetExecutingAssembly().Location).LastWriteTime;
            return Assembly.GetExecutingAssembly().GetName().CodeBase + " - " + Assembly.GetExecutingAssembly().GetName().Version + " - " +
                    linkerTime.ToString(CultureInfo.InvariantCulture);
        }
    }
}
