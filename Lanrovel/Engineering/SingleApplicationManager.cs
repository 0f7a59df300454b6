using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace Lanrovel.Engineering
{
    /// <summary>
    /// Keeps the program to one running instance: the running one receives, on a named pipe, the
    /// start arguments of a later start (one a line) and activates itself with them.
    /// </summary>
    public class SingleApplicationManager
    {
        public static event EventHandler<ActivateApplicationArgs> DoActivate;

        public void InitializeReceiver(string pipeName)
        {
            new Thread(() => Receive(pipeName)) { IsBackground = true, Name = pipeName }.Start();
        }

        private static void Receive(string pipeName)
        {
            try
            {
                while (true)
                {
                    var arguments = new List<string>();
                    using (var pipe = new NamedPipeServerStream(pipeName, PipeDirection.In))
                    {
                        pipe.WaitForConnection();
                        using (var reader = new StreamReader(pipe))
                        {
                            string line;
                            while ((line = reader.ReadLine()) != null)
                            {
                                arguments.Add(line);
                            }
                        }
                    }

                    DoActivate?.Invoke(null, new ActivateApplicationArgs(arguments));
                }
            }
            catch (Exception ex) when (ex is IOException || ex is NotSupportedException || ex is PlatformNotSupportedException || ex is UnauthorizedAccessException)
            {
                // Without the pipe a later start runs as an instance of its own.
            }
        }
    }
}
