/*
 * Builds a version line for this contracts assembly from its code base, its assembly version, and
 * the file's last write time in local time, formatted with the invariant culture.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Soltano.Service.Contracts
{
    public static class SoltanoServiceContractsInfo
    {
        public static string Version()
        {
            DateTime fileWritedate = new FileInfo(Assembly.GetExecutingAssembly().Location).LastWriteTime;            

            return $"{Assembly.GetExecutingAssembly().GetName().CodeBase} - {Assembly.GetExecutingAssembly().GetName().Version} - {fileWritedate.ToString(CultureInfo.InvariantCulture)}";
        }
    }
}
