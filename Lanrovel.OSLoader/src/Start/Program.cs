namespace Lanrovel.OSLoader
{
    using System;

    /// <summary>
    /// The OS loader's start.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            return OSLoader.Main.Run(args);
        }
    }
}
