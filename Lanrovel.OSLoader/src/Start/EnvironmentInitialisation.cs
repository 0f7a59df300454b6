namespace Lanrovel.OSLoader
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;

    using Lanrovel.Engineering;
    using Lanrovel.Implementations.Licenses;

    /// <summary>
    /// The OS loader's environment: the program's switches (/log:file, /debug, /nocodecheck), its
    /// log file and the component framework with the implementations next to the program.
    /// </summary>
    internal static class EnvironmentInitialisation
    {
        /// <summary>
        /// The log the download strategies and helpers write to; without /log (or a batch's log
        /// file) it writes nothing.
        /// </summary>
        internal static OldStyleLogFile LogFile { get; set; } = new OldStyleLogFile(null, false);

        /// <summary>
        /// Skips the checks of the device's codes before a download (/nocodecheck).
        /// </summary>
        internal static bool DisableCodeBasedChecks { get; private set; }

        /// <summary>
        /// Reads the switches, starts the log and the component framework, and gives the other
        /// arguments in their order.
        /// </summary>
        internal static IList<string> Initialise(IEnumerable<string> args)
        {
            string logFilePath = null;
            var debugMessages = false;
            var arguments = new List<string>();
            foreach (var argument in args)
            {
                if (argument.StartsWith("/log:", StringComparison.OrdinalIgnoreCase))
                {
                    logFilePath = Path.GetFullPath(argument.Substring(5));
                }
                else if (string.Equals(argument, "/debug", StringComparison.OrdinalIgnoreCase))
                {
                    debugMessages = true;
                }
                else if (string.Equals(argument, "/nocodecheck", StringComparison.OrdinalIgnoreCase))
                {
                    DisableCodeBasedChecks = true;
                }
                else
                {
                    arguments.Add(argument);
                }
            }

            LogFile = new OldStyleLogFile(logFilePath, debugMessages);
            if (!SystemManager.IsInitialized)
            {
                SystemManager.Initialize(null);
                // The core's licence service and its features, which components it loads resolve, registered
                // one by one as the main program's start registers them.
                foreach (var type in new[] { typeof(LicenseService), typeof(LicenseConverter), typeof(LicenseFeatureSet) })
                {
                    SystemManager.RegisterComponent(type);
                }

                SystemManager.LoadImplementations(AppDomain.CurrentDomain.BaseDirectory, exception => LogFile.WriteLogLineInternalError(0, exception.Message, 0));
                // The strategy libraries next to the program, the firmware downloads among them.
                foreach (var library in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*StrategyLibrary*.dll"))
                {
                    try
                    {
                        SystemManager.RegisterStrategyComponents(Assembly.LoadFile(library));
                    }
                    catch (Exception exception)
                    {
                        LogFile.WriteLogLineInternalError(0, exception.Message, 0);
                    }
                }

                try
                {
                    SystemManager.Startup();
                }
                catch (Exception exception)
                {
                    // A component of the main program that the loader does not use may not start here.
                    LogFile.WriteLogLineInternalError(0, exception.Message, 0);
                }
            }

            return arguments;
        }
    }
}
