namespace Lanrovel.ApplicationLoader
{
    using System;
    using Lanrovel.DriveServer;
    using Lanrovel.Engineering;
    using Lanrovel.Services.Communication;

    /// <summary>
    /// The loader's start: the batch mode, on the whole command line (<see cref="BatchHandler.Run"/> skips
    /// its first entry, the program), whose result is the exit code. Its wizard mode is in no file.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main()
        {
            // The log file it shares with the drive server writes while the server's log switch is on, as the
            // server's tray menu sets it: the batch mode's log is its output.
            UnderlyingSystem.Log = true;
            int result;
            using (var batchHandler = new BatchHandler())
            {
                result = batchHandler.Run(Environment.GetCommandLineArgs());
            }

            // The communication adapters' threads (the OPC adapter's channel observer) run until they are shut
            // down, as the drive server shuts them down at its end (a call that only asked for the syntax started none).
            if (SystemManager.IsInitialized)
            {
                SystemManager.GetService<ICommunication>()?.ShutDown();
            }
            return result;
        }
    }

    /// <summary>
    /// The program's log, whose debug setting the batch handler's debug texts follow.
    /// </summary>
    internal static class Main
    {
        internal static OldStyleLogFile LogFile { get; set; }
    }
}
