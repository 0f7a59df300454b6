/*
 * Drives TCI start-up from the command line. It looks for a "/tci" or "/tci-profinet" switch in
 * the shared StartArguments, checks for the Professional license, reads the TPF file named by the
 * next argument through TPFReader, deletes that file, and marks TCI as active. StartUp,
 * OnMainFormShown and ActivateApplication, which handles a later start of the program, all run the
 * same evaluation. StartUp and ActivateApplication raise ConnectionsRead when TCI is active
 * afterwards. GetConnections then turns each selected device of the read TPF into a
 * ConnectionInformation, and the switch that came last decides its format.
 */
namespace Lanrovel.Implementations.TCI
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    using Lanrovel.Engineering;
    using Lanrovel.Implementations.TCI.TPF;
    using Lanrovel.Model.ConnectionManager;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Licenses;
    using Lanrovel.Model.TCI.TPF;
    using Lanrovel.Services.ApplicationController;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.DialogsService;
    using Lanrovel.Services.Licenses;
    using Lanrovel.Services.Navigator;
    using Lanrovel.Services.TCI;

    using Unity;

    #endregion

    /// <summary>
    /// Defines the <see cref="TCIManager" />.
    /// </summary>
    [Component]
    internal sealed class TCIManager : ITCIManager, IComponent, IDisposable
    {
        #region Fields

        /// <summary>
        /// Defines the tracing.
        /// </summary>
        private readonly ITracing tracing;

        /// <summary>
        /// Defines the useProfinetConnection.
        /// </summary>
        private bool useProfinetConnection;

        /// <summary>
        /// Defines the applicationController.
        /// </summary>
        private IApplicationController applicationController;

        /// <summary>
        /// Defines the navigator.
        /// </summary>
        private INavigator navigator;

        /// <summary>
        /// Defines the licenseManager.
        /// </summary>
        private ILicenseManager licenseManager;

        /// <summary>
        /// Defines the dialogsService.
        /// </summary>
        private IDialogsService dialogsService;

        /// <summary>
        /// Defines the deviceManager.
        /// </summary>
        private IDeviceManager deviceManager;

        /// <summary>
        /// Defines the singleApplicationManager.
        /// </summary>
        private readonly SingleApplicationManager singleApplicationManager = new SingleApplicationManager();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TCIManager"/> class.
        /// </summary>
        public TCIManager()
        {
            // Tracing is fetched once here and reused by every traced member, so it is available
            // before any service property is touched.
            this.tracing = SystemManager.GetTracing(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the ApplicationController.
        /// </summary>
        [Dependency]
        public IApplicationController ApplicationController
        {
            // Lazy injection: if the field is still null, SystemManager.InjectServices is asked to
            // fill this instance, and the getter returns whatever the field holds afterwards. If
            // it stays null, null is returned and the next access tries again.
            get
            {
                if (this.applicationController == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.applicationController;
            }
            // The setter is the [Dependency] target, so injection and explicit assignment both
            // land in the same field.
            set => this.applicationController = value;
        }

        /// <summary>
        /// Gets or sets the Navigator.
        /// </summary>
        [Dependency]
        public INavigator Navigator
        {
            // Same lazy pattern as ApplicationController: a null field triggers
            // SystemManager.InjectServices on this instance before the field is returned.
            get
            {
                if (this.navigator == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.navigator;
            }
            set => this.navigator = value;
        }

        /// <summary>
        /// Gets or sets the LicenseManager.
        /// </summary>
        [Dependency]
        public ILicenseManager LicenseManager
        {
            // Same lazy pattern: a null field triggers SystemManager.InjectServices before the
            // field is returned. EvaluateStartArguments relies on this getter for the license
            // check.
            get
            {
                if (this.licenseManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.licenseManager;
            }
            set => this.licenseManager = value;
        }

        /// <summary>
        /// Gets or sets the DialogsService.
        /// </summary>
        [Dependency]
        public IDialogsService DialogsService
        {
            // Same lazy pattern: a null field triggers SystemManager.InjectServices before the
            // field is returned. The dialog for a missing license is shown through this service.
            get
            {
                if (this.dialogsService == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.dialogsService;
            }
            set => this.dialogsService = value;
        }

        /// <summary>
        /// Gets or sets the DeviceManager.
        /// </summary>
        [Dependency]
        public IDeviceManager DeviceManager
        {
            // Same lazy pattern: a null field triggers SystemManager.InjectServices. StartUp reads
            // this property to subscribe to DeviceAdded.
            get
            {
                if (this.deviceManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.deviceManager;
            }
            set => this.deviceManager = value;
        }

        /// <summary>
        /// Gets a value indicating whether TCIActive.
        /// </summary>
        public bool TCIActive { get; private set; }

        /// <summary>
        /// Gets the Devices.
        /// </summary>
        public ReadOnlyCollection<ITpfDeviceItem> Devices
        {
            // Flattens the devices of every subsystem into one list, keeping subsystem order first
            // and device order within each subsystem second. Tpf is read without a null check.
            get
            {
                this.tracing.EnterService();

                List<ITpfDeviceItem> devices = new List<ITpfDeviceItem>();

                foreach (ITpfSubsystemItem tpfItem in this.Tpf.Subsystems)
                {
                    foreach (ITpfDeviceItem device in tpfItem.Devices)
                    {
                        devices.Add(device);
                    }
                }

                this.tracing.LeaveService(devices);

                return new ReadOnlyCollection<ITpfDeviceItem>(devices);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The OnMainFormShown.
        /// </summary>
        public void OnMainFormShown()
        {
            // Evaluates the arguments again once the main form is visible. If an earlier pass
            // already read the file, that pass deleted it, so this pass finds no file and leaves
            // Tpf and TCIActive as they were.
            this.EvaluateStartArguments();
        }

        /// <summary>
        /// The GetConnections.
        /// </summary>
        /// <returns>The <see cref="IEnumerable{ConnectionInformation}"/>.</returns>
        public IEnumerable<ConnectionInformation> GetConnections()
        {
            this.tracing.EnterService();

            List<ConnectionInformation> connections = new List<ConnectionInformation>();

            // Before any TPF has been read, or after a read has failed, the result is an empty
            // list rather than null.
            if (this.Tpf == null)
            {
                this.tracing.Info("TPF not defined.");
                this.tracing.LeaveService(connections);

                return connections;
            }

            foreach (ITpfSubsystemItem tpfItem in this.Tpf.Subsystems)
            {
                foreach (ITpfDeviceItem device in tpfItem.Devices)
                {
                    // Only selected devices yield a connection; every other device is skipped.
                    if (device.IsSelected)
                    {
                        // get ip address and device type at selected device
                        string ipAddress = device.Parameters
                            .Where(tpfParameterItem => tpfParameterItem.Name == "IPAddress")
                            .Select(tpfParameterItem => tpfParameterItem.Value).FirstOrDefault();

                        // The PROFINET form needs both the switch and a non-empty IPAddress
                        // parameter; if either is missing, the TCI form below is used.
                        if (this.useProfinetConnection && !string.IsNullOrEmpty(ipAddress))
                        {
                            string connectionString = string.Format(CultureInfo.InvariantCulture, "EPL:/{0}/", ipAddress.Replace('.', '_'));
                            connections.Add(new ConnectionInformation(connectionString, "85736b62-990e-445e-925b-95d98d357f99"));
                        }
                        else
                        {
                            // For example, a device whose DeviceReference is "D1" gives "TCI.D1.#"
                            // followed by the text of Tpf.ToString().
                            string connectionString = string.Format(CultureInfo.InvariantCulture, "TCI.{0}.#{1}", device.DeviceReference, this.Tpf.ToString());
                            connections.Add(new ConnectionInformation(connectionString, "301b9fa6-59e6-4e93-aed5-ca6b717cab2b"));
                        }
                    }
                }
            }

            this.tracing.LeaveService(connections);

            return connections;
        }

        /// <summary>
        /// Defines the ConnectionsRead.
        /// </summary>
        public event EventHandler ConnectionsRead;

        /// <summary>
        /// The StartUp.
        /// </summary>
        public void StartUp()
        {
            // Opens the receiver that later starts use to hand their arguments over. DoActivate is
            // subscribed next so that those handovers reach ActivateApplication.
            singleApplicationManager.InitializeReceiver("Lanrovel.EASYStarter.TCI");

            SingleApplicationManager.DoActivate += this.ActivateApplication;

            // Subscribed before the arguments are evaluated, so devices added while TCI is active
            // get selected in the navigator.
            this.DeviceManager.DeviceAdded += this.DeviceManagerOnDeviceAdded;

            this.EvaluateStartArguments();

            // ConnectionsRead is raised only after a successful read in this pass or an earlier
            // one. A missing switch, a missing file, a missing license or a failed read leaves
            // TCIActive false unless an earlier read set it.
            if (this.TCIActive)
            {
                this.OnConnectionsRead();
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// The DeviceManagerOnDeviceAdded.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="deviceEventArgs">The deviceEventArgs<see cref="DeviceEventArgs"/>.</param>
        private void DeviceManagerOnDeviceAdded(object sender, DeviceEventArgs deviceEventArgs)
        {
            // Only while TCI is active does a newly added device become the navigator's selection;
            // otherwise adding a device changes nothing here.
            if (this.TCIActive)
            {
                this.Navigator.SelectElement(deviceEventArgs.Device);
            }
        }

        /// <summary>
        /// The OnConnectionsRead.
        /// </summary>
        private void OnConnectionsRead()
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            var handler = this.ConnectionsRead;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the Tpf.
        /// </summary>
        internal ITpfInvocationInterface Tpf { get; private set; }

        /// <summary>
        /// The ActivateApplication.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e<see cref="ActivationEventArgs"/>.</param>
        private void ActivateApplication(object sender, ActivationEventArgs e)
        {
            this.tracing.EnterMethod(e);

            // Toggling TopMost around Show brings the main window to the front and then lets it
            // behave as a normal window again.
            Form mainForm = SystemManager.Main as Form;
            if (mainForm != null)
            {
                mainForm.TopMost = true;
                mainForm.Show();
                mainForm.TopMost = false;
            }

            // The new arguments are appended after the earlier ones. Because the evaluation uses
            // the last index of each switch, a switch from this later start wins over earlier
            // ones.
            StartArguments.Add(e.Arguments.ToArray());
            this.EvaluateStartArguments();

            if (this.TCIActive)
            {
                this.OnConnectionsRead();
            }

            this.tracing.LeaveMethod();
        }

        /// <summary>
        /// The EvaluateStartArguments.
        /// </summary>
        private void EvaluateStartArguments()
        {
            // The pass takes one of three outcomes: no switch or file means no change; a missing
            // license means a dialog and an exit request; a successful read sets Tpf and
            // TCIActive. Deletion of the file happens whenever it existed.
            this.tracing.EnterMethod();

            // A later start's arguments follow the earlier ones, so the last switch counts:
            // "/tci-profinet" or "/tci", whichever comes later, and the file path must be the
            // very next argument.
            int index = StartArguments.LastIndexOf("/tci-profinet");
            int tciIndex = StartArguments.LastIndexOf("/tci");
            // The PROFINET flag is set only when its switch appears strictly later. When both
            // indexes are equal, as when neither switch is found, the flag is false.
            this.useProfinetConnection = index > tciIndex;

            if (tciIndex > index)
            {
                index = tciIndex;
            }

            // A negative index means neither switch was found, so nothing is read.
            if (index >= 0)
            {
                var file = StartArguments.GetArgument(index + 1);
                // A null result means nothing follows the switch, and reading is skipped.
                if (file != null)
                {
                    FileInfo tpfFile = new FileInfo(file);
                    if (tpfFile.Exists)
                    {
                        try
                        {
                            // Without the Professional license, a dialog names the required level
                            // and the application is told to exit. Tpf and TCIActive keep their
                            // earlier values in that case.
                            if (!this.LicenseManager.HasLicense(LicenseLevel.Professional))
                            {
                                this.DialogsService.ShowRequiredLicense(SystemManager.Main, this.LicenseManager.GetLicenseLevelName(LicenseLevel.Professional), "TCI");
                                this.ApplicationController.Switches = ApplicationSwitches.Exit;
                            }
                            else
                            {
                                this.tracing.Info("TPF file found: {0}", tpfFile.FullName);
                                // TPFReader.Read is called with the version check off, so TPF
                                // files of any parsable version are accepted.
                                this.Tpf = TPFReader.Read(tpfFile);
                                this.tracing.Info(this.Tpf.ToString());
                                this.TCIActive = true;
                            }
                        }
                        catch (TCIException ex)
                        {
                            // On a read failure Tpf is cleared and TCIActive is reset, even after
                            // an earlier successful read.
                            this.Tpf = null;
                            this.TCIActive = false;
                            this.tracing.Exception("Reading TPF file failed.", ex);
                        }
                        finally
                        {
                            // The file is deleted whether the read succeeded, failed, or was
                            // skipped for lack of a license. A later pass over the same arguments
                            // therefore finds no file.
                            tpfFile.Delete();
                        }
                    }
                }
            }

            this.tracing.LeaveMethod();
        }

        #endregion

        public void Dispose()
        {
        }
    }
}
