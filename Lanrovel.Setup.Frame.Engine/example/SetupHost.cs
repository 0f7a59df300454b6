// The host's part of a setup, as the Burn engine plays it: a plain stand-in, not the engine.
// It keeps the bundle's variables, knows the bundle's packages from its BootstrapperApplicationData.xml
// and runs detect, plan and apply over them, raising the events a bootstrapper application gets;
// executing a package only records its new state, in a file of the setup's folder, where the next
// run detects it, as the engine registers what it applied on the machine. It creates the setup
// frame's controller on Run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Contracts.License;
using Lanrovel.Setup.Frame.Engine.Controller.WiX;
using Lanrovel.Setup.Frame.Engine.Controller.WiX.Readers;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Lanrovel.Setup.Frame.HostExample
{
    public class SetupHost : BootstrapperApplication
    {
        private readonly ILicenseAccess licenseAccess;
        private readonly HostEngine engine;

        /// <param name="licenseAccess">The licence access the setup frame uses.</param>
        /// <param name="action">The action the bundle is started with.</param>
        /// <param name="variables">The bundle's string variables.</param>
        /// <param name="folder">The setup's folder, where the host remembers the packages it applied, as a stand-in for the machine's state.</param>
        public SetupHost(ILicenseAccess licenseAccess, LaunchAction action, IDictionary<string, string> variables, string folder)
        {
            this.licenseAccess = licenseAccess;
            engine = new HostEngine(this, variables, folder);
            Engine = engine;
            Command = new HostCommand(action);
        }

        /// <summary>The controller, once Run has created it.</summary>
        public WiXSetupController Controller { get; private set; }

        public int ExitCode { get; private set; } = -1;

        /// <summary>The folder Burn lays the bootstrapper application and its data into.</summary>
        public static string WorkingFolder => Path.GetDirectoryName(typeof(WiXSetupController).Assembly.Location);

        public void Start() => Run();

        /// <summary>The packages the host has applied in the folder, one id a line of its file.</summary>
        public static ISet<string> AppliedPackages(string folder)
        {
            var file = Path.Combine(folder, AppliedPackagesFileName);
            return new HashSet<string>(File.Exists(file) ? File.ReadAllLines(file) : new string[0]);
        }

        private const string AppliedPackagesFileName = "AppliedPackages.txt";

        /// <summary>
        /// Creates the controller and detects; then does the wizard's part: a trial licence where none
        /// is stored, the install folder and the terms, and installs (or repairs) when the licence
        /// suffices for the packages.
        /// </summary>
        protected override void Run()
        {
            // Windows finds the msiexec.exe that the plug-ins run in its system folder, on the PATH; here the
            // Windows Installer stand-in lies next to the host.
            var hostFolder = Path.GetDirectoryName(typeof(SetupHost).Assembly.Location);
            var path = Environment.GetEnvironmentVariable("PATH") ?? "";
            if (!path.Split(Path.PathSeparator).Contains(hostFolder))
                Environment.SetEnvironmentVariable("PATH", hostFolder + Path.PathSeparator + path);

            var variables = new WiXVariables(Engine);
            var translations = new WxlTranslations(variables.LocalisationFileName, WorkingFolder);
            Controller = new WiXSetupController(this, licenseAccess, variables, translations);
            Controller.Initialize();

            var license = Controller.License;
            if (license == null || !license.State.HasFlag(LicenseState.Named))
            {
                license = licenseAccess.CreateLicense(Environment.UserName, "Example", "", !licenseAccess.IsTestLicenseRegistered);
                Controller.SetLicense(license);
            }

            if (!licenseAccess.IsLicenseSufficientForPackages(Controller.License, Controller.Content.Packages))
            {
                Controller.Log("The licence does not suffice for the packages.", LogLevelType.Error);
                Controller.QuitApplication(ActionResultType.AbortedByUser);
                return;
            }

            Controller.SetInstallPath(Controller.InstallPath);
            Controller.SetLicenseTermsAccepted(true);
            Controller.InstallNow();
            Controller.QuitApplication(Controller.GetHealth() == ProgressHealth.None ? ActionResultType.Success : ActionResultType.BackendError);
        }

        internal void Quit(int exitCode)
        {
            OnShutdown(new ShutdownEventArgs());
            ExitCode = exitCode;
        }

        internal void RaiseDetect(IEnumerable<(string id, string[] features)> packages, Func<string, bool> isInstalled)
        {
            foreach (var (id, features) in packages)
            {
                var present = isInstalled(id);
                OnDetectPackageComplete(new DetectPackageCompleteEventArgs(id, 0, present ? PackageState.Present : PackageState.Absent));
                foreach (var f in features)
                    OnDetectMsiFeature(new DetectMsiFeatureEventArgs(id, f, present ? FeatureState.Local : FeatureState.Absent));
            }
            OnDetectComplete(new DetectCompleteEventArgs(0));
        }

        internal void RaisePlan(IEnumerable<(string id, string[] features)> packages, Dictionary<string, RequestState> plan)
        {
            plan.Clear();
            foreach (var (id, features) in packages)
            {
                var begin = new PlanPackageBeginEventArgs(id, RequestState.None);
                OnPlanPackageBegin(begin);
                plan[id] = begin.State;
                foreach (var f in features) OnPlanMsiFeature(new PlanMsiFeatureEventArgs(id, f, FeatureState.Unknown));
            }
            OnPlanComplete(new PlanCompleteEventArgs(0));
        }

        internal void RaiseApply(Dictionary<string, RequestState> plan, ISet<string> installed)
        {
            OnApplyBegin(new ApplyBeginEventArgs());
            var steps = plan.Where(a => a.Value != RequestState.None).ToArray();
            for (var i = 0; i < steps.Length; i++)
            {
                var id = steps[i].Key;
                OnExecutePackageBegin(new ExecutePackageBeginEventArgs(id, true));
                var progress = new Microsoft.Tools.WindowsInstallerXml.Bootstrapper.ProgressEventArgs(100, (i + 1) * 100 / steps.Length);
                OnProgress(progress);
                if (progress.Result == Result.Cancel)
                {
                    OnApplyComplete(new ApplyCompleteEventArgs(1602, ApplyRestart.None) { Result = Result.Cancel });
                    return;
                }

                if (steps[i].Value == RequestState.Present || steps[i].Value == RequestState.Repair) installed.Add(id);
                else if (steps[i].Value == RequestState.Absent || steps[i].Value == RequestState.ForceAbsent) installed.Remove(id);
                OnExecutePackageComplete(new ExecutePackageCompleteEventArgs(id, 0, ApplyRestart.None));
            }
            OnApplyComplete(new ApplyCompleteEventArgs(0, ApplyRestart.None));
        }

        private class HostCommand : IBootstrapperCommand
        {
            public HostCommand(LaunchAction action) { Action = action; }
            public LaunchAction Action { get; }
            public Display Display => Display.Full;
            public Restart Restart => Restart.Prompt;
            public string CommandLine => string.Join(" ", Environment.GetCommandLineArgs().Skip(1));
            public string LayoutDirectory => "";
            public string[] Passthrough => new string[0];
            public RelationType Relation => RelationType.None;
            public ResumeType Resume => ResumeType.None;
        }

        private class HostEngine : Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Engine
        {
            private readonly SetupHost host;
            private readonly string folder;
            private readonly Dictionary<string, RequestState> plan = new Dictionary<string, RequestState>();
            private ISet<string> installed;

            public HostEngine(SetupHost host, IDictionary<string, string> variables, string folder)
            {
                this.host = host;
                this.folder = folder;
                StringVariables = new Variables<string>(variables);
                NumericVariables = new Variables<long>(variables.ToDictionary(a => a.Key, a => long.TryParse(a.Value, out var n) ? n : 0));
            }

            /// <summary>The bundle's packages (the prerequisites first) and their MSI features.</summary>
            private IEnumerable<(string id, string[] features)> Packages
            {
                get
                {
                    var rows = XDocument.Load(Path.Combine(WorkingFolder, BootstrapperApplicationDataReader.DefaultFileName)).Root.Elements().ToArray();
                    return rows.Where(e => e.Name.LocalName == "WixPackageProperties")
                        .Select(e => (string)e.Attribute("Package"))
                        .Select(id => (id, rows.Where(e => e.Name.LocalName == "WixPackageFeatureInfo" && (string)e.Attribute("Package") == id)
                            .Select(e => (string)e.Attribute("Feature")).ToArray()))
                        .ToArray();
                }
            }

            public override void Detect()
            {
                installed = AppliedPackages(folder);
                host.RaiseDetect(Packages, installed.Contains);
            }

            public override void Plan(LaunchAction action) { host.RaisePlan(Packages, plan); }

            public override void Apply(IntPtr hwndParent)
            {
                host.RaiseApply(plan, installed);
                Directory.CreateDirectory(folder);
                File.WriteAllLines(Path.Combine(folder, AppliedPackagesFileName), installed);
            }

            public override void Quit(int exitCode) { host.Quit(exitCode); }
        }

        private class Variables<T> : IVariables<T>
        {
            private readonly IDictionary<string, T> values;
            public Variables(IDictionary<string, T> values) { this.values = values; }
            public T this[string name] { get => values.TryGetValue(name, out var v) ? v : default(T); set => values[name] = value; }
            public bool Contains(string name) => values.ContainsKey(name);
        }
    }
}
