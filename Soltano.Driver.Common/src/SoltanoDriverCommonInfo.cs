namespace Soltano.Driver.Common
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// Implementation of the SOLTANO driver.
    /// </summary>
    public static class SoltanoDriverCommonInfo
    {
        /// <summary>
        /// Returns a string with driver info.
        /// </summary>
        public static string Version()
        {
            // The timestamp is the assembly file's last write time, so it reflects when the binary
            // was built or copied, not a declared release date.
            DateTime lwt = File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location);
            return Assembly.GetExecutingAssembly().GetName().CodeBase + " - " + Assembly.GetExecutingAssembly().GetName().Version 
                + " - " + lwt.ToString(CultureInfo.InvariantCulture);
        }
    }
}
