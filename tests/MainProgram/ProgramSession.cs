using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Lanrovel.Adapters.Communication.Simulation;
using Lanrovel.EASYStarter.Commands;
using Lanrovel.EASYStarter.Gui;
using Lanrovel.Engineering;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.ProjectManager;
using Moq;
using Unity;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The main program started in an application domain of its own (the framework is static, one per domain),
    /// with its folder as the test output folder and the test add-in in AddIns. The services of the parts that
    /// are not built yet are stood in by mocks and the tests' doubles registered before the start; the program's
    /// own components, loaded afterwards, replace them.
    /// </summary>
    public class ProgramSession : MarshalByRefObject
    {
        private static readonly Lazy<ProgramSession> Instance = new Lazy<ProgramSession>(Create);

        private MainForm mainForm;

        public static ProgramSession Current => Instance.Value;

        public Mock<IOfflineFrameFacade> OfflineFrameFacade { get; } = new Mock<IOfflineFrameFacade>();

        public override object InitializeLifetimeService() => null;

        private static ProgramSession Create()
        {
            var folder = Path.GetDirectoryName(typeof(ProgramSession).Assembly.Location);
            var addIns = Directory.CreateDirectory(Path.Combine(folder, "AddIns"));
            File.Copy(typeof(ProgramSession).Assembly.Location, Path.Combine(addIns.FullName, "Lanrovel.Tests.AddIn.dll"), true);
            // A registry of the program's own (Mono reads its place once in each domain): the program starts with
            // no licence and no trial, whatever other tests registered.
            var registry = Path.Combine(folder, "MainProgramRegistry");
            if (Directory.Exists(registry))
            {
                Directory.Delete(registry, true);
            }

            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
            var domain = AppDomain.CreateDomain("MainProgram", null, new AppDomainSetup { ApplicationBase = folder });
            var session = (ProgramSession)domain.CreateInstanceAndUnwrap(typeof(ProgramSession).Assembly.FullName, typeof(ProgramSession).FullName);
            session.Start(folder);
            return session;
        }

        public void Start(string programDirectory)
        {
            mainForm = new MainForm();
            SystemManager.Initialize(mainForm, false);
            OfflineFrameFacade.Setup(facade => facade.IsOfflineElement(It.IsAny<IProjectElement>())).Returns(true);
            Register(OfflineFrameFacade.Object);
            Register(Mock.Of<IApplicationLogic>());
            // The tests' own doubles of other areas' services, as the framework fixture registers them.
            SystemManager.RegisterComponents(typeof(ProgramSession).Assembly);
            Program.Start(new DirectoryInfo(programDirectory), mainForm);
            mainForm.Show();
        }

        private static void Register<T>(T service)
        {
            var container = (IUnityContainer)typeof(SystemManager).GetField("serviceContainer", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            container.RegisterInstance(typeof(T), service);
        }

        public bool IsFrameworkInitialized => SystemManager.IsInitialized && SystemManager.GetService<IProjectManager>().CurrentProject != null;

        public string[] AddIns => SystemManager.GetService<IAddInManager>().AddIns.Select(addIn => addIn.GetType().Name).ToArray();

        public string[] Commands => mainForm.Commands.Select(command => command.Text).ToArray();

        /// <summary>
        /// Puts an offline folder into the project and selects it, as the user does in the project tree.
        /// </summary>
        public string[] SelectOfflineFolderAndListTabs()
        {
            var projectManager = SystemManager.GetService<IProjectManager>();
            var folder = new Mock<IOfflineFolder>().Object;
            projectManager.Insert(projectManager.CurrentProject, folder);
            SystemManager.GetService<INavigator>().SelectElement(folder);
            return mainForm.AddInTabs.TabPages.Cast<System.Windows.Forms.TabPage>().Select(page => page.Text).ToArray();
        }

        /// <summary>
        /// Selects an offline folder that was opened from a folder and runs Save.
        /// </summary>
        /// <returns>Whether the offline data of the folder was saved, and saved in full.</returns>
        public bool SaveSelectedFolder()
        {
            SelectOfflineFolderAndListTabs();
            var folder = SystemManager.GetService<INavigator>().SelectedElements.Single();
            OfflineFrameFacade.Setup(facade => facade.GetSourceDirectory(folder)).Returns(new DirectoryInfo(Path.GetTempPath()));
            Run("SaveCommand");
            return OfflineFrameFacade.Invocations.Any(call => call.Method.Name == "SaveOfflineData" && call.Arguments[0] == folder && (bool)call.Arguments[1] == false);
        }

        private void Run(string commandName)
        {
            var command = mainForm.Commands.Single(c => c.GetType().Name == commandName);
            if (command.CanExecute(null))
            {
                command.Execute(null);
            }
        }

        public bool CanExecute(string commandName)
        {
            return mainForm.Commands.Single(command => command.GetType().Name == commandName).CanExecute(null);
        }

        /// <summary>
        /// Opens the survey, ticks "do not ask again" as given and declines.
        /// </summary>
        /// <returns>The "do not ask again" the configuration holds afterwards.</returns>
        public bool DeclineSurvey(bool doNotAskAgain)
        {
            using (var survey = new SurveyForm())
            {
                survey.Show();
                ((System.Windows.Forms.CheckBox)survey.Controls.Find("doNotAskAgain", true).Single()).Checked = doNotAskAgain;
                ((System.Windows.Forms.Button)survey.Controls.Find("noParticipate", true).Single()).PerformClick();
            }

            return SystemManager.GetService<Lanrovel.Services.Configuration.IConfiguration>().GetValue("DoNotAskForSurvey", !doNotAskAgain);
        }

        /// <summary>
        /// Adds a device to the project (one the licence allows without a licence).
        /// </summary>
        public void AddDevice()
        {
            var projectManager = SystemManager.GetService<IProjectManager>();
            projectManager.Insert(projectManager.CurrentProject, new Mock<Lanrovel.Model.Device.IDevice>().Object);
        }
            /// <summary>
        /// Adds a device described as the given encoded type (the shipped simulated drive's description with that
        /// type) to the project and selects it, as the user does in the project tree.
        /// </summary>
        /// <returns>Each tab of the device as "tab text: type of its control", each tab selected in turn.</returns>
        public string[] SelectDeviceAndListTabs(string encodedType)
        {
            var ldp = new global::LanrovelDocumentPackage.LDP();
            ldp.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LDP", "SimulatedDrive.ldp"), FileAccess.Read);
            var lxd = ldp.GetMainDocument("SimulatedDrive.lxd");
            ldp.Close();
            lxd.Device.Identity.LanrovelSoftwareIdentification.EncodedType = encodedType;
            var description = (Lanrovel.Model.Device.IDeviceDescription)SystemManager.GetService<ILxdDescriptionManager>().CreateDescription(lxd);
            var device = SystemManager.GetService<IDeviceManager>().CreateDevice(description);
            var projectManager = SystemManager.GetService<IProjectManager>();
            projectManager.Insert(projectManager.CurrentProject, device);
            SystemManager.GetService<INavigator>().SelectElement(device);
            return mainForm.AddInTabs.TabPages.Cast<System.Windows.Forms.TabPage>().ToArray().Select(page =>
            {
                mainForm.AddInTabs.SelectedTab = page;
                return page.Text + ": " + page.Controls.Cast<System.Windows.Forms.Control>().FirstOrDefault()?.GetType().Name;
            }).ToArray();
        }
    }
}
