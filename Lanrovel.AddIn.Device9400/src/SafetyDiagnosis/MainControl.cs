/*
 * Hosts the safety diagnosis view for one device, made of a header of parameter displays fed by a
 * shared monitor component, a button tied to parameter C15559:0, and five tab pages that each hold
 * a child diagnosis control. Initialize must run before StartControl. It binds the monitor and
 * every child to the device, fetches services from SystemManager, and sets whether the button is
 * shown and enabled. StartControl starts the header monitor and then the child on the selected
 * tab, and the tab handler keeps one child running at a time. StopControl halts the monitor and
 * all five children.
 */
using System;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.DiagnosisControl;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;

namespace Lanrovel.AddIn.Device9400.SafetyDiagnosis
{
    public partial class MainControl : UserControl, IDiagnosisMonitorControl
    {
        /// <summary>
        /// Assigned in Initialize only when SystemManager is initialized. The connection-state
        /// handler uses it to query the state of Device.
        /// </summary>
        private IConnectionManager connectionManager;
        /// <summary>
        /// While this is true, the connection handler never re-enables the button, so view-only
        /// mode keeps it disabled across reconnects.
        /// </summary>
        private bool viewOnlyModeIsActive;

        public MainControl()
        {
            // The child controls are built after InitializeComponent because the tab pages they
            // are added to exist only once it has run.
            InitializeComponent();

            ioControl = new IoControl();
            tabPageIO.Controls.Add(ioControl);

            functionStatusControl = new FunctionStatusControl();
            tabPageFunctionStatus.Controls.Add(functionStatusControl);

            processDataControl = new ProcessDataControl();
            tabPageProcessdata.Controls.Add(processDataControl);

            logbookControl = new LogbookControl();
            tabPageLogbook.Controls.Add(logbookControl);

            genericControl = new GenericControl();
            tabPageGeneric.Controls.Add(genericControl);
        }

        private IApplicationController ApplicationController { get; set; }
        private IDevice Device { get; set; }
        private ICodeParameterManager ParameterManager { get; set; }
        /// <summary>
        /// These children are created in the constructor rather than by the designer. Each one
        /// follows its own Initialize/StartControl/StopControl cycle, driven from this class.
        /// </summary>
        private IoControl ioControl { get; set; }
        private FunctionStatusControl functionStatusControl { get; set; }
        private ProcessDataControl processDataControl { get; set; }
        private LogbookControl logbookControl { get; set; }
        private GenericControl genericControl { get; set; }

        public void Initialize(IDevice device)
        {
            Device = device;

            parameterMonitorComponent.Initialize(device);

            // If SystemManager is not initialized, no services are fetched, the connection handler
            // is never attached, ParameterManager stays null and the button keeps its designer
            // state.
            if (SystemManager.IsInitialized)
            {
                ParameterManager = SystemManager.GetService<ICodeParameterManager>();
                ApplicationController = SystemManager.GetService<IApplicationController>();

                connectionManager = SystemManager.GetService<IConnectionManager>();
                // Only this service is checked for null; the other two are used as returned.
                if (connectionManager == null)
                {
                    throw new ApplicationException("Missing service IConnectionManager");
                }

                connectionManager.ConnectionStateChanged +=
                    ConnectionManagerOnConnectionStateChanged;

                // Disabling the button here covers the time before any connection event. The flag
                // then stops the handler from enabling it later.
                if (ApplicationController.IsSwitchSet(ApplicationSwitches.ViewOnlyMode))
                {
                    viewOnlyModeIsActive = true;
                    buttonDeleteHomePosition.Enabled = false;
                }
                else
                {
                    viewOnlyModeIsActive = false;
                }
            }

            // A device without C15559:0 has the button hidden altogether, whatever enabled state
            // was set above.
            if (!Defines.ExistsParameter(Device, new Model.Parameter.CodeId(15559, 0)))
            {
                buttonDeleteHomePosition.Visible = false;
            }

            ioControl.Initialize(device);
            functionStatusControl.Initialize(device);
            processDataControl.Initialize(device);
            logbookControl.Initialize(device);
            genericControl.Initialize(device);
        }

        public Control DiagnosisMonitorControl
        {
            get { return this; }
        }

        /// <summary>
        /// The monitor for the top-level parameters starts here. The tab views are started by
        /// the tab selection handler.
        /// </summary>
        public void StartControl()
        {
            parameterMonitorComponent.Start();
            // Calling the handler directly starts the child for the tab that is already selected,
            // because SelectedIndexChanged does not fire when the index has not changed.
            tabControl1_SelectedIndexChanged(tabControl1, EventArgs.Empty);
        }

        public void StopControl()
        {
            // All five children are stopped regardless of which one the tab handler last started.
            parameterMonitorComponent.Stop();
            ioControl.StopControl();
            functionStatusControl.StopControl();
            processDataControl.StopControl();
            logbookControl.StopControl();
            genericControl.StopControl();
        }

        private void ConnectionManagerOnConnectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
        {
            // The state is read fresh for this control's Device rather than taken from the event
            // arguments, so an event about any device re-evaluates the button. Connected enables
            // it unless view-only mode is active; any other state disables it.
            var connectionState = connectionManager.GetConnectionState(Device);
            if (connectionState == ConnectionState.Connected)
            {
                if (!viewOnlyModeIsActive)
                {
                    buttonDeleteHomePosition.Enabled = true;
                }
            }
            else
            {
                buttonDeleteHomePosition.Enabled = false;
            }
        }

        private void buttonDeleteHomePosition_Click(object sender, EventArgs e)
        {
            // If the device has no such parameter, nothing is written.
            var par = ParameterManager.GetCodeParameter(Device, 15559, 0);
            if (par == null)
            {
                return;
            }

            // Builds a value of 21 for that parameter and writes it through the same manager.
            var t = ParameterManager.CreateParameterValue(par, null, 21);
            ParameterManager.Write(t);
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indices follow the order in which the designer adds the pages: 0 IO, 1 function
            // status, 2 process data, 3 logbook, 4 generic. Reordering the pages changes which
            // child runs. Each case starts one child and stops the other four. An index outside
            // 0–4, such as -1 when no tab is selected, leaves all children as they were.
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    ioControl.StartControl();
                    functionStatusControl.StopControl();
                    processDataControl.StopControl();
                    logbookControl.StopControl();
                    genericControl.StopControl();
                    break;

                case 1:
                    ioControl.StopControl();
                    functionStatusControl.StartControl();
                    processDataControl.StopControl();
                    logbookControl.StopControl();
                    genericControl.StopControl();
                    break;

                case 2:
                    ioControl.StopControl();
                    functionStatusControl.StopControl();
                    processDataControl.StartControl();
                    logbookControl.StopControl();
                    genericControl.StopControl();
                    break;

                case 3:
                    ioControl.StopControl();
                    functionStatusControl.StopControl();
                    processDataControl.StopControl();
                    logbookControl.StartControl();
                    genericControl.StopControl();
                    break;

                case 4:
                    ioControl.StopControl();
                    functionStatusControl.StopControl();
                    processDataControl.StopControl();
                    logbookControl.StopControl();
                    genericControl.StartControl();
                    break;
            }
        }
    }
}
