/*
 * Process utilities for setup plugins: locating a file under the install path, closing running
 * instances of an application, and running a program with its output and error lines copied into
 * the setup log. Each logged step is tagged with the plugin passed to the constructor.
 */
using Lanrovel.Setup.Frame.Contracts;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System;

namespace Lanrovel.Setup.Plugin.Common 
{
    public class ProcessHelper
    {
        private readonly IPlugin sender;
        public ProcessHelper(IPlugin sender) 
        {
            this.sender = sender;
        }
        public string FindFile(ISetupConfig config, string fileName)
        {
            var baseDir = config.InstallPath;
            // Returns an empty string when the install path is blank or missing, but
            // FirstOrDefault yields null when the search finds no match, so callers see two
            // different empty results.
            if (string.IsNullOrWhiteSpace(baseDir) || !Directory.Exists(baseDir)) return "";

            // fileName acts as a search pattern over every subfolder, so wildcards are allowed and
            // the first hit in enumeration order wins.
            return Directory.GetFiles(baseDir, fileName, SearchOption.AllDirectories).FirstOrDefault();
        }

        public void CloseApp(string application, ISetupConfig config)
        {
            
            // GetProcessesByName expects the name without an extension such as .exe.
            foreach (Process p in Process.GetProcessesByName(application))
            {
                try
                {
                    var name = string.IsNullOrWhiteSpace(p.MainWindowTitle) == false
                        ? p.MainWindowTitle
                        : application;
                    config.LogMsg(sender, LogMessages.ClosingProcess, LogLevelType.Information, name, p.Id);

                    // CloseMainWindow only sends a request; when it returns false, as for a
                    // process without a main window, the process is killed instead.
                    if (!p.CloseMainWindow())
                        p.Kill();

                    p.Close();
                }
                catch(Exception ex)
                {
                    // A failure on one process is logged as a warning and the loop goes on to the
                    // next.
                    config.LogMsg(sender, ex.GetFullErrorMessage(), LogLevelType.Warning);
                }
            }
        }

        public void Run(string file, string args, ISetupConfig config, bool waitForExit)
        {
            var p = new Process();
            p.StartInfo.FileName = file;
            p.StartInfo.Arguments = args;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            // Redirecting the streams requires UseShellExecute to be false.
            p.StartInfo.UseShellExecute = false;

            try
            {
                config.LogMsg(sender, LogMessages.ProcessStart, LogLevelType.Information, file, p.StartInfo.Arguments);
                // Handlers must be attached before Start and reading begun after it, otherwise
                // early output is lost or an exception is thrown. The end of each stream comes as a
                // null line, which is no output.
                p.OutputDataReceived += (object s, DataReceivedEventArgs e) => 
                {
                    if (e.Data != null) config.Log(e.Data, LogLevelType.Information, false);
                };
                p.ErrorDataReceived += (object s, DataReceivedEventArgs e) => 
                {
                    if (e.Data != null) config.Log(e.Data, LogLevelType.Error, false);
                };
                p.Start();
                p.BeginOutputReadLine();
                p.BeginErrorReadLine();
                // Without waiting, the finally block still disposes the Process object at once,
                // and no exit code is logged.
                if(!waitForExit) return;
                p.WaitForExit();
                config.LogMsg(sender, LogMessages.ProcessEnd, LogLevelType.Information, file, p.ExitCode);
            }
            finally
            {
                p?.Dispose();
            }
        }
    }
}
