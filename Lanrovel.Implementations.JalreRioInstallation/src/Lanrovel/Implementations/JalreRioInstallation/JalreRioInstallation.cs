/*
 * Holds a fixed catalogue of launchable programs and starts each one either as an executable or as
 * a culture-specific URL. StartProcess records each launched process in a list guarded by a lock,
 * or a single alternate process found by name after a pause. process_Exited removes entries from
 * that list and raises AllProcessesDetermined once it becomes empty. StartUp is expected to run
 * before use: it forwards every program's InstallationChanged to this object's own event and
 * writes the current language into the user's registry.
 */
using Lanrovel.Engineering;
using Lanrovel.Implementations.JalreRioInstallation.Programs;
using Lanrovel.Model.JalreRioInstallation;
using Lanrovel.Services.JalreRioInstallation;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace Lanrovel.Implementations.JalreRioInstallation
{
    [Component]
    public class JalreRioInstallation : IJalreRioInstallation, IComponent
    {
        /// <summary>
        /// Event id passed to the event log when WriteRegistry fails.
        /// </summary>
        private const int EventIdWriteRegistryFailed = 1001;
        /// <summary>
        /// Processes still being watched for exit. It is filled on the launching thread and emptied
        /// from Exited handlers, so every access takes a lock on this list.
        /// </summary>
        private readonly List<Process> processes = new List<Process>();
        /// <summary>
        /// The order of this list is the order in which Programs yields the entries. Each entry is
        /// created once and lives as long as this component.
        /// </summary>
        private readonly List<IProgram> lanrovelPrograms = new List<IProgram>
        {
            new ProductFinderBasicSizing(),
            new DSD(),
            new ProductFinder(),
            new ProductFinderCad(),
            new Engineer(),
            new PlcDesigner(),
            new SmartMotor(),
            new VisiWinNetProfessional(),
            new VisiWinNetSmart(),
            new VisiWinNet(),
            new EasyStarterDiagnostic(),
            new EasyStarterOnline(),
            new EasyStarterViewOnly(),
            new EasyStarter(),
            new ApplicationLoader(),
            new FirmwareLoader()
        };


        /// <summary>
        /// Builds a new read-only wrapper over the same list on every read, so callers can
        /// enumerate the catalogue but cannot add or remove programs.
        /// </summary>
        public ReadOnlyCollection<IProgram> Programs { get {return new ReadOnlyCollection<IProgram>(this.lanrovelPrograms); } }

        public event EventHandler InstallationChanged;


        public void Execute(IProgram program, IExecutableInfo executableInfo)
        {
            // A non-null ExecutablePath means a local install; otherwise the info is treated as a
            // link and resolved for the current culture.
            if (executableInfo.ExecutablePath != null)
            {
                this.StartExe(executableInfo.ExecutablePath, program.GetCommandLine(executableInfo), program.AlternateProcess, program.UseNavigatorStartArgument);
            }
            else
            { 
                this.StartLink(executableInfo.GetUrl(this.CurrentCulture));
            }
        }

        public event EventHandler ProcessStarting;
        public event EventHandler ProcessStarted;
        public event EventHandler AllProcessesDetermined;
        public IList<IProgram> GetInstalledToolsList()
        {
            var installedToolsList = new List<IProgram>();
            // Only programs whose Title equals one of these names exactly (case-sensitive) are
            // candidates.
            var list = new string[] { "EASY Starter", "L-force Engineer", "Drive Solution Designer", "L-force PLC Designer", "VisiWinNetProfessional" , "VisiWinNetSmart" };
            foreach (var program in this.Programs)
            {
                if (list.Contains(program.Title))
                {
                    // ExecutableInfos is rebuilt from the registry on each read and is null when
                    // no installed version was found, so a null here means the tool is not
                    // installed.
                    if (program.ExecutableInfos != null)
                    {
                        installedToolsList.Add(program);
                    }
                }
            }
            return installedToolsList;
        }


        public void StartUp()
        {
            foreach (var program in this.Programs)
            {
                program.InstallationChanged += this.OnInstallationChanged;
            }

            // CultureSettings.Language may be null, and in that case the registry is left
            // untouched.
            if (this.CurrentCulture != null)
            {
                WriteRegistry(this.CurrentCulture.Name);
            }
        }


        /// <summary>
        /// Read on every access, so a language change made elsewhere is picked up by the next
        /// Execute.
        /// </summary>
        private CultureInfo CurrentCulture { get { return CultureSettings.Language; } }



        /// <summary>
        /// Re-raises a program's change as this component's own InstallationChanged, with this
        /// object as sender and the program's event arguments dropped.
        /// </summary>
        private void OnInstallationChanged(object sender, ProgramChangedEventArgs args)
        {
            if (this.InstallationChanged != null)
            {
                this.InstallationChanged(this, new EventArgs());
            }
        }

        /// <summary>
        ///  Writing the actual language into the registry.
        ///  Scope: Used for the EASY Starter. Initialising language.
        /// </summary>
        /// <param name="name"> Current Langugae as ISO 639 Format. </param>
        private static void WriteRegistry(string name)
        {
            try
            {
                // Read registry entry
                var registryLanrovel = RegistryReader.GetKeyFromCurrentUser("SOFTWARE", true);
                // Without a writable HKCU\SOFTWARE key the method gives up silently.
                if (registryLanrovel == null)
                {
                    return;
                }
                var registryLanrovelLanrovel = registryLanrovel.OpenSubKey("Lanrovel", true);
                // Creates the Lanrovel key when it is missing and then reopens it writable,
                // because the language value is set further down the tree.
                if (registryLanrovelLanrovel == null)
                {
                    registryLanrovel.CreateSubKey("Lanrovel");
                    registryLanrovelLanrovel = registryLanrovel.OpenSubKey("Lanrovel", true);
                }
                if (registryLanrovelLanrovel == null)
                {
                    return;
                }
                var registryLanrovelLanrovelEngineering = registryLanrovelLanrovel.OpenSubKey("Lanrovel Engineering", true);
                if (registryLanrovelLanrovelEngineering == null)
                {
                    registryLanrovelLanrovel.CreateSubKey("Lanrovel Engineering");
                }
                // Reopened in every case, so this handle is writable whether the key already
                // existed or was just created.
                registryLanrovelLanrovelEngineering = registryLanrovelLanrovel.OpenSubKey("Lanrovel Engineering", true);
                if (registryLanrovelLanrovelEngineering == null)
                {
                    return;
                }
                // For example, a German culture writes "de-DE" to CurrentGlobalLanguage.
                registryLanrovelLanrovelEngineering.SetValue("CurrentGlobalLanguage", name);
                registryLanrovelLanrovelEngineering.Close();
            }
            catch (Exception ex)
            {
                // Any registry failure, such as missing rights, is logged as an error under
                // EventIdWriteRegistryFailed and not rethrown, so StartUp still completes.
                string message = string.Format(CultureInfo.InvariantCulture, "Can not write global language into registry. {0}", ex.Message);
                EventLogging.WriteLog(EventLogEntryType.Error, message, EventIdWriteRegistryFailed);
            }
        }

        private void StartExe(FileInfo executable, string commandLine, string alternateProcessName, bool useNavigatorArgument)
        {
            try
            {
                var processStartInfo = new ProcessStartInfo(executable.FullName);
                // Prefixes the navigator switch to the program's own arguments. For example,
                // "/viewonly" becomes "/navigator /viewonly", and null or empty becomes
                // "/navigator". When the flag is false, the command line is passed on unchanged.
                if (useNavigatorArgument)
                {
                    if (string.IsNullOrEmpty(commandLine))
                    {
                        commandLine = "/navigator";
                    }
                    else
                    {
                        commandLine = "/navigator " + commandLine;
                    }
                }

                processStartInfo.Arguments = commandLine;
                // Starts the program in its own folder so that paths relative to the executable
                // resolve there.
                if (executable.DirectoryName != null)
                {
                    processStartInfo.WorkingDirectory = executable.DirectoryName;
                }

                this.StartProcess(processStartInfo, alternateProcessName);
            }
            catch (Exception ex)
            {
                // Launch failures, including those thrown inside StartProcess, are only written to
                // the console and are not reported to the caller.
                Console.WriteLine(ex);
            }
        }

        private void StartLink(Uri url)
        {
            try
            {
                // The URL string is handed to the shell through ProcessStartInfo; it is not
                // tracked for exit because no alternate name is given.
                var processStartInfo = new ProcessStartInfo(url.OriginalString);
                this.StartProcess(processStartInfo, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private void StartProcess(ProcessStartInfo processStartInfo, string alternateProcessName)
        {
            // Process.Start can return null when no new process is created (for example, when the
            // shell reuses an existing one), and such a launch is never tracked.
            var process = Process.Start(processStartInfo);
            this.OnProcessStarting(new EventArgs());
            // With no alternate name, the started process itself is watched. EnableRaisingEvents
            // must be set, or Exited never fires.
            if (alternateProcessName == null)
            {
                if (process != null)
                {
                    process.EnableRaisingEvents = true;
                    process.Exited += this.process_Exited;
                    lock (this.processes)
                    {
                        this.processes.Add(process);
                    }
                }
            }
            else
            {
                // The started process will go away, wait a few seconds!
                Thread.Sleep(3000);
                // Search for alternate process
                var alternateProcesses = Process.GetProcessesByName(alternateProcessName);
                // The launcher is assumed to hand off to a process with the given name. It is
                // tracked only when exactly one process has that name; with zero or several
                // matches nothing is tracked. This wait blocks the calling thread for 3 seconds.
                if (alternateProcesses.Length == 1)
                {
                    // Take the alternate process!
                    alternateProcesses[0].EnableRaisingEvents = true;
                    alternateProcesses[0].Exited += this.process_Exited;
                    lock (this.processes)
                    {
                        this.processes.Add(alternateProcesses[0]);
                    }
                }
            }
            // ProcessStarted is raised whether or not anything was tracked.
            this.OnProcessStarted(new EventArgs());
        }

        /// <summary>
        /// Runs on the thread that reports the exit, not necessarily the one that started the
        /// process.
        /// </summary>
        void process_Exited(object sender, EventArgs e)
        {
            var process = sender as Process;
            if (process == null)
            {
                return;
            }
            lock (this.processes)
            {
                // Ignores processes that are no longer tracked, so a duplicate exit cannot remove
                // twice or raise the event again.
                if (this.processes.Contains(process))
                {
                    this.processes.Remove(process);
                    // Raised inside the lock, when the last tracked process ends. For example,
                    // with two tools open the event fires only after the second one exits.
                    if (this.processes.Count == 0)
                    {
                        this.OnAllProcessesDetermined(new EventArgs());
                    }
                }
            }
        }

        private void OnProcessStarting(EventArgs e)
        {
            var evh = this.ProcessStarting;
            if (evh != null)
            {
                evh(this, e);
            }
        }

        private void OnProcessStarted(EventArgs e)
        {
            var evh = this.ProcessStarted;
            if (evh != null)
            {
                evh(this, e);
            }
        }

        private void OnAllProcessesDetermined(EventArgs e)
        {
            var evh = this.AllProcessesDetermined;
            if (evh != null)
            {
                evh(this, e);
            }
        }
    }
}
