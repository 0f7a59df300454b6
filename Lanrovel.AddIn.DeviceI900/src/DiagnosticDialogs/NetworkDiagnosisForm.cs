/*
 * Shows a device's network state in one window, with fieldbus, onboard EtherCAT and
 * engineering-port sections. The constructor builds the designer controls and fetches the
 * parameter manager. Initialize must run next: it binds the shared parameter monitor to the
 * device, reads the connection role and fieldbus type once, and from them picks which panels and
 * fieldbus controls to show. Expanding or collapsing a details panel moves the numbered markers
 * through SetNumberPositions, and the system-bus panel also starts or stops the EtherCAT table.
 * Closing the form stops the visualization and the monitor.
 */
namespace Lanrovel.AddIn.DeviceI900.DiagnosticDialogs
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    using Lanrovel.AddIn.DeviceI900.DiagnosticDialogs.FieldbusControls;
    using Lanrovel.Engineering;
    using Lanrovel.Engineering.Device.ControllerPlatform.Gui;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;

    using GraphicsToolBox = Lanrovel.Gui.GraphicsToolbox;

    public partial class NetworkDiagnosisForm : Form
    {
        /// <summary>
        /// Set only when SystemManager is initialized, otherwise it stays null, and Initialize
        /// calls it without a check, so Initialize needs an initialized SystemManager.
        /// </summary>
        private readonly IParameterManager parameterManager;

        /// <summary>
        /// Starts true and is cleared only when the role read in Initialize succeeds with a value
        /// other than 1. If the parameter is missing or the read fails, the form keeps the master
        /// layout and the EtherCAT table is still driven on expand.
        /// </summary>
        private bool etherCatMaster = true;

        /// <summary>
        /// True only after Initialize matched one of the three supported fieldbus types.
        /// SetNumberPositions adds the fieldbus details height only then, since that panel is
        /// hidden in every other case.
        /// </summary>
        private bool fieldbusExists;

        /// <summary>
        /// Set by Initialize and read later by the system-bus expand handler when it initializes
        /// the EtherCAT table.
        /// </summary>
        private IDevice Device { get; set; }

        public NetworkDiagnosisForm()
        {
            this.InitializeComponent();

            if (SystemManager.IsInitialized)
            {
                this.parameterManager = SystemManager.GetService<IParameterManager>();
            }
        }

        public void Initialize(IDevice device)
        {
            this.Device = device;

            // The monitor is bound to the device before it starts. Every designer ParameterControl
            // and parValComp_2388 reads through this one monitor.
            this.parameterMonitorComponent.Initialize(this.Device);
            this.parameterMonitorComponent.Start();

            IParameter connection = this.parameterManager.GetParameter(this.Device, new IndexId(9074, 9));
            if (connection != null)
            {
                IParameterResult result = this.parameterManager.Read(connection);

                // Parameter 9074/9 PC074_06_Connection
                // 0 - Slave/Not MASTER
                // 1 - Master
                if (result != null && !result.HasError && result.ParameterValue != null)
                {
                    // A value of 1 keeps the master layout from the designer. Any other value
                    // switches to the non-master layout and removes the EtherCAT master block.
                    if (Convert.ToInt32(result.ParameterValue.DeviceValue) == 1)
                    {
                        this.panelRolleMaster.Visible = true;
                        this.panelRolleNotMaster.Visible = false;
                    }
                    else
                    {
                        this.etherCatMaster = false;
                        this.panelRolleMaster.Visible = false;
                        this.panelRolleNotMaster.Visible = true;

                        // Hiding the block does not close the gap, so the marker and the details
                        // panel both shrink by the block's height. For example, a 300-pixel block
                        // moves referenceNumberControl3 up 300 and makes the system-bus details
                        // 300 shorter.
                        this.panelEtherCatMaster.Visible = false;
                        this.referenceNumberControl3.Top -= this.panelEtherCatMaster.Height;
                        this.expandablePanelSystembusDetails.Height -= this.panelEtherCatMaster.Height;
                    }
                }
            }

            IParameter fieldbusType = this.parameterManager.GetParameter(this.Device, new IndexId(8991, 1));
            if (fieldbusType != null)
            {
                IParameterResult result = this.parameterManager.Read(fieldbusType);
                // Unlike the role read, this also needs a non-null Value. If any check fails, the
                // labels keep their designer text and fieldbusExists stays false.
                if (result != null && result.ParameterValue != null && result.ParameterValue.Value != null && !result.HasError)
                {
                    int fieldbusTypeDeviceValue = Convert.ToInt32(result.ParameterValue.DeviceValue);
                    // Turns the numeric type into its display name, which the labels of the three
                    // known types show after the generic fieldbus text.
                    string fieldbusTypeValue = Defines.GetParameterValueName(this.Device, new IndexId(8991, 1), fieldbusTypeDeviceValue);
                    switch (fieldbusTypeDeviceValue)
                    {
                        case 82: // PROFINET (ANSI)
                            this.labelFieldbus.Text = string.Format("{0} - {1}", Strings.Fieldbus, fieldbusTypeValue);

                            // Clearing before adding leaves only one fieldbus control in the
                            // panel, even if Initialize runs again.
                            this.panelFieldbusControl.Controls.Clear();
                            this.panelFieldbusControl.Visible = true;
                            this.panelFieldbusControl.Controls.Add(new ProfinetControl(device));

                            this.labelNoFieldbus.Visible = false;

                            // The chained assignment shows the details panel and records that a
                            // fieldbus exists in one step.
                            this.expandablePanelFieldbusDetails.Visible = this.fieldbusExists = true;

                            this.panelFieldbusDetailsControl.Controls.Clear();
                            this.panelFieldbusDetailsControl.Controls.Add(new ProfinetDetailsControl(device));
                            break;

                        case 84: // EtherCAT-Master/Slave
                            this.labelFieldbus.Text = string.Format("{0} - {1}", Strings.Fieldbus, fieldbusTypeValue);

                            this.panelFieldbusControl.Controls.Clear();
                            this.panelFieldbusControl.Visible = true;
                            this.panelFieldbusControl.Controls.Add(new EtherCatControl(device));

                            this.labelNoFieldbus.Visible = false;

                            this.expandablePanelFieldbusDetails.Visible = this.fieldbusExists = true;

                            this.panelFieldbusDetailsControl.Controls.Clear();
                            this.panelFieldbusDetailsControl.Controls.Add(new EtherCatDetailsControl(device));
                            break;

                        case 71: // EtherNet/IP
                            this.labelFieldbus.Text = string.Format("{0} - {1}", Strings.Fieldbus, fieldbusTypeValue);

                            this.panelFieldbusControl.Controls.Clear();
                            this.panelFieldbusControl.Visible = true;
                            this.panelFieldbusControl.Controls.Add(new EtherNetIpControl(device));

                            this.labelNoFieldbus.Visible = false;
                            
                            this.expandablePanelFieldbusDetails.Visible = this.fieldbusExists = true;

                            this.panelFieldbusDetailsControl.Controls.Clear();
                            this.panelFieldbusDetailsControl.Controls.Add(new EtherNetIpDetailsControl(device));
                            break;

                        case 48: // None
                            this.labelFieldbus.Text = Strings.Fieldbus;

                            this.panelFieldbusControl.Controls.Clear();
                            this.panelFieldbusControl.Visible = false;
                            this.labelNoFieldbus.Visible = true;
                            this.labelNoFieldbus.Text = Strings.FieldbusNoText;
                            this.expandablePanelFieldbusDetails.Visible = this.fieldbusExists = false;
                            break;

                        default: // other native network interfaces are not supported
                            this.labelFieldbus.Text = Strings.FieldbusUnknown;

                            this.panelFieldbusControl.Controls.Clear();
                            this.panelFieldbusControl.Visible = false;
                            this.labelNoFieldbus.Visible = true;

                            this.labelNoFieldbus.Text = Strings.FieldbusUnknownText;

                            this.expandablePanelFieldbusDetails.Visible = this.fieldbusExists = false;
                            break;
                    }
                }
            }

            // All three details panels start collapsed, whatever the designer set. This runs after
            // the fieldbus branch, so a panel made visible there is collapsed too.
            this.expandablePanelFieldbusDetails.IsExpanded = false;
            this.expandablePanelSystembusDetails.IsExpanded = false;
            this.expandablePanelEngineeringPortDetails.IsExpanded = false;

            this.devicei900VisualizationControl.Initialize(this.Device);
        }

        private void NetworkDiagnosisForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing stops live updates from the visualization and the parameter monitor.
            // Components are still disposed through Dispose.
            this.devicei900VisualizationControl.OnHide();
            this.parameterMonitorComponent.Stop();
        }

        private void expandablePanelFieldbusDetails_ExpandedChanged(object sender, EventArgs e)
        {
            this.SetNumberPositions();
        }

        private void expandablePanelSystembusDetails_ExpandedChanged(object sender, EventArgs e)
        {
            this.SetNumberPositions();

            // When the device is not master, the EtherCAT block is hidden, so the table is neither
            // started nor stopped.
            if (this.etherCatMaster)
            {
                if (this.expandablePanelSystembusDetails.IsExpanded)
                {
                    // The table is initialized again on every expand, before OnShow, and not only
                    // once.
                    this.etherCatTableControl.Initialize(this.Device);
                    this.etherCatTableControl.OnShow();
                }
                else
                {
                    this.etherCatTableControl.OnHide();
                }
            }
        }

        private void expandablePanelEngineeringPortDetails_ExpandedChanged(object sender, EventArgs e)
        {
            this.SetNumberPositions();
        }

        /// <summary>
        /// Computes the vertical positions of markers 2 and 3 by adding the heights of the sections
        /// stacked above each one. AutoScrollPosition.Y is zero or negative, so scrolling panelMain
        /// moves the markers with the content. For example, a fieldbus panel of 60, a scroll of
        /// -20, expanded fieldbus details of 265 and a label of 20 put marker 2 at 60-20+265+20+6 =
        /// 331.
        /// </summary>
        private void SetNumberPositions()
        {
            int height = this.panelFieldbus.Height;
            height += this.panelMain.AutoScrollPosition.Y;
            height += (this.fieldbusExists ? this.expandablePanelFieldbusDetails.Height : 0);

            this.referenceNumberControl2.Location = new Point(this.referenceNumberControl2.Location.X, height + this.labelOnboardEtherCAT.Height + 6);
            // Marker 3 also sits below the system-bus panel and its details, which are smaller
            // when the panel is collapsed or the EtherCAT block was removed. Continuing the
            // example with heights 100 and 30 gives 435, then 435+20+4 = 459 for a label height of
            // 20.
            height += this.panelSystembus.Height;
            height += this.expandablePanelSystembusDetails.Height;

            this.referenceNumberControl3.Location = new Point(this.referenceNumberControl3.Location.X, height + this.labelEngineeringPort.Height + 4);
        }

        private void parValComp_2388_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
        }

        private void parameterValueComponent0x2372Sub9_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e.ParameterResult == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture) == 1)
            {
                this.panelRolleMaster.Visible = true;
                this.panelRolleNotMaster.Visible = false;
            }
            else
            {
                this.panelRolleMaster.Visible = false;
                this.panelRolleNotMaster.Visible = true;
            }
        }
    }
}
