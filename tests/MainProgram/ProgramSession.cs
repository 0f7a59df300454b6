using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Lanrovel.Adapters.Communication.Simulation;
using Lanrovel.EASYStarter.Commands;
using Lanrovel.EASYStarter.Gui;
using Lanrovel.Engineering;
using Lanrovel.Model.ApplicationLogic;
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
    /// with its folder as the test output folder and the test add-in in AddIns. The tests' doubles are registered
    /// before the start; the program's own components, loaded afterwards, replace them.
    /// </summary>
    public partial class ProgramSession : MarshalByRefObject
    {
        private static readonly Lazy<ProgramSession> Instance = new Lazy<ProgramSession>(Create);

        private MainForm mainForm;

        public static ProgramSession Current => Instance.Value;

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
            PutCustomTabsBesideRunner(programDirectory);
            mainForm = new MainForm();
            SystemManager.Initialize(mainForm);
            // The tests' own doubles of other areas' services, as the framework fixture registers them.
            SystemManager.RegisterComponents(typeof(ProgramSession).Assembly);
            Program.Start(new DirectoryInfo(programDirectory), mainForm);
            mainForm.Show();
        }

        public bool IsFrameworkInitialized => SystemManager.IsInitialized && SystemManager.GetService<IProjectManager>().CurrentProject != null;

        public string[] AddIns => SystemManager.GetService<IAddInManager>().AddIns.Select(addIn => addIn.GetType().Name).ToArray();

        public string[] Commands => mainForm.Commands.Select(command => command.Text).ToArray();

        private static IOfflineFrameFacade OfflineFrameFacade => SystemManager.GetService<IOfflineFrameFacade>();

        /// <summary>
        /// Opens a folder of device files as the open dialog does; its offline folder is selected.
        /// </summary>
        private static IOfflineFolder Open(DirectoryInfo folder)
        {
            OfflineFrameFacade.CloseOfflineData();
            OfflineFrameFacade.OpenOfflineData(folder, OfflineFrameFacade.GetDeviceFiles(folder, false), false, Mock.Of<IProjectNotificationHandler>());
            return OfflineFrameFacade.OfflineFolderRoot;
        }

        /// <summary>
        /// Opens an empty folder, as the user does through Open, and lists the tabs of its selected offline folder.
        /// </summary>
        public string[] SelectOfflineFolderAndListTabs()
        {
            Open(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))));
            return mainForm.AddInTabs.TabPages.Cast<System.Windows.Forms.TabPage>().Select(page => page.Text).ToArray();
        }

        /// <summary>
        /// Opens a folder, gives its offline folder a description, runs Save and opens the folder again.
        /// </summary>
        /// <returns>The description the folder has when it is opened again.</returns>
        public string SaveFolderDescriptionAndOpenAgain(string description)
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
            OfflineFrameFacade.UpdateDescription(Open(folder), description);
            Run("SaveCommand");
            return OfflineFrameFacade.GetDescription(Open(folder));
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
        /// Adds the simulated drive to the project and selects it; the device is removed again afterwards.
        /// </summary>
        /// <returns>The status view's visible labels while the device is selected.</returns>
        public string[] SelectDeviceAndListStatus()
        {
            var projectManager = SystemManager.GetService<IProjectManager>();
            var device = Lanrovel.Tests.Parameters.SimulatedDrive.Create();
            var statusStrip = (System.Windows.Forms.StatusStrip)mainForm.StatusViewArea.Controls.Find("StatusStripControl", true).Single();
            projectManager.Insert(projectManager.CurrentProject, device);
            try
            {
                SystemManager.GetService<INavigator>().SelectElement(device);
                return statusStrip.Items.Cast<System.Windows.Forms.ToolStripItem>().Where(item => item.Available).Select(item => item.Text).ToArray();
            }
            finally
            {
                projectManager.Remove(device);
            }
        }

        /// <summary>
        /// Adds a device to the project (one the licence allows without a licence).
        /// </summary>
        public void AddDevice()
        {
            var projectManager = SystemManager.GetService<IProjectManager>();
            projectManager.Insert(projectManager.CurrentProject, Lanrovel.Tests.Parameters.SimulatedDrive.Create());
        }
        /// <summary>
        /// Adds the simulation channel's device on the connection given (by default "Device 2") as the Add online device
        /// command does once its connection is chosen: the identification dialog identifies it, the command inserts what
        /// was identified and selects it.
        /// </summary>
        /// <returns>The selected online device's text in the project tree, then the texts of its tabs.</returns>
        public string[] AddOnlineDeviceAndListTabs(string connection = "Device 2")
        {
            AddOnlineDevice(connection);
            return new[] { mainForm.ProjectTree.SelectedNode?.Text }.Concat(mainForm.AddInTabs.TabPages.Cast<System.Windows.Forms.TabPage>().Select(page => page.Text)).ToArray();
        }

        /// <summary>
        /// Adds the simulation channel's device at the connection as the Add online device command does once its
        /// connection is chosen: the identification dialog identifies it, the command inserts what was identified and
        /// selects it.
        /// </summary>
        private void AddOnlineDevice(params string[] connectionPaths)
        {
            // Without a licence the command inserts one device: the devices earlier tests left are removed first.
            var projectManager = SystemManager.GetService<IProjectManager>();
            var connectionManager = SystemManager.GetService<IConnectionManager>();
            foreach (var device in projectManager.GetElementsByType<Lanrovel.Model.Device.IDevice>(projectManager.CurrentProject, true).ToList())
            {
                if (connectionManager.GetConnection(device) != null)
                {
                    connectionManager.Disconnect(device);
                }

                projectManager.Remove(device);
            }

            var communication = SystemManager.GetService<ICommunication>();
            var channel = communication.GetAvailableChannels().Single(c => c.CommunicationAdapter is CommunicationAdapterSimulation);
            communication.Open(channel);
            var command = (AddDeviceCommand)mainForm.Commands.Single(c => c is AddDeviceCommand);
            using (var identification = new Lanrovel.Gui.DeviceInsertionControls.Online.IdentificationForm())
            {
                identification.Initialize(connectionPaths.Select(path => communication.CreateConnection(channel, path).ResultObject).ToArray());
                identification.Show();
                var end = DateTime.Now.AddSeconds(30);
                while (!identification.IsFinished && DateTime.Now < end)
                {
                    System.Windows.Forms.Application.DoEvents();
                }

                command.Insert(identification.IdentificationItems);
            }
        }

        /// <summary>
        /// Adds the simulation's devices at the connections together, as the Add online device command does with several
        /// identified, and removes again what it inserted.
        /// </summary>
        /// <returns>How many devices were inserted.</returns>
        public int AddOnlineDevicesTogether(params string[] connectionPaths)
        {
            AddOnlineDevice(connectionPaths);
            var projectManager = SystemManager.GetService<IProjectManager>();
            var inserted = projectManager.GetElementsByType<Lanrovel.Model.Device.IDevice>(projectManager.CurrentProject, true).ToList();
            foreach (var device in inserted)
            {
                SystemManager.GetService<IConnectionManager>().Disconnect(device);
                projectManager.Remove(device);
            }

            return inserted.Count;
        }

        /// <summary>
        /// Opens the selected element's tab and reads the texts it shows (its boxes', labels', lists' and grid cells'),
        /// until the text awaited is among them or ten seconds have passed.
        /// </summary>
        public string[] OpenTabAndReadTexts(string tab, string awaited)
        {
            mainForm.AddInTabs.SelectedTab = mainForm.AddInTabs.TabPages.Cast<System.Windows.Forms.TabPage>().Single(page => page.Text == tab);
            var end = DateTime.Now.AddSeconds(10);
            string[] texts;
            do
            {
                System.Windows.Forms.Application.DoEvents();
                texts = Texts(mainForm.AddInTabs.SelectedTab).ToArray();
            }
            while (!texts.Contains(awaited) && DateTime.Now < end);
            return texts;
        }

        private static System.Collections.Generic.IEnumerable<string> Texts(System.Windows.Forms.Control control)
        {
            var own = control is System.Windows.Forms.DataGridView grid
                ? grid.Rows.Cast<System.Windows.Forms.DataGridViewRow>().SelectMany(row => row.Cells.Cast<System.Windows.Forms.DataGridViewCell>()).Select(cell => cell.Value as string)
                : control is System.Windows.Forms.ListBox list ? list.Items.Cast<object>().Select(item => item.ToString()) : new[] { control.Text };
            return own.Concat(control.Controls.Cast<System.Windows.Forms.Control>().Where(child => child.Visible).SelectMany(Texts));
        }

        /// <summary>
        /// Removes the selected online device from the project, as Remove does.
        /// </summary>
        public void RemoveSelectedDevice()
        {
            var device = (Lanrovel.Model.Device.IDevice)SystemManager.GetService<INavigator>().SelectedElements.Single();
            SystemManager.GetService<IConnectionManager>().Disconnect(device);
            SystemManager.GetService<IProjectManager>().Remove(device);
        }

        /// <summary>
        /// Adds a device described as the given encoded type (the shipped simulated drive's description with that
        /// type) to the project and selects it, as the user does in the project tree.
        /// </summary>
        /// <returns>Each tab of the device as "tab text: type of its control", each tab selected in turn.</returns>
        public string[] SelectDeviceAndListTabs(string encodedType, string version = null)
        {
            var ldp = new global::LanrovelDocumentPackage.LDP();
            ldp.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LDP", "SimulatedDrive.ldp"), FileAccess.Read);
            // With its string tables, which the add-ins' pages show the parameters' names from.
            var lxd = ldp.GetLXD("SimulatedDrive.lxd", ldp.GetCulturesOfStringTables("SimulatedDrive.lxd"));
            ldp.Close();
            lxd.Device.Identity.LanrovelSoftwareIdentification.EncodedType = encodedType;
            if (version != null)
                lxd.Device.Identity.LanrovelSoftwareIdentification.Version = version;
            var description = (Lanrovel.Model.Device.IDeviceDescription)SystemManager.GetService<ILxdDescriptionManager>().CreateDescription(lxd);
            var device = SystemManager.GetService<IDeviceManager>().CreateDevice(description);
            var projectManager = SystemManager.GetService<IProjectManager>();
            projectManager.Insert(projectManager.CurrentProject, device);
            SystemManager.GetService<INavigator>().SelectElement(device);
            return mainForm.AddInTabs.TabPages.Cast<System.Windows.Forms.TabPage>().ToArray().Select(page =>
            {
                try
                {
                    mainForm.AddInTabs.SelectedTab = page;
                }
                catch (TypeLoadException e)
                {
                    // WPF pages do not run under Mono.
                    return page.Text + ": " + e.GetType().Name;
                }

                return page.Text + ": " + page.Controls.Cast<System.Windows.Forms.Control>().FirstOrDefault()?.GetType().Name;
            }).ToArray();
        }
    }
}
