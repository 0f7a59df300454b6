/*
 * Builds a version string from the assembly's code base, version number and file write time.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Soltano.Service.Contracts
{
    public static class SoltanoLoggerInfo
    {
        public static string Version()
        {
            var LastCompileTime = new FileInfo(Assembly.GetExecutingAssembly().Location).LastWriteTime;

            // InvariantCulture keeps the timestamp format independent of machine culture.
            return $"{Assembly.GetExecutingAssembly().GetName().CodeBase} - {Assembly.GetExecutingAssembly().GetName().Version} - {LastCompileTime.ToString(CultureInfo.InvariantCulture)}";

        }
    }
}
