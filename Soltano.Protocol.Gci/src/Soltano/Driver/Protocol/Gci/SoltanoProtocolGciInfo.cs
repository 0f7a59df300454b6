/*
 * Reports the executing assembly's code base, version and file last-write time in invariant
 * format, joined by " - ".
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Soltano.Driver.Protocol.Gci
{
    public static class SoltanoProtocolGciInfo
    {
        public static String Version()
        {
            DateTime lastBuild = new FileInfo(Assembly.GetExecutingAssembly().Location).LastWriteTime;
            return Assembly.GetExecutingAssembly().GetName().CodeBase + " - " + Assembly.GetExecutingAssembly().GetName().Version
               + " - " + lastBuild.ToString(CultureInfo.InvariantCulture);
        }
    }
}
