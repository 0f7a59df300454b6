/*
 * Builds a text identifying the running contracts assembly from its code base, its version number
 * and its file's last write time, joined by " - ".
 */
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Soltano.Driver.Contracts
{
    /// <summary>
    /// class SoltanoDriverContractsInfo
    /// </summary>
    public static class SoltanoDriverContractsInfo
    {
        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <returns>System.String.</returns>
        public static string Version()
        {
            // The time is formatted with the invariant culture, so the text does not vary with the
            // machine's locale.
            var lastModified = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).LastWriteTime;
            return $"{System.Reflection.Assembly.GetExecutingAssembly().
                GetName().CodeBase} - {System.Reflection.Assembly.GetExecutingAssembly().
                GetName().Version} - {lastModified.ToString(CultureInfo.InvariantCulture)}";
        }
    }
}
