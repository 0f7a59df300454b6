using System.Globalization;
using System.IO;
using System.Reflection;

namespace Soltano.Logger.Contracts
{
    /// <summary>
    /// Class for accessing the Version-Information
    /// </summary>
    public static class SoltanoLoggerContractsInfo
    {
        /// <summary>
        /// Get AssemblyDir + Filename + Version + BuildDate
        /// </summary>
        /// <returns>A string which contents path + filename + version + date</returns>
        public static string Version()
        {
            // The build date is taken from the assembly file's last write time, so copying or
            // touching the file changes the reported date.
            var buildTime = new FileInfo(Assembly.GetExecutingAssembly().Location).LastWriteTime;
            // InvariantCulture keeps the date format the same on every machine, so the string can
            // be compared across hosts.
            return Assembly.GetExecutingAssembly().GetName().CodeBase + @" - " +
                   Assembly.GetExecutingAssembly().GetName().Version + @" - "
                   + buildTime.ToString(CultureInfo.InvariantCulture);
        }
    }
}
