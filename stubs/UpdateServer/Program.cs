// The update server stand-in's start: serves a folder on a port of 127.0.0.1 until the process is
// ended (Ctrl+C).
using System;
using System.Threading;

namespace UpdateServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2 || !int.TryParse(args[1], out var port))
            {
                Console.Error.WriteLine("UpdateServer.exe <folder> <port>");
                return 1;
            }

            using (var server = new PackageUpdateServer(args[0], port))
            {
                Console.WriteLine($"Serving {args[0]} at {server.Address}");
                Thread.Sleep(Timeout.Infinite);
            }

            return 0;
        }
    }
}
