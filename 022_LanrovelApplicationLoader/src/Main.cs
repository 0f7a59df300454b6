namespace Lanrovel.ApplicationLoader
{
    using System;
    using Lanrovel.DriveServer;

    /// <summary>
    /// The loader's start: the batch mode, on the whole command line (<see cref="BatchHandler.Run"/> skips
    /// its first entry, the program). Its wizard mode is in no file.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main()
        {
            using (var batchHandler = new BatchHandler())
            {
                return batchHandler.Run(Environment.GetCommandLineArgs());
            }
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
