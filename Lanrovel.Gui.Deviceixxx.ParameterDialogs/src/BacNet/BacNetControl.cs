using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.CommonDialogs;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ParameterGuiManager;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Model.WriteAccessProtection;
using Lanrovel.Services.WriteAccessProtection;
using Lanrovel.GuiToolbox;
using Lanrovel.Engineering;
using Lanrovel.Model.ConnectionManager;
using ConnectionState = Lanrovel.Model.ConnectionManager.ConnectionState;
using Lanrovel.Services.ConnectionManager;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.BacNet
{
    public partial class BacNetControl : ParameterDialogBase
    {
        IParameterManager ParameterManager;
        private bool toolTipShown1;
        private bool toolTipShown2;
        private IApplicationLogic ApplicationLogic { get; set; }
        // WriteProtection
        private IWriteAccessProtectionManager WriteAccessProtectionManager { get; set; }
        private ConnectionState connectionState;


        /// <summary>
        /// Initializes a new instance of the <see cref="BacNetControl"/> class.
        /// </summary>
        public BacNetControl()
        {
            InitializeComponent();
            // The user-object section starts collapsed.
            this.expandablePanelUserObjects.IsExpanded = false;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="description">The description.</param>
        /// <param name="container">The container.</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            // Check if the SystemDeviceManager has been instanciated and the service have been fetched
            if (Engineering.SystemManager.IsInitialized)
            {
                // Get the ParameterManger
                this.ParameterManager = Engineering.SystemManager.GetService<IParameterManager>();
            }

            ///Bit0 Start Forward
            this.lblStartForwardCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 6)) + ", ";
            ///Bit0 Start Reverse
            this.lblStartReverseCCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 7)) + ", ";
            ///Bit1 
            this.lblRunForwardCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 8)) + ", ";
            ///Bit1 
            this.lblRunReverseCCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 9));


            ///Device Control User Mode Val 10
            this.ledControl0x2330Sub0Val10.LabelText = Defines.GetParameterValueName(device, new IndexId(Defines.PARAM_I2330, 0), 10);
            ///Device Control User Mode Val 11
            this.ledControl0x2330Sub0Val11.LabelText = Defines.GetParameterValueName(device, new IndexId(Defines.PARAM_I2330, 0), 11);
            ///Device Control User Mode Val 12
            this.ledControl0x2330Sub0Val12.LabelText = Defines.GetParameterValueName(device, new IndexId(Defines.PARAM_I2330, 0), 12);

            // Check if ApplicationLogic is set to ViewOnlyMode
            // If so deactivate the buttons
            ApplicationLogic = Engineering.SystemManager.GetService<IApplicationLogic>();
            if (ApplicationLogic != null)
            {
                // In view-only mode, both reset buttons are disabled when the page is set up.
                if (ApplicationLogic.IsViewOnlyModeActive)
                {
                    this.buttonResetCurrentValues.Enabled = false;
                    this.buttonResetDefaultValues.Enabled = false;
                }
            }

            IConnectionManager connectionManager = Engineering.SystemManager.GetService<IConnectionManager>();
            if (connectionManager != null)
            {
                // Both reset buttons stay disabled while the device is not connected, and their
                // tooltips remain active to show on hover.
                if (connectionManager.GetConnectionState(device) != ConnectionState.Connected)
                {
                    this.buttonResetCurrentValues.Enabled = false;
                    this.buttonResetDefaultValues.Enabled = false;
                }
                else
                {
                    // When the device is connected, toolTip1 is switched off.
                    this.toolTip1.Active = false;
                }
            }

            /// WRITE PROTECTION
            WriteAccessProtectionManager =
                Engineering.SystemManager.GetService<IWriteAccessProtectionManager>();

            if (connectionManager != null)
            {
                WriteAccessProtectionManager.WriteAccessProtectionStateChanged +=
                    this.WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged;
            }
        }


        /// <summary>
        /// Handles the event of WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="deviceEventArgs">The <see cref="DeviceEventArgs"/> instance containing the event data.</param>
        private void WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged(object sender,
            DeviceEventArgs deviceEventArgs)
        {
            // The event is raised for every device, so reference equality keeps this page reacting
            // only to its own device.
            if (!ReferenceEquals(deviceEventArgs.Device, Device))
            {
                return;
            }

            // Both reset buttons are enabled only while the device has no write-access protection,
            // view-only mode is off and the device is connected.
            bool writable = (
                WriteAccessProtectionManager.GetWriteAccessProtectionState(Device) == WriteProtectionState.None)
                && (ApplicationLogic == null || !ApplicationLogic.IsViewOnlyModeActive);
            IConnectionManager connectionManager = Engineering.SystemManager.GetService<IConnectionManager>();
            if (connectionManager != null && connectionManager.GetConnectionState(Device) != ConnectionState.Connected)
            {
                writable = false;
            }
            this.buttonResetCurrentValues.Enabled = writable;
            this.buttonResetDefaultValues.Enabled = writable;
        }


        /// <summary>
        /// Handles the Click event of the buttonSelect control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonSelect_Click(object sender, EventArgs e)
        {
#if MISSING_DIALOGS
            SingleParameterSelectionForm singleParameterSelectionForm = new SingleParameterSelectionForm();
            singleParameterSelectionForm.Initialize(base.Device);

            // Nothing is written if the dialog is cancelled or closed without a selection.
            if (singleParameterSelectionForm.ShowDialog(this) == DialogResult.OK)
            {
                IParameter parameter = singleParameterSelectionForm.SelectedParameter;
                if (parameter != null)
                {
                    IndexId wb = parameter.Id as IndexId;
                    // The selection is ignored when the parameter's Id is not an IndexId, because
                    // the `as` cast then yields null.
                    if ((ParameterId)wb != null)
                    {
                        // User object 1 is defined by writing to subindex 1 of 0x233B. That field
                        // has AllowEdit set to false, so this dialog is the only way the page
                        // changes it.
                        IParameter parameterCreateFrontView = ParameterManager.GetParameter(base.Device, new IndexId(0x233B, 1));
                        // Packs the selected parameter's address into one 32-bit value: the index
                        // in the top 16 bits, the subindex in the next byte, and zero in the low
                        // byte. For example, index 0x2331 with subindex 2 gives ((0x2331 * 256 +
                        // 2) * 256) + 0 = 0x23310200.
                        int valueToWrite = (((wb.Index * 256) + wb.SubIndex) * 256) + 0;

                        IParameterValue parameterValue = ParameterManager.CreateParameterValue(parameterCreateFrontView, (UInt32)valueToWrite, null);
                        ParameterManager.Write(parameterValue);
                    }
                }
            }
#endif
        }

        /// <summary>
        /// Handles the Click event of the buttonSelectUserObject2 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonSelectUserObject2_Click(object sender, EventArgs e)
        {
#if MISSING_DIALOGS
            SingleParameterSelectionForm singleParameterSelectionForm = new SingleParameterSelectionForm();
            singleParameterSelectionForm.Initialize(base.Device);

            if (singleParameterSelectionForm.ShowDialog(this) == DialogResult.OK)
            {
                IParameter parameter = singleParameterSelectionForm.SelectedParameter;
                if (parameter != null)
                {
                    IndexId wb = parameter.Id as IndexId;
                    if ((ParameterId)wb != null)
                    {
                        // Same packing as in buttonSelect_Click, but for user object 2, which is
                        // defined through subindex 1 of 0x233C.
                        IParameter parameterCreateFrontView = ParameterManager.GetParameter(base.Device, new IndexId(0x233C, 1));
                        int valueToWrite = (((wb.Index * 256) + wb.SubIndex) * 256) + 0;

                        IParameterValue parameterValue = ParameterManager.CreateParameterValue(parameterCreateFrontView, (UInt32)valueToWrite, null);
                        ParameterManager.Write(parameterValue);
                    }
                }
            }
#endif
        }


        /// <summary>
        /// Handles the Click event of the buttonResetDefaultValues control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonResetDefaultValues_Click(object sender, EventArgs e)
        {
            // Writing 2 to subindex 0 of the parameter whose values 10 to 12 label the lamps
            // resets the settings to their defaults. ChangeType converts the literal to the
            // parameter's own value type before CreateParameterValue is called.
            IParameter parameter = ParameterManager.GetParameter(Device, new IndexId(Defines.PARAM_I2330, 0));
            object newParameterValue = Convert.ChangeType(2, parameter.ValueDataType, System.Globalization.CultureInfo.InvariantCulture);
            IParameterValue parameterValue = ParameterManager.CreateParameterValue(parameter, newParameterValue, null);
            ParameterManager.Write(parameterValue);
        }

        /// <summary>
        /// Handles the Click event of the buttonResetCurrentValues control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonResetCurrentValues_Click(object sender, EventArgs e)
        {
            // Same write as the default reset, but with the value 1, which resets to the current
            // values.
            IParameter parameter = ParameterManager.GetParameter(Device, new IndexId(Defines.PARAM_I2330, 0));
            object newParameterValue = Convert.ChangeType(1, parameter.ValueDataType, System.Globalization.CultureInfo.InvariantCulture);
            IParameterValue parameterValue = ParameterManager.CreateParameterValue(parameter, newParameterValue, null);
            ParameterManager.Write(parameterValue);
        }


        /// <summary>
        /// Handles the ParameterResultNotified event of the parameterValueComponent0x2330Sub0 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanrovel.Model.Parameter.ParameterResultEventArgs"/> instance containing the event data.</param>
        private void parameterValueComponent0x2330Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Returns early when any link from the event to the value is null, so the lamps keep
            // their last state.
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            // Results that carry an error leave the lamps unchanged.
            if (e.ParameterResult.HasError)
            {
                return;
            }

            // Only verified values update the lamps, so a pending write does not light them.
            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            // Exactly one lamp is lit for the values 10, 11 or 12. Any other value, including the
            // 1 or 2 written by the reset buttons, turns all three off.
            switch (Convert.ToUInt32(e.ParameterResult.ParameterValue.Value))
            {
                case 10:  // Bit Val 10
                    this.ledControl0x2330Sub0Val10.LedState = true;
                    this.ledControl0x2330Sub0Val11.LedState = false;
                    this.ledControl0x2330Sub0Val12.LedState = false;
                    break;

                case 11:  // Bit Val 11
                    this.ledControl0x2330Sub0Val10.LedState = false;
                    this.ledControl0x2330Sub0Val11.LedState = true;
                    this.ledControl0x2330Sub0Val12.LedState = false;
                    break;

                case 12:  // Bit Val 12
                    this.ledControl0x2330Sub0Val10.LedState = false;
                    this.ledControl0x2330Sub0Val11.LedState = false;
                    this.ledControl0x2330Sub0Val12.LedState = true;
                    break;

                default:
                    this.ledControl0x2330Sub0Val10.LedState = false;
                    this.ledControl0x2330Sub0Val11.LedState = false;
                    this.ledControl0x2330Sub0Val12.LedState = false;
                    break;
            }
        }

        /// <summary>
        /// Find the control at the given coordinates.
        /// </summary>
        /// <param name="container">Control to look at.</param>
        /// <param name="pos">Coordinates.</param>
        /// <returns>The control or null.</returns>
        public static Control FindControlAtPoint(Control container, Point pos)
        {
            // Returns the deepest visible control under the point. Only Visible is checked, so
            // disabled controls are still found. Children are tested in Controls order, and the
            // first hit wins.
            Control child;
            foreach (Control c in container.Controls)
            {
                if (c.Visible)
                {
                    // See if the control contains the point
                    if (c.Bounds.Contains(pos))
                    {
                        // It does, check for children
                        child = FindControlAtPoint(c,
                            new Point(pos.X - c.Left, pos.Y - c.Top));
                        if (child == null)
                        {
                            // No children
                            return c;
                        }
                        else
                        {
                            return child;
                        }
                    }
                }
            }

            // No match
            return null;
        }

        /// <summary>
        /// Find the control at the current cursor position.
        /// </summary>
        /// <param name="control">Control to look at.</param>
        /// <returns>The control or null.</returns>
        public static Control FindControlAtCursor(Control control)
        {
            // Cursor.Position is in screen coordinates, so it is mapped into the client
            // coordinates of the control first.
            return FindControlAtPoint(control, control.PointToClient(Cursor.Position));
        }

        /// <summary>
        /// Panel2_s the mouse move.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs" /> instance containing the event data.</param>
        private void panel2_MouseMove(object sender, MouseEventArgs e)
        {
            /*
             * 1. Show the tooltips right away.
             * 2. As long as the mouse moves around on a button, try and show the current tolltip
             * 3. Once the mouse moves off of the button, stop showing it
             * * NOTE: When the tooltip IS being shown, setting Show() again simply resets its
             * * survival counter, so it looks like it stays around shorter!
             */
            if (this.connectionState == ConnectionState.Connected)
            {
                return;
            }

            // Tooltips are tracked on panel2 because disabled buttons receive no mouse messages
            // and show no tooltip by themselves. The parent panel gets the moves, and the hit test
            // finds the button under the cursor.
            Control controlAtCursor = BacNetControl.FindControlAtCursor(this);

            if (controlAtCursor == this.buttonResetCurrentValues)
            {
                // The flag allows Show to be called only once each time the cursor enters the
                // button. It is cleared once the cursor leaves.
                if (this.toolTipShown1 == false)
                {
                    string text = this.toolTip1.GetToolTip(controlAtCursor);
                    this.toolTip1.Show(text, controlAtCursor, e.Location);
                    this.toolTipShown1 = true;
                }
            }
            else
            {
                this.toolTip1.Hide(this.buttonResetCurrentValues);
                this.toolTipShown1 = false;
            }

            if (controlAtCursor == this.buttonResetDefaultValues)
            {
                if (this.toolTipShown2 == false)
                {
                    string text = this.toolTip2.GetToolTip(controlAtCursor);
                    this.toolTip2.Show(text, controlAtCursor, e.Location);
                    this.toolTipShown2 = true;
                }
            }
            else
            {
                this.toolTip2.Hide(this.buttonResetDefaultValues);
                this.toolTipShown2 = false;
            }
        }


        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns toolTip1, toolTip2 and parameterValueComponent0x2330Sub0, so all
            // three are disposed here.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            if (disposing && (WriteAccessProtectionManager != null))
            {
                WriteAccessProtectionManager.WriteAccessProtectionStateChanged -=
                    this.WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged;
            }

            base.Dispose(disposing);
        }

    }
}
