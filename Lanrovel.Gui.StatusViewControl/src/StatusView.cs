/*
 * Shows the state of the selected or pinned project element as coloured, iconised labels in a
 * status strip: connection, controller enable, application run state, STO, drive fault, unsaved
 * parameter set, offline changes, password protection, write-access protection and product code
 * mismatch. Initialize injects the services, subscribes to their change events and draws once.
 * Each event handler re-enters itself on the UI thread, takes updateLock, and refreshes only when
 * the event's device or element is the current context. UpdateView picks the IDevice,
 * IUnidentifiedDevice or IOfflineFolder overload by the context's type, and the device overload
 * reads the connection state once and hands it to the individual Show methods. Dispose
 * unsubscribes the handlers and drops the service references.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Gui.Common;
using Lanrovel.Common.Resources;
using Lanrovel.Gui.Information;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Password;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.ParameterStateManager;
using Lanrovel.Services.Password;
using Lanrovel.Services.ProjectManager;
using Lanrovel.Services.WriteAccessProtection;
using Unity;
using Lanrovel.Engineering;
using Lanrovel.Model.WriteAccessProtection;
using ApplicationState = Lanrovel.Model.Device.ApplicationState;
using ControllerState = Lanrovel.Model.Device.ControllerState;


namespace Lanrovel.Gui.StatusViewControl
{
	/// <summary>
	/// A user control whose only child is a status strip; its labels are shown, hidden and restyled
	/// at run time depending on CurrentContext.
	/// </summary>
	public class StatusView : UserControl
	{
		/// <summary>
		/// Positions in the icons list, which hold only because the constructor adds the images in
		/// exactly this order. Indexes 0 and 2 hold the same image, and so do 1 and 3. Position 7,
		/// added last, has no constant and is read by a literal in the constructor.
		/// </summary>
		private const int ImageIndexControllerEnabled = 0;
		private const int ImageIndexControllerDisabled = 1;
		private const int ImageIndexApplicationRunning = 2;
		private const int ImageIndexApplicationStopped = 3;
		private const int DriveParameterset = 4;
		private const int ImageActiveProtection = 5;
		private const int ImageIndexWriteAccessProtection = 6;

        /// <summary>
        /// Designer component container; Dispose disposes it only on the disposing path.
        /// </summary>
        private IContainer components;
        private StatusStrip StatusStripControl;
        private ToolStripStatusLabel ControllerStatusLabel;
        private ToolStripStatusLabel ApplicationStatusLabel;
        private ToolStripStatusLabel ConnectionStateLabel;
        private ToolStripStatusLabel paramSavedStateLabel;
        private ToolStripStatusLabel ActiveProtectionLabel;
        private ToolStripStatusLabel toolStripStatusLabelWriteAccessProtection;
        private ToolStripStatusLabel STOStateLabel;
        private ToolStripStatusLabel ProductCodeLabel;
        /// <summary>
        /// Image list filled by the constructor; the ImageIndex constants and
        /// DriveParameterset/ImageActiveProtection select entries by position.
        /// </summary>
        private readonly ImageList icons = new ImageList();
        /// <summary>
        /// Every event handler takes this lock after it has moved onto the UI thread, so a context
        /// change and the label updates for a device event run one after another rather than
        /// interleaved.
        /// </summary>
        private readonly object updateLock = new object();
        private ToolStripStatusLabel offlineDataChanged;
        private ToolStripStatusLabel DriveFaultStateLabel;

		/// <summary>
		/// InitializeComponent must run first, because the labels it creates receive their fixed
		/// images below.
		/// </summary>
		public StatusView()
		{
            InitializeComponent();
			icons.Images.Add(Icons_16x16.ic_enable_start_16x16);
			icons.Images.Add(Icons_16x16.ic_inhibit_stop_16x16);
			icons.Images.Add(Icons_16x16.ic_enable_start_16x16);
			icons.Images.Add(Icons_16x16.ic_inhibit_stop_16x16);
			icons.Images.Add(Icons_16x16.ic_drive_command_save_parameterset_16x16);
			icons.Images.Add(Icons_16x16.ic_protected_16x16);
		    icons.Images.Add(Lanrovel.Common.Resources.Icons_16x16.ic_login_logout_16x16);
		    icons.Images.Add(Lanrovel.Common.Resources.Icons_16x16.ic_save_16x16);
            // The write-access label's icon is set once here; ShowWriteAccessProtection only
            // changes its colour, text and visibility.
            toolStripStatusLabelWriteAccessProtection.Image = icons.Images[ImageIndexWriteAccessProtection];
            // ProductCodeLabel's warning colour and icon never change after this;
            // ShowProductCodeMismatch only toggles its visibility.
            ProductCodeLabel.BackColor = Colors.ReadError;
            ProductCodeLabel.Image = Icons_16x16.ic_device_warning_16x16;
		    // The eighth image added above, at position 7, becomes the permanent icon of the
		    // offline-changed label.
		    offlineDataChanged.Image = icons.Images[7];
		}

		#region Dependency injections

		/// <summary>
		/// The [Dependency] properties are filled by Unity property injection when Initialize calls
		/// SystemManager.InjectServices; until then they are null.
		/// </summary>
		[Dependency]
		public INavigator Navigator { get; set; }

        [Dependency]
	    public IControllerState ControllerState { get; set; }

        [Dependency]
	    public ISTOState STOState { get; set; }

        [Dependency]
	    public IDriveFaultState DriveFaultState { get; set; }

        [Dependency]
	    public IApplicationState ApplicationState { get; set; }

        [Dependency]
	    public IConnectionManager ConnectionManager { get; set; }

        [Dependency]
	    public IDescriptionManager DescriptionManager { get; set; }

        [Dependency]
	    public IApplicationManager ApplicationManager { get; set; }

        [Dependency]
        public IPasswordManager PasswordManager { get; set; }

        [Dependency]
        public IParameterStateManager ParameterStateManager { get; set; }

        [Dependency]
        public IWriteAccessProtectionManager WriteAccessProtectionManager { get; set; }

        [Dependency]
	    public IAddInManager AddInManager { get; set; }
        [Dependency]
        public IProductCode ProductCode { get; set; }

        /// <summary>
        /// Besides injection, these attributes keep the property out of the designer's property
        /// grid and out of designer-generated code.
        /// </summary>
        [Dependency]
	    [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public IApplicationLogic ApplicationLogic { get; set; }

        [Dependency]
        public IProjectManager ProjectManager { get; set; }
	    #endregion

		/// <summary>
		/// Must be called once the control exists and before any state is expected to show. A
		/// non-null fixedContext pins the view to that element, so navigator selection is ignored;
		/// null lets the navigator selection drive the view. Only services that are non-null after
		/// injection get a handler.
		/// </summary>
		public void Initialize(IProjectElement fixedContext)
		{
		    SystemManager.InjectServices(this);
			FixedContext = fixedContext;
			CurrentContext = fixedContext;

			if (Navigator != null)
				Navigator.SelectionChanged += Navigator_SelectionChanged;

			if (ConnectionManager != null)
				ConnectionManager.ConnectionStateChanged += ConnectionManager_ConnectionStateChanged;

			if (ControllerState != null)
				ControllerState.ControllerStateChanged += ControllerState_ControllerStateChanged;

            if (DriveFaultState != null)
                DriveFaultState.DriveFaultStateChanged += DriveFault_DriveFaultStateChanged;

            if (STOState != null)
                STOState.STOStateChanged += STOState_STOStateChanged;

			if (ApplicationState != null)
				ApplicationState.ApplicationStateChanged += ApplicationState_ApplicationStateChanged;

            if (ParameterStateManager != null)
                ParameterStateManager.ParametersSavedStateChanged += ParameterStateManager_ParametersSavedStateChanged;

            if (PasswordManager != null)
                PasswordManager.ProtectionStateChanged += PasswordManager_ProtectionStateChanged;

            if (WriteAccessProtectionManager != null)
                WriteAccessProtectionManager.WriteAccessProtectionStateChanged += WriteAccessProtectionManager_WriteAccessProtectionStateChanged;

            if (ProductCode != null)
                ProductCode.ProductCodeChanged += ProductCode_ProductCodeChanged;

		    if (ProjectManager != null)
		        ProjectManager.IsModifiedChanged += ProjectManager_IsModifiedChanged;

			// Draws the initial state, since no change event may arrive until some state actually
			// changes.
			UpdateView();
		}



        /// <summary>
        /// Every handler below follows the same pattern: when raised on a worker thread, Invoke
        /// runs the same method synchronously on the UI thread with the same arguments and this
        /// call returns; the UI-thread pass then does the work. Passing ConnectionState.Identified
        /// instead of querying the connection means the error-colour branch in ShowDriveFaultState
        /// is not taken on this path.
        /// </summary>
        void DriveFault_DriveFaultStateChanged(object sender, DriveFaultEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler<DriveFaultEventArgs>(DriveFault_DriveFaultStateChanged),
                       new[] { sender, e });
                return;
            }

            lock (updateLock)
            {
                if (e.Device == CurrentContext)
                    ShowDriveFaultState(e.Device, ConnectionState.Identified);
            }
        }

        /// <summary>
        /// Redraws everything rather than one label, because the offline-changed label reads
        /// ProjectManager.IsModified and the element may be a folder or a device.
        /// </summary>
        void ProjectManager_IsModifiedChanged(object sender, ProjectElementEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler<ProjectElementEventArgs>(ProjectManager_IsModifiedChanged),
                       new[] { sender, e });
                return;
            }

            lock (updateLock)
            {
                if (e.ProjectElement == CurrentContext)
                    UpdateView();
            }
        }

        void STOState_STOStateChanged(object sender, STOStateEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler<STOStateEventArgs>(STOState_STOStateChanged),
                    new[] { sender, e });
                return;
            }

            lock (updateLock)
            {
                if (e.Device == CurrentContext)
                    ShowSTOState(e.Device, ConnectionState.Identified);
            }
        }

        /// <summary>
        /// The Navigator null check and the fixed-context check come before marshalling, so pinned
        /// views never touch the UI thread here.
        /// </summary>
        void Navigator_SelectionChanged(object sender, System.EventArgs e)
		{
			if (Navigator == null)
				return;

			if (FixedContext != null)
				return;

			if (InvokeRequired)
			{
				Invoke(new EventHandler(Navigator_SelectionChanged), new[] { sender, e });
				return;
			}

            lock (updateLock)
            {
                // Exactly one selected element becomes the context; zero or several clear it,
                // which UpdateView turns into hiding every label.
                if (Navigator.SelectedElements.Count == 1)
                    CurrentContext = Navigator.SelectedElements[0];
                else
                    CurrentContext = null;

                UpdateView();
            }
		}

		/// <summary>
		/// A connection change re-runs the whole device overload, because every device label
		/// depends on the connection state.
		/// </summary>
		void ConnectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new EventHandler<DeviceEventArgs>(ConnectionManager_ConnectionStateChanged), new[] { sender, e });
				return;
			}

            lock (updateLock)
            {
                if (e.Device == CurrentContext)
                    UpdateView(e.Device);
            }
		}

        void ControllerState_ControllerStateChanged(object sender, ControllerStateEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler<ControllerStateEventArgs>(ControllerState_ControllerStateChanged), new[] { sender, e });
                return;
            }

            lock (updateLock)
            {
                if (e.Device == CurrentContext)
                    ShowControllerState(e.Device, ConnectionState.Identified);
            }
        }

        void ApplicationState_ApplicationStateChanged(object sender, ApplicationStateEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler<ApplicationStateEventArgs>(ApplicationState_ApplicationStateChanged), new[] { sender, e });
                return;
            }

            lock (updateLock)
            {
                if (e.Device == CurrentContext)
                    ShowApplicationState(e.Device, ConnectionState.Identified);
            }
        }

        /// <summary>
        /// The event carries several devices; each one is compared with the context. Passing false
        /// marks this as a real save-state change, which allows the transient "saved" label to
        /// appear.
        /// </summary>
        void ParameterStateManager_ParametersSavedStateChanged(object sender, ParametersSavedStateChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler<ParametersSavedStateChangedEventArgs>(ParameterStateManager_ParametersSavedStateChanged), new[] { sender, e });
                return;
            }

            lock (updateLock)
            {
                foreach (IDevice device in e.Devices)
                    if (device == CurrentContext)
                        ShowParameterSavedState(device, false);
            }
        }

        /// <summary>
        /// Product code changes only toggle ProductCodeLabel's visibility for the current device.
        /// </summary>
        void ProductCode_ProductCodeChanged(object sender, ProductCodeEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler<ProductCodeEventArgs>(ProductCode_ProductCodeChanged), new[] { sender, e });
                return;
            }
            lock (updateLock)
            {
                if (e.Device == CurrentContext)
                    ShowProductCodeMismatch(e.Device);
            }
        }

        /// <summary>
        /// The protection state comes straight from the event arguments, without asking
        /// PasswordManager again, and is applied without the connection-state check the device
        /// overload uses.
        /// </summary>
        void PasswordManager_ProtectionStateChanged(object sender, ProtectionStateEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler<ProtectionStateEventArgs>(PasswordManager_ProtectionStateChanged), new[] { sender, e });
                return;
            }

            lock (updateLock)
            {
                if (e.Device == CurrentContext)
                    ShowProtectionState(e.ProtectionState);
            }
        }

        /// <summary>
        /// Re-reads the write-access state from the manager for the current device.
        /// </summary>
        void WriteAccessProtectionManager_WriteAccessProtectionStateChanged(object sender, DeviceEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler<DeviceEventArgs>(WriteAccessProtectionManager_WriteAccessProtectionStateChanged), new[] { sender, e });
                return;
            }

            lock (updateLock)
            {
                if (e.Device == CurrentContext)
                    ShowWriteAccessProtection(e.Device);
            }
        }

		/// <summary>
		/// Set once from Initialize and cleared in Dispose; while non-null,
		/// Navigator_SelectionChanged returns early.
		/// </summary>
		IProjectElement FixedContext { get; set; }

		/// <summary>
		/// The element whose state is displayed. Handlers compare event devices to it with ==,
		/// which on interface-typed references is reference equality.
		/// </summary>
		IProjectElement CurrentContext { get; set; }

		/// <summary>
		/// Null or an online folder hides every label. Otherwise the type tests run in the order
		/// IDevice, IUnidentifiedDevice, IOfflineFolder, so an element implementing several
		/// interfaces takes the first match; an element matching none leaves all labels as they
		/// were.
		/// </summary>
		void UpdateView()
		{
			if (CurrentContext == null || CurrentContext is IOnlineFolder)
			{
				STOStateLabel.Visible = false;
				DriveFaultStateLabel.Visible = false;
				ConnectionStateLabel.Visible = false;
				ControllerStatusLabel.Visible = false;
				ApplicationStatusLabel.Visible = false;
				paramSavedStateLabel.Visible = false;
				offlineDataChanged.Visible = false;
				ActiveProtectionLabel.Visible = false;
                toolStripStatusLabelWriteAccessProtection.Visible = false;
                ProductCodeLabel.Visible = false;
				return;
			}

            var device = CurrentContext as IDevice;
		    if (device != null)
			{
				UpdateView(device);
				return;
			}

            var unidentifiedDevice = CurrentContext as IUnidentifiedDevice;
		    if (unidentifiedDevice != null)
			{
				UpdateView(unidentifiedDevice);
				return;
			}

            var folder = CurrentContext as IOfflineFolder;
		    if (folder != null)
			{
				UpdateView(folder);
			}
		}

        /// <summary>
        /// For a device that has not been identified only the connection label is meaningful, so
        /// the other labels are hidden first. If the connection manager has no connection for it,
        /// the method stops after these visibility changes.
        /// </summary>
        void UpdateView(IUnidentifiedDevice unidentifiedDevice)
		{
			ConnectionStateLabel.Visible = true;
			ControllerStatusLabel.Visible = false;
			STOStateLabel.Visible = false;
			DriveFaultStateLabel.Visible = false;
			ApplicationStatusLabel.Visible = false;
			ActiveProtectionLabel.Visible = false;
			paramSavedStateLabel.Visible = false;
			offlineDataChanged.Visible = false;
            toolStripStatusLabelWriteAccessProtection.Visible = false;

		    var online = ConnectionManager.GetConnection(unidentifiedDevice);
			if (online == null)
				return;

		    // Defaults used when no identification result exists; the result == null branch below
		    // handles that case on its own anyway.
		    var responseReceived = false;
		    var noDescription = true;
            var result = ConnectionManager.GetIdentificationResult(unidentifiedDevice);

		    if (result != null)
		    {
                responseReceived = result.ResponseReceived;
                noDescription = result.SelectedDescription == null;
		    }

		    // Four outcomes: no result yet gives "not yet identified" on the normal background; a
		    // response without a selected description gives "no description", also on the normal
		    // background; no response and no description gives the error colour; any result with a
		    // selected description falls to the last branch, "no connection" in error colour.
		    // Example: ResponseReceived false with a description selected reaches the last branch.
		    Image image;
		    string text;
		    if (result == null)
		    {
		        text = Resources.NotYetIdentified;
                image = CommonResources.NoDeviceDescription_16x16;

                ConnectionStateLabel.BackColor = StatusStripControl.BackColor;
		    }
            else if (responseReceived && noDescription)
		    {
		        text = Resources.NoDeviceDescription; // Ignore Device, because no DeviceDescription!
                image = CommonResources.NoDeviceDescription_16x16;
                ConnectionStateLabel.BackColor = StatusStripControl.BackColor;
            }
            else if (!responseReceived && noDescription)
            {
                text = Resources.NoConnectionNoDescription; //Ignore Device + Error, because no DeviceDescription
                image = CommonResources.NoDescriptionNoCommunication16x16;
                ConnectionStateLabel.BackColor = Colors.ReadError;
            }
            else
		    {
		        text = Resources.NoConnection; // Ignore Device and replace with Error because of Connection error
		        image = CommonResources.DeviceErrorInfo;
                ConnectionStateLabel.BackColor = Colors.ReadError;
            }

            ConnectionStateLabel.Image = image;
            ConnectionStateLabel.Text = text;
        }

		/// <summary>
		/// The connection state is read once, so every label is drawn from the same snapshot.
		/// Passing true to ShowParameterSavedState keeps the transient "saved" label from appearing
		/// just because the selection changed. The last two calls do not depend on the connection
		/// state.
		/// </summary>
		void UpdateView(IDevice device)
		{
			ConnectionState connectionState = ConnectionManager.GetConnectionState(device);
			ShowConnectionState(device, connectionState);
			ShowControllerState(device, connectionState);
			ShowSTOState(device, connectionState);
			ShowDriveFaultState(device, connectionState);
			ShowApplicationState(device, connectionState);
			ShowParameterSavedState(device, true);
			ShowOfflineDataChangedState(device, connectionState);
            ShowProtectionState(device, connectionState);
            ShowWriteAccessProtection(device);
            ShowProductCodeMismatch(device);
		}

		/// <summary>
		/// A project folder without a device only shows whether its offline data was modified;
		/// every device-specific label is hidden.
		/// </summary>
		void UpdateView(IOfflineFolder offlineFolder)
		{
			STOStateLabel.Visible = false;
			DriveFaultStateLabel.Visible = false;
			ConnectionStateLabel.Visible = false;
			ControllerStatusLabel.Visible = false;
			ApplicationStatusLabel.Visible = false;
			paramSavedStateLabel.Visible = false;
			ShowOfflineDataChangedState(offlineFolder);
			ActiveProtectionLabel.Visible = false;
            toolStripStatusLabelWriteAccessProtection.Visible = false;
            ProductCodeLabel.Visible = false;
		}

		/// <summary>
		/// The text is set even when the label ends up hidden; visibility follows
		/// ProjectManager.IsModified for the folder.
		/// </summary>
		private void ShowOfflineDataChangedState(IOfflineFolder offlineFolder)
		{
			offlineDataChanged.Text = Resources.FolderDescriptionChanged;
			offlineDataChanged.Visible = ProjectManager.IsModified(offlineFolder, false);
		}

		/// <summary>
		/// Offline modifications are shown only for offline devices; any other connection state
		/// hides the label.
		/// </summary>
		private void ShowOfflineDataChangedState(IDevice device, ConnectionState connectionState)
		{
			if (connectionState != ConnectionState.Offline)
			{
				offlineDataChanged.Visible = false;
				return;
			}

			offlineDataChanged.Text = Resources.ApplicationChanged;
            offlineDataChanged.Visible = ProjectManager.IsModified(device, true);
		}

        /// <summary>
        /// The label starts hidden and takes the device's icon. Error shows "no connection" in
        /// error colour; Offline shows the same text on the normal background; Identified with
        /// description warnings shows the inexact-description text in the DeviceValue colour;
        /// Identified without warnings keeps it hidden with empty text. Any other state leaves it
        /// hidden with its previous text. CheckDescription runs even for Error and Offline, where
        /// its result is not used.
        /// </summary>
        void ShowConnectionState(IDevice device, ConnectionState connectionState)
		{
			ConnectionStateLabel.Visible = false;
            ConnectionStateLabel.Image= Icons.GetIcon(device);

			var descriptionOk = CheckDescription(device);

			if (connectionState == ConnectionState.Error)
			{
				ConnectionStateLabel.Visible = true;
				ConnectionStateLabel.Text = Resources.NoConnection;
				ConnectionStateLabel.BackColor = Colors.ReadError;
				return;
			}
			
			if (connectionState == ConnectionState.Offline)
			{
				ConnectionStateLabel.Visible = true;
				ConnectionStateLabel.Text = Resources.NoConnection;
				ConnectionStateLabel.BackColor = StatusStripControl.BackColor;
				return;
			}
			
			if (connectionState == ConnectionState.Identified && !descriptionOk)
			{
				ConnectionStateLabel.Visible = true;
				ConnectionStateLabel.Text = Resources.UnexactDeviceDescription;
				ConnectionStateLabel.BackColor = Colors.DeviceValue;
				return;
			}
			
			if (connectionState == ConnectionState.Identified && descriptionOk)
			{
				ConnectionStateLabel.Visible = false;
				ConnectionStateLabel.Text = "";
				ConnectionStateLabel.BackColor = StatusStripControl.BackColor;
			}
		}

		/// <summary>
		/// Returns true when DescriptionInformation reports no description warnings for the device.
		/// </summary>
		private bool CheckDescription(IDevice device)
		{
			if (DescriptionInformation.HasDescriptionWarnings(device))
				return false;

			return true;
		}

		/// <summary>
		/// Error sets text, image and colour but not Visible, so the label keeps whatever
		/// visibility it had. Offline hides it. Otherwise it is visible only when the device has a
		/// controller state, which is then read through the Result of GetControllerState(device,
		/// true).
		/// </summary>
		private void ShowControllerState(IDevice device, ConnectionState connectionState)
		{
			if (connectionState == ConnectionState.Error)
			{
				ControllerStatusLabel.Text = Resources.Error;
				ControllerStatusLabel.Image = null;
				ControllerStatusLabel.BackColor = Colors.ReadError;
				return;
			}
			
			if (connectionState == ConnectionState.Offline)
			{
				ControllerStatusLabel.Visible = false;
				return;
			}

			var value = ControllerState.HasControllerState(device);
			ControllerStatusLabel.Visible = value;

			if (!value)
				return;

			ControllerState controllerState = ControllerState.GetControllerState(device, true).Result;
			// Disabled and Enabled get their icons and colours; any other value is shown as an
			// error.
			switch (controllerState)
			{
				case Lanrovel.Model.Device.ControllerState.Disabled:
					ControllerStatusLabel.Text = Resources.ControllerDisabled;
					ControllerStatusLabel.Image = icons.Images[ImageIndexControllerDisabled];
					ControllerStatusLabel.BackColor = Colors.StateDisabled;
					break;
				case Lanrovel.Model.Device.ControllerState.Enabled:
					ControllerStatusLabel.Text = Resources.ControllerEnabled;
					ControllerStatusLabel.Image = icons.Images[ImageIndexControllerEnabled];
					ControllerStatusLabel.BackColor = Colors.StateEnabled;
					break;
				default:
					ControllerStatusLabel.Text = Resources.Error;
					ControllerStatusLabel.Image = null;
					ControllerStatusLabel.BackColor = Colors.ReadError;
					break;
			}
		}

		/// <summary>
		/// Same Error/Offline handling as ShowControllerState. The label is shown only when
		/// HasApplicationState reports ReadOnly or ReadWrite access; any other access value hides
		/// it.
		/// </summary>
		private void ShowApplicationState(IDevice device, ConnectionState connectionState)
		{
			if (connectionState == ConnectionState.Error)
			{
				ApplicationStatusLabel.Text = Resources.Error;
				ApplicationStatusLabel.Image = null;
				ApplicationStatusLabel.BackColor = Colors.ReadError;
				return;
			}
			
			if (connectionState == ConnectionState.Offline)
			{
				ApplicationStatusLabel.Visible = false;
				return;
			}

			var control = ApplicationState.HasApplicationState(device) == ApplicationStateAccess.ReadOnly || ApplicationState.HasApplicationState(device) == ApplicationStateAccess.ReadWrite;
			ApplicationStatusLabel.Visible = control;
			if (!control)
				return;

			ApplicationState applicationState = ApplicationState.GetApplicationState(device, true).Result;
			// Stopped and Running get icons and colours, Unknown hides the label, and any other
			// value is shown as an error.
			switch (applicationState)
			{
				case Lanrovel.Model.Device.ApplicationState.Stopped:
					ApplicationStatusLabel.Text = Resources.ApplicationStopped;
					ApplicationStatusLabel.Image = icons.Images[ImageIndexApplicationStopped];
					ApplicationStatusLabel.BackColor = Colors.StateDisabled;
					break;
				case Lanrovel.Model.Device.ApplicationState.Running:
					ApplicationStatusLabel.Text = Resources.ApplicationRunning;
					ApplicationStatusLabel.Image = icons.Images[ImageIndexApplicationRunning];
					ApplicationStatusLabel.BackColor = Colors.StateEnabled;
					break;
				case Lanrovel.Model.Device.ApplicationState.Unknown:
					ApplicationStatusLabel.Visible = false;
					break;
				default:
					ApplicationStatusLabel.Text = Resources.Error;
					ApplicationStatusLabel.Image = null;
					ApplicationStatusLabel.BackColor = Colors.ReadError;
					break;
			}
		}

		/// <summary>
		/// The label is visible whenever the device has an STO state, and it is cleared first. With
		/// more than one entry the AxisA and AxisB keys are read, otherwise the SingleAxis key.
		/// Unlike the drive-fault label, this runs even when offline.
		/// </summary>
		private void ShowSTOState(IDevice device, ConnectionState connectionState)
		{
			var active = STOState.HasSTOState(device);
			STOStateLabel.Visible = active;
			STOStateLabel.Image = null;
			STOStateLabel.Text = string.Empty;

			if (active)
			{
				var stoStateResult = STOState.GetSTOState(device, true);
			    if (stoStateResult != null)
			    {
			        Dictionary<AxisSpecifier, Lanrovel.Model.Device.STOState> stoState = stoStateResult.Result;

			        var isSTOActive = false;
			        if (stoState != null)
			        {
			            // The three two-axis conditions exclude each other, so at most one sets
			            // the text. Example: AxisA Active and AxisB not Active gives STOActiveA.
			            // If neither is Active, the label stays visible with empty text and no
			            // image.
			            if (stoState.Count > 1)
			            {
			                if (stoState[AxisSpecifier.AxisA] == Lanrovel.Model.Device.STOState.Active &&
			                    stoState[AxisSpecifier.AxisB] == Lanrovel.Model.Device.STOState.Active)
			                {
			                    STOStateLabel.Text = Resources.STOActiveAB;
			                    isSTOActive = true;
			                }

			                if (stoState[AxisSpecifier.AxisA] != Lanrovel.Model.Device.STOState.Active &&
			                    stoState[AxisSpecifier.AxisB] == Lanrovel.Model.Device.STOState.Active)
			                {
			                    STOStateLabel.Text = Resources.STOActiveb;
			                    isSTOActive = true;
			                }

			                if (stoState[AxisSpecifier.AxisA] == Lanrovel.Model.Device.STOState.Active &&
			                    stoState[AxisSpecifier.AxisB] != Lanrovel.Model.Device.STOState.Active)
			                {
			                    STOStateLabel.Text = Resources.STOActiveA;
			                    isSTOActive = true;
			                }
			            }
			            else
			            {
			                if (stoState[AxisSpecifier.SingleAxis] == Lanrovel.Model.Device.STOState.Active)
			                {
			                    STOStateLabel.Text = Resources.STOActive;
			                    isSTOActive = true;
			                }
			                else
			                {
			                    STOStateLabel.Text = string.Empty;
			                }
			            }

			            // An active STO gets the warning icon and the STO colour, or the
			            // read-error colour when the connection is in error. ImageTransparentColor
			            // is set to the background so the icon blends into it.
			            if (isSTOActive)
			            {
			                STOStateLabel.Image = CommonResources.Warning_16x16;
			                STOStateLabel.BackColor = Colors.STOActive;
			                if (connectionState == ConnectionState.Error)
			                    STOStateLabel.BackColor = Colors.ReadError;
			                STOStateLabel.ImageTransparentColor = STOStateLabel.BackColor;
			            }
			        }
			    }
			}
		}

        /// <summary>
        /// Works like ShowSTOState, but the axis evaluation is skipped when offline, leaving the
        /// label visible with empty text and no image if the device has a drive-fault state.
        /// </summary>
        private void ShowDriveFaultState(IDevice device, ConnectionState connectionState)
        {
            var active = DriveFaultState.HasDriveFaultState(device);
            DriveFaultStateLabel.Visible = active;
            DriveFaultStateLabel.Image = null;
            DriveFaultStateLabel.Text = string.Empty;

            if (active)
            {
                var driveFaultStateResult = DriveFaultState.GetDriveFaultState(device, true);
                if (driveFaultStateResult != null)
                {
                    Dictionary<AxisSpecifier, Lanrovel.Model.Device.DriveFaultState> driveFaultState = driveFaultStateResult.Result;

                    var isDriveFaultActive = false;
                    if (driveFaultState != null && !connectionState.Equals(ConnectionState.Offline))
                    {
                        // The same mutually exclusive two-axis cases as for STO. Example: only
                        // AxisB Active gives DriveFaultB.
                        if (driveFaultState.Count > 1)
                        {
                            if (driveFaultState[AxisSpecifier.AxisA] == Lanrovel.Model.Device.DriveFaultState.Active &&
                                driveFaultState[AxisSpecifier.AxisB] == Lanrovel.Model.Device.DriveFaultState.Active)
                            {
                                DriveFaultStateLabel.Text = Resources.DriveFaultAB;
                                isDriveFaultActive = true;
                            }

                            if (driveFaultState[AxisSpecifier.AxisA] != Lanrovel.Model.Device.DriveFaultState.Active &&
                                driveFaultState[AxisSpecifier.AxisB] == Lanrovel.Model.Device.DriveFaultState.Active)
                            {
                                DriveFaultStateLabel.Text = Resources.DriveFaultB;
                                isDriveFaultActive = true;
                            }

                            if (driveFaultState[AxisSpecifier.AxisA] == Lanrovel.Model.Device.DriveFaultState.Active &&
                                driveFaultState[AxisSpecifier.AxisB] != Lanrovel.Model.Device.DriveFaultState.Active)
                            {
                                DriveFaultStateLabel.Text = Resources.DriveFaultA;
                                isDriveFaultActive = true;
                            }
                        }
                        else
                        {
                            if (driveFaultState[AxisSpecifier.SingleAxis] == Lanrovel.Model.Device.DriveFaultState.Active)
                            {
                                DriveFaultStateLabel.Text = Resources.DriveFault;
                                isDriveFaultActive = true;
                            }
                            else
                            {
                                DriveFaultStateLabel.Text = string.Empty;
                            }
                        }

                        // An active fault gets the delete icon and the drive-fault colour, or the
                        // read-error colour when the connection is in error.
                        if (isDriveFaultActive)
                        {
                            DriveFaultStateLabel.Image = CommonResources.ic_delete_16x16;
                            DriveFaultStateLabel.BackColor = Colors.DriveFault;
                            if (connectionState == ConnectionState.Error)
                                DriveFaultStateLabel.BackColor = Colors.ReadError;
                            DriveFaultStateLabel.ImageTransparentColor = DriveFaultStateLabel.BackColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// GetParametersSavedState returns a nullable bool. True hides the label on a selection
        /// change; on a save event it shows "saved" for a moment. False shows "changed". Null hides
        /// the label on a selection change; on an event it restores the "changed" label only if
        /// that was visible before this call. Example: "changed" was showing and an event brings
        /// null, so the label stays visible.
        /// </summary>
        private void ShowParameterSavedState(IDevice device, bool isSelectionChanged)
        {
            // Records whether the "changed" label was on screen before it is hidden on the next
            // line, for the null case below.
            var isParameterChanged = paramSavedStateLabel.Text == Resources.ParametersetChanged && paramSavedStateLabel.Visible;
            paramSavedStateLabel.Visible = false;

            if (ParameterStateManager == null)
                return;

            if (device == null)
                return;

            var isSaved = ParameterStateManager.GetParametersSavedState(device);

            if (isSaved != null)
            {
                if ((bool) isSaved)
                {
                    if (isSelectionChanged)
                    {
                        paramSavedStateLabel.Visible = false;
                    }
                    else
                    {
                        paramSavedStateLabel.Text = Resources.ParametersetSaved;
                        // The Tag lets the delayed hide below tell whether a "changed" state
                        // replaced this label in the meantime.
                        paramSavedStateLabel.Tag = "Saved";
                        paramSavedStateLabel.Visible = true;
                        paramSavedStateLabel.Image = icons.Images[DriveParameterset];
                        paramSavedStateLabel.BackColor = Colors.StateEnabled;

                        // A thread-pool work item waits 3000 ms and then posts the hide to the UI
                        // thread with BeginInvoke. BeginInvoke throws InvalidOperationException
                        // when the control has no window handle, for example after it has been
                        // closed; that exception is swallowed.
                        ThreadPool.QueueUserWorkItem(b =>
                            {
                                Thread.Sleep(3000);
                                try
                                {
                                    BeginInvoke(new MethodInvoker(() =>
                                        {
                                            if(paramSavedStateLabel.Tag != "Changed")
                                                paramSavedStateLabel.Visible = false;
                                        }));
                                }
                                catch (InvalidOperationException)
                                {
                                }
                            });
                    }
                }
                else
                {
                    // A pending change stays visible with no timeout until a later call hides it.
                    paramSavedStateLabel.Text = Resources.ParametersetChanged;
                    paramSavedStateLabel.Tag = "Changed";
                    paramSavedStateLabel.Visible = true;
                    paramSavedStateLabel.Image = icons.Images[DriveParameterset];
                    paramSavedStateLabel.BackColor = Colors.StateDisabled;
                }
            }
            else
            {
                if (isSelectionChanged)
                {
                    paramSavedStateLabel.Visible = false;
                }
                else
                {
                    paramSavedStateLabel.Visible = isParameterChanged;
                }
            }
        }

        /// <summary>
        /// Protection shows as active only when the device is identified, supports passwords and
        /// IsProtected is true; every other case hides the label. With no PasswordManager the label
        /// is left untouched.
        /// </summary>
        private void ShowProtectionState(IDevice device, ConnectionState connectionState)
        {
            if (PasswordManager != null)
            {
                if (connectionState == ConnectionState.Identified && PasswordManager.HasPasswordFunctionality(device))
                {
                    if (PasswordManager.IsProtected(device))
                        ShowProtectionState(ProtectionState.Active);
                    else
                        ShowProtectionState(ProtectionState.Inactive);
                }
                else
                {
                    ShowProtectionState(ProtectionState.Inactive);
                }
            }
        }

        /// <summary>
        /// Any state other than Active simply hides the label; its text and icon are set again on
        /// each activation.
        /// </summary>
        private void ShowProtectionState(ProtectionState protectionState)
        {
            if (protectionState == ProtectionState.Active)
            {
                ActiveProtectionLabel.Text = Resources.ActiveProtection;
                ActiveProtectionLabel.Image = icons.Images[ImageActiveProtection];
                ActiveProtectionLabel.BackColor = Colors.StateDisabled;
                ActiveProtectionLabel.Visible = true;
            }
            else
            {
                ActiveProtectionLabel.Visible = false;
            }
        }

        private void ShowProductCodeMismatch(IDevice device)
        {
            Boolean mismatch = this.ProductCode.HasProductCodeMismatch(device);
            ProductCodeLabel.Visible = mismatch;
        }

        /// <summary>
        /// Devices without a write-access state hide the label. None sets text and colour but keeps
        /// it hidden; FavoritesOnly and Full show it in the disabled colour. An enum value not
        /// listed leaves the label unchanged.
        /// </summary>
        private void ShowWriteAccessProtection(IDevice device)
        {
            if(!WriteAccessProtectionManager.HasWriteAccessProtectionState(device))    
            {
                toolStripStatusLabelWriteAccessProtection.Visible = false;
                return;
            }

            switch (WriteAccessProtectionManager.GetWriteAccessProtectionState(device))
            {
                case WriteProtectionState.None:
                    toolStripStatusLabelWriteAccessProtection.BackColor = Colors.StateEnabled;
                    toolStripStatusLabelWriteAccessProtection.Text = Resources.NoWAPProtection;
                    toolStripStatusLabelWriteAccessProtection.Visible = false;
                    break;
                case WriteProtectionState.FavoritesOnly:
                    toolStripStatusLabelWriteAccessProtection.BackColor = Colors.StateDisabled;
                    toolStripStatusLabelWriteAccessProtection.Text = Resources.FavoritesOnlyWAPProtection;
                    toolStripStatusLabelWriteAccessProtection.Visible = true;
                    break;
                case WriteProtectionState.Full:
                    toolStripStatusLabelWriteAccessProtection.BackColor = Colors.StateDisabled;
                    toolStripStatusLabelWriteAccessProtection.Text = Resources.FullWAPProtection;
                    toolStripStatusLabelWriteAccessProtection.Visible = true;
                    break;
            }
        }

		/// <summary>
		/// Clears the contexts, then unsubscribes each handler before nulling its service, so the
		/// services no longer hold references to this control. This runs for both values of
		/// disposing; only the designer components depend on it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			CurrentContext = null;
			FixedContext = null;

			if (Navigator != null)
			{
				Navigator.SelectionChanged -= Navigator_SelectionChanged;
				Navigator = null;
			}

			if (ConnectionManager != null)
			{
				ConnectionManager.ConnectionStateChanged -= ConnectionManager_ConnectionStateChanged;
				ConnectionManager = null;
			}

			if (ControllerState != null)
			{
				ControllerState.ControllerStateChanged -= ControllerState_ControllerStateChanged;
				ControllerState = null;
			}

			if (ApplicationState != null)
			{
				ApplicationState.ApplicationStateChanged -= ApplicationState_ApplicationStateChanged;
				ApplicationState = null;
			}

            if (ParameterStateManager != null)
            {
                ParameterStateManager.ParametersSavedStateChanged -= ParameterStateManager_ParametersSavedStateChanged;
                ParameterStateManager = null;
            }

			if (PasswordManager != null)
			{
				PasswordManager.ProtectionStateChanged -= PasswordManager_ProtectionStateChanged;
				PasswordManager = null;
			}

			if (STOState != null)
			{
				STOState.STOStateChanged -= STOState_STOStateChanged;
				STOState = null;
			}

			if (DriveFaultState != null)
			{
				DriveFaultState.DriveFaultStateChanged -= DriveFault_DriveFaultStateChanged;
				DriveFaultState = null;
			}

			if (WriteAccessProtectionManager != null)
			{
				WriteAccessProtectionManager.WriteAccessProtectionStateChanged -= WriteAccessProtectionManager_WriteAccessProtectionStateChanged;
				WriteAccessProtectionManager = null;
			}

			if (ProductCode != null)
			{
				ProductCode.ProductCodeChanged -= ProductCode_ProductCodeChanged;
				ProductCode = null;
			}

			if (ProjectManager != null)
			{
				ProjectManager.IsModifiedChanged -= ProjectManager_IsModifiedChanged;
				ProjectManager = null;
			}

            if (disposing && (components != null))
            {
                components.Dispose();
            }

			base.Dispose(disposing);
		}

        /// <summary>
        /// Designer-generated layout. The AddRange order sets the left-to-right order of the
        /// labels, with the drive-fault label first and the product code label last. ApplyResources
        /// loads each label's localized properties from the control's resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusView));
            this.StatusStripControl = new System.Windows.Forms.StatusStrip();
            this.ConnectionStateLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.STOStateLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ControllerStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ApplicationStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.paramSavedStateLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.offlineDataChanged = new System.Windows.Forms.ToolStripStatusLabel();
            this.ActiveProtectionLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelWriteAccessProtection = new System.Windows.Forms.ToolStripStatusLabel();
            this.ProductCodeLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.DriveFaultStateLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusStripControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // StatusStripControl
            // 
            this.StatusStripControl.AllowMerge = false;
            resources.ApplyResources(this.StatusStripControl, "StatusStripControl");
            this.StatusStripControl.BackColor = System.Drawing.SystemColors.Control;
            this.StatusStripControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DriveFaultStateLabel,
            this.ConnectionStateLabel,
            this.STOStateLabel,
            this.ControllerStatusLabel,
            this.ApplicationStatusLabel,
            this.paramSavedStateLabel,
            this.offlineDataChanged,
            this.ActiveProtectionLabel,
            this.toolStripStatusLabelWriteAccessProtection,
            this.ProductCodeLabel});
            this.StatusStripControl.Name = "StatusStripControl";
            this.StatusStripControl.SizingGrip = false;
            // 
            // ConnectionStateLabel
            // 
            resources.ApplyResources(this.ConnectionStateLabel, "ConnectionStateLabel");
            this.ConnectionStateLabel.Margin = new System.Windows.Forms.Padding(0, 1, 3, 1);
            this.ConnectionStateLabel.Name = "ConnectionStateLabel";
            // 
            // STOStateLabel
            // 
            resources.ApplyResources(this.STOStateLabel, "STOStateLabel");
            this.STOStateLabel.Margin = new System.Windows.Forms.Padding(0, 1, 3, 1);
            this.STOStateLabel.Name = "STOStateLabel";
            // 
            // ControllerStatusLabel
            // 
            this.ControllerStatusLabel.BackColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.ControllerStatusLabel, "ControllerStatusLabel");
            this.ControllerStatusLabel.Margin = new System.Windows.Forms.Padding(0, 1, 3, 1);
            this.ControllerStatusLabel.Name = "ControllerStatusLabel";
            // 
            // ApplicationStatusLabel
            // 
            this.ApplicationStatusLabel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.ApplicationStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            resources.ApplyResources(this.ApplicationStatusLabel, "ApplicationStatusLabel");
            this.ApplicationStatusLabel.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.ApplicationStatusLabel.Name = "ApplicationStatusLabel";
            // 
            // paramSavedStateLabel
            // 
            this.paramSavedStateLabel.BackColor = System.Drawing.Color.DarkOrange;
            this.paramSavedStateLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            resources.ApplyResources(this.paramSavedStateLabel, "paramSavedStateLabel");
            this.paramSavedStateLabel.Margin = new System.Windows.Forms.Padding(0, 1, 3, 1);
            this.paramSavedStateLabel.Name = "paramSavedStateLabel";
            // 
            // offlineDataChanged
            // 
            resources.ApplyResources(this.offlineDataChanged, "offlineDataChanged");
            this.offlineDataChanged.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.offlineDataChanged.Name = "offlineDataChanged";
            // 
            // ActiveProtectionLabel
            // 
            this.ActiveProtectionLabel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.ActiveProtectionLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            resources.ApplyResources(this.ActiveProtectionLabel, "ActiveProtectionLabel");
            this.ActiveProtectionLabel.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.ActiveProtectionLabel.Name = "ActiveProtectionLabel";
            // 
            // toolStripStatusLabelWriteAccessProtection
            // 
            this.toolStripStatusLabelWriteAccessProtection.BackColor = System.Drawing.SystemColors.ControlDark;
            this.toolStripStatusLabelWriteAccessProtection.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            resources.ApplyResources(this.toolStripStatusLabelWriteAccessProtection, "toolStripStatusLabelWriteAccessProtection");
            this.toolStripStatusLabelWriteAccessProtection.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.toolStripStatusLabelWriteAccessProtection.Name = "toolStripStatusLabelWriteAccessProtection";
            // 
            // ProductCodeLabel
            // 
            this.ProductCodeLabel.BackColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.ProductCodeLabel, "ProductCodeLabel");
            this.ProductCodeLabel.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.ProductCodeLabel.Name = "ProductCodeLabel";
            // 
            // DriveFaultStateLabel
            // 
            resources.ApplyResources(this.DriveFaultStateLabel, "DriveFaultStateLabel");
            this.DriveFaultStateLabel.Margin = new System.Windows.Forms.Padding(0, 1, 3, 1);
            this.DriveFaultStateLabel.Name = "DriveFaultStateLabel";
            // 
            // StatusView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.StatusStripControl);
            this.Name = "StatusView";
            resources.ApplyResources(this, "$this");
            this.StatusStripControl.ResumeLayout(false);
            this.StatusStripControl.PerformLayout();
            this.ResumeLayout(false);

        }
	}
}
