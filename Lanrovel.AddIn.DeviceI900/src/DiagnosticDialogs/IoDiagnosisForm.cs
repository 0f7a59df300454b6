/*
 * Drives a live input/output diagnosis window for one device. After construction, Initialize must
 * run before the form is shown: it stores the device, binds the shared parameterMonitorComponent
 * and the visualization controls to it, starts monitoring, and fills the DI1 to DI4 and AI1 labels
 * and connection lists through a ConnectionHelper. The ParameterValueComponents wired in
 * InitializeComponent all use that monitor and report results to the handlers here, which swap
 * negation images or switch which read-only parameter control is visible. Load and FormClosed pair
 * OnShow with OnHide on the visualizations, and FormClosed stops the monitor that Initialize
 * started.
 */
#region using

using Lanrovel.Engineering.Device;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using System;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.ParameterDialogs.Devicei900.Basic.IoTerminals;
using Lanrovel.ParameterDialogs.Devicei900.Common;
using Lanrovel.Model.Device;
using System.Collections.Generic;
using Lanrovel.ParameterDialogs.Devicei900;
using Defines = Lanrovel.ParameterDialogs.Devicei900.Defines;
using Lanrovel.Services.Parameter;
using Lanrovel.Model.Parameter;
using Unity;

#endregion

namespace Lanrovel.AddIn.DeviceI900.DiagnosticDialogs
{
    public partial class IoDiagnosisForm : Form
    {
        /// <summary>
        /// Helper for connections
        /// </summary>
        private ConnectionHelper connectionHelper;

        /// <summary>
        /// Connections for Analog and digital inputs
        /// </summary>
        private IList<string> connectionListDI1, connectionListDI2, connectionListDI3, connectionListDI4, connectionListAin1;

        /// <summary>
        /// Static backing field, so the manager fetched once is shared by every instance of this
        /// form. The ?? in the getter stores only a non-null result, so if SystemManager.GetService
        /// returns null the lookup runs again on the next access.
        /// </summary>
        private static IIndexParameterManager indexParameterManager;
        /// <summary>
        /// gets the <see cref="IIndexParameterManager"/>
        /// </summary>
        [Dependency]
        private static IIndexParameterManager IndexParameterManager => indexParameterManager ??
                                                                       (indexParameterManager =
                                                                           SystemManager.GetService<
                                                                               IIndexParameterManager>());

        /// <summary>
        /// Stays null until Initialize sets it; read later by the extension-module setup and by the
        /// 0x2634 sub 2 handler, which passes it to ExistsParameter.
        /// </summary>
        private IDevice Device { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public IoDiagnosisForm()
        {
            // Only builds the controls; no device is bound yet, so the caller has to follow with
            // Initialize before showing the form.
            InitializeComponent();
        }

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="device"></param>
        public void Initialize(IDevice device)
        {
            // Stored before the monitor is started below, so that result handlers which read
            // Device, such as the one for 0x2634 sub 2, find it already set.
            Device = device;

            // The header label shows the display name of the technology-application parameter that
            // Defines picks for this device.
            parameterDialogLabelApplication.Text = Defines.GetDisplayName(Defines.PdIdTechnologyApplication(device));

            // Every LedControl, ParameterControl and ParameterValueComponent on the form points at
            // this one monitor, so binding it here binds them all to the same device.
            parameterMonitorComponent.Initialize(device);
            // Paired with the Stop call in the FormClosed handler; nothing else in this class
            // stops the monitor.
            parameterMonitorComponent.Start();

            // The first visualization is always bound here, matching Load, which calls OnShow on
            // it without any condition.
            devicei900VisualizationControl1.Initialize(device);

            // One helper per Initialize call answers all five GetConnection queries below for this
            // device.
            connectionHelper = new ConnectionHelper(device);
            // initialize DI1 button and connection list
            ConnectionResult resultDi1 = connectionHelper.GetConnection(DigitalIn.Di1);

            // The label text comes from the connection result whether or not the button ends up
            // visible.
            parameterDialogLabelDI1.Text = resultDi1.Text;
            // ShowDialog decides whether there is a list to offer: when true the list is kept for
            // buttonDI1_Click and the button is shown; when false connectionListDI1 stays null and
            // the button is hidden, so its click handler is not reached through the button.
            if (resultDi1.ShowDialog)
            {
                // The Connections list is taken from another GetConnection call for the same input
                // and kept in the field that buttonDI1_Click hands to ConnectionListForm.
                connectionListDI1 = connectionHelper.GetConnection(DigitalIn.Di1).Connections;
                buttonDI1.Visible = true;
            }
            else
            {
                buttonDI1.Visible = false;
            }

            // initialize DI2 button and connection list
            ConnectionResult resultDi2 = connectionHelper.GetConnection(DigitalIn.Di2);

            // Same pattern as DI1: label text always set, list stored and button shown only when
            // ShowDialog is true.
            parameterDialogLabelDI2.Text = resultDi2.Text;
            if (resultDi2.ShowDialog)
            {
                connectionListDI2 = connectionHelper.GetConnection(DigitalIn.Di2).Connections;
                buttonDI2.Visible = true;
            }
            else
            {
                buttonDI2.Visible = false;
            }

            // initialize DI3 button and connection list
            ConnectionResult resultDi3 = connectionHelper.GetConnection(DigitalIn.Di3);

            // Same pattern as DI1, feeding connectionListDI3 and buttonDI3.
            parameterDialogLabelDI3.Text = resultDi3.Text;
            if (resultDi3.ShowDialog)
            {
                connectionListDI3 = connectionHelper.GetConnection(DigitalIn.Di3).Connections;
                buttonDI3.Visible = true;
            }
            else
            {
                buttonDI3.Visible = false;
            }

            // initialize DI4 button and connection list
            ConnectionResult resultDi4 = connectionHelper.GetConnection(DigitalIn.Di4);

            // Same pattern as DI1, feeding connectionListDI4 and buttonDI4.
            parameterDialogLabelDI4.Text = resultDi4.Text;
            if (resultDi4.ShowDialog)
            {
                connectionListDI4 = connectionHelper.GetConnection(DigitalIn.Di4).Connections;
                buttonDI4.Visible = true;
            }
            else
            {
                buttonDI4.Visible = false;
            }

            // initialize AI1 button and connection list
            ConnectionResult resultAin1 = connectionHelper.GetConnection(AnalogIn.Ain1);

            // The analog input goes through the AnalogIn overload of GetConnection, but the label,
            // list and button handling match the digital inputs.
            parameterDialogLabelAI1.Text = resultAin1.Text;
            if (resultAin1.ShowDialog)
            {
                connectionListAin1 = connectionHelper.GetConnection(AnalogIn.Ain1).Connections;
                buttonAin1.Visible = true;
            }
            else
            {
                buttonAin1.Visible = false;
            }

            // The extension module counts as present when index parameter 0x5812 sub 1 can be
            // fetched for this device. Load and FormClosed read the panel's Visible state to decide
            // whether the second visualization gets OnShow and OnHide. It is Initialized on the
            // parameter itself, as Visible reads false here while the form is not yet shown.
            var indexParameter = IndexParameterManager.GetIndexParameter(device, 0x5812, 1);
            // A null result hides the whole panel, including the DI5 to DI9 and DO2 to DO6 images
            // and LEDs placed inside it.
            expandablePanel_IO_Ext.Visible = indexParameter != null;
            if (indexParameter != null)
            {
                devicei900VisualizationControl2.Initialize(Device);
            }
        }

        /// <summary>
        /// Attached to the Load event in InitializeComponent. OnShow is called only on
        /// visualizations that Initialize bound to the device: always the first, and the second
        /// only when the extension panel is visible.
        /// </summary>
        private void IoDiagnosisForm_Load(object sender, EventArgs e)
        {
            devicei900VisualizationControl1.OnShow();

            // The same Visible test is repeated in the FormClosed handler, which keeps OnShow and
            // OnHide paired for the second visualization.
            if (expandablePanel_IO_Ext.Visible)
            {
                devicei900VisualizationControl2.OnShow();
            }
        }

        /// <summary>
        /// Attached to this form's FormClosed event in InitializeComponent. The shared monitor is
        /// stopped first, then the visualizations are hidden in the same order Load showed them.
        /// </summary>
        private void NetworkDiagnosisForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            parameterMonitorComponent.Stop();
            devicei900VisualizationControl1.OnHide();
            // Mirrors the Load test, so OnHide reaches the second visualization only under the
            // same condition as OnShow.
            if (expandablePanel_IO_Ext.Visible)
            {
                devicei900VisualizationControl2.OnHide();
            }
        }

        #region ParameterValueComponent

        /// <summary>
        /// Chooses the conversion picture for the analog input from parameter 0x2636 sub 1. Until a
        /// result passes the checks below, the picture box keeps the image set in
        /// InitializeComponent.
        /// </summary>
        private void parameterValueComponent0x2636Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Any null link from the event args down to Value ends the handler, leaving the
            // current image as it is.
            if (e?.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            // A result with HasError set is dropped even when it carries a value.
            if (e.ParameterResult.HasError)
            {
                return;
            }

            // Unverified values are dropped too, so only confirmed values change the picture.
            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            // Worked cases: a value of 4 or 5 selects the A image; any other number, for example 0
            // or 3, selects the V image.
            int value = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
            if (value == 4 || value == 5)
            {
                // These images come from the Resource class of Gui.Deviceixxx.ParameterDialogs,
                // not from the Images class that InitializeComponent used for this picture box.
                pictureBoxConvertVtoX.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.Convert_A_to_pro_75x50;
            }
            else
            {
                pictureBoxConvertVtoX.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.Convert_V_to_pro_75x50;
            }
        }

        #endregion // ParameterValueComponent

        #region Buttons

        /// <summary>
        /// Button DI1 clicked
        /// </summary>
        private void buttonDI1_Click(object sender, EventArgs e)
        {
            // connectionListDI1 was filled in Initialize only when this button was made visible.
            // ShowDialog with this form as owner is modal, so the handler returns only after the
            // list form closes.
            var connectionListForm = new ConnectionListForm(connectionListDI1);
            connectionListForm.ShowDialog(this);
        }

        /// <summary>
        /// BtoonDI2 clicked
        /// </summary>
        private void buttonDI2_Click(object sender, EventArgs e)
        {
            // Uses connectionListDI2, filled in Initialize only when buttonDI2 was shown.
            var connectionListForm = new ConnectionListForm(connectionListDI2);
            connectionListForm.ShowDialog(this);
        }

        /// <summary>
        /// Button DI3 clicked
        /// </summary>
        private void buttonDI3_Click(object sender, EventArgs e)
        {
            // Uses connectionListDI3, filled in Initialize only when buttonDI3 was shown.
            var connectionListForm = new ConnectionListForm(connectionListDI3);
            connectionListForm.ShowDialog(this);
        }

        /// <summary>
        /// Button DI4 clicked
        /// </summary>
        private void buttonDI4_Click(object sender, EventArgs e)
        {
            // Uses connectionListDI4, filled in Initialize only when buttonDI4 was shown.
            var connectionListForm = new ConnectionListForm(connectionListDI4);
            connectionListForm.ShowDialog(this);
        }

        /// <summary>
        /// Button AI1 clicked
        /// </summary>
        private void buttonAin1_Click(object sender, EventArgs e)
        {
            // Uses connectionListAin1, filled in Initialize only when buttonAin1 was shown.
            var connectionListForm = new ConnectionListForm(connectionListAin1);
            connectionListForm.ShowDialog(this);
        }

        #endregion // buttons

        /// <summary>
        /// Shows the inversion state of DI1 from parameter 0x2632 sub 1: value 1 gives the NOT
        /// image, anything else, for example 0 or 2, the plain image. The three early returns leave
        /// the image unchanged on missing, erroneous or unverified results.
        /// </summary>
        private void parameterValueComponent0x2632Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e?.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            // Convert.ToUInt32 throws OverflowException for a negative value, so this comparison
            // expects a non-negative parameter value; the other negation handlers convert the same
            // way.
            if (Convert.ToUInt32(e.ParameterResult.ParameterValue.Value) == 1)
            {
                pictureBoxInvertDi1.Image = Images.NOT_42x13;
            }
            else
            {
                pictureBoxInvertDi1.Image = Images.NO_Negation_42x13;
            }
        }
        /// <summary>
        /// DI2 follows the DI1 rules, driven by 0x2632 sub 2.
        /// </summary>
        private void parameterValueComponent0x2632Sub2_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e?.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            if (Convert.ToUInt32(e.ParameterResult.ParameterValue.Value) == 1)
            {
                pictureBoxInvertDi2.Image = Images.NOT_42x13;
            }
            else
            {
                pictureBoxInvertDi2.Image = Images.NO_Negation_42x13;
            }
        }
        /// <summary>
        /// DI3 follows the DI1 rules, driven by 0x2632 sub 3.
        /// </summary>
        private void parameterValueComponent0x2632Sub3_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e?.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            if (Convert.ToUInt32(e.ParameterResult.ParameterValue.Value) == 1)
            {
                pictureBoxInvertDi3.Image = Images.NOT_42x13;
            }
            else
            {
                pictureBoxInvertDi3.Image = Images.NO_Negation_42x13;
            }
        }
        /// <summary>
        /// DI4 follows the DI1 rules, driven by 0x2632 sub 4.
        /// </summary>
        private void parameterValueComponent0x2632Sub4_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e?.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            if (Convert.ToUInt32(e.ParameterResult.ParameterValue.Value) == 1)
            {
                pictureBoxInvertDi4.Image = Images.NOT_42x13;
            }
            else
            {
                pictureBoxInvertDi4.Image = Images.NO_Negation_42x13;
            }
        }
        /// <summary>
        /// Digital output 1 is driven by 0x2635 sub 2, not sub 1; it uses the same guards, the same
        /// value-1 rule and the same 42x13 images as the DI1 to DI4 handlers on panel3.
        /// </summary>
        private void parameterValueComponent0x2635Sub2_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e?.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            if (Convert.ToUInt32(e.ParameterResult.ParameterValue.Value) == 1)
            {
                pictureBoxInvertDo1.Image = Images.NOT_42x13;
            }
            else
            {
                pictureBoxInvertDo1.Image = Images.NO_Negation_42x13;
            }
        }
        /// <summary>
        /// Switches between two read-only parameter controls based on parameter 0x2634 sub 2. The
        /// error and verification checks are folded into one test here, with the same effect as the
        /// separate returns in the other handlers.
        /// </summary>
        private void parameterValueComponent0x2634Sub2_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e?.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            // 0x73, that is 115, shows the control bound to I2634:2 and hides the one bound to
            // I5020:30; any other value, for example 0x72, hides the I2634:2 control instead.
            if (Convert.ToUInt32(e.ParameterResult.ParameterValue.Value) == 0x73)
            {
                parameterControl0x2634Sub2.Visible = true;
                parameterControl0x5020Sub30.Visible = false;
            }
            else
            {
                // The I5020:30 control is made visible only when that index exists on the device;
                // otherwise it keeps whatever Visible value it already had, which after an earlier
                // 0x73 result is false.
                if (Engineering.Device.ControllerPlatform.Gui.Defines.ExistsParameter(Device, new IndexId(0x5020, 30)))
                {
                    parameterControl0x5020Sub30.Visible = true;
                }
                parameterControl0x2634Sub2.Visible = false;
            }
        }
        /// <summary>
        /// Subs 5 to 9 of 0x2632 drive the DI5 to DI9 pictures inside the extension panel with the
        /// smaller 25x20 images: value 1 selects IO_Negation, anything else IO_No_Negation.
        /// </summary>
        private void parameterValueComponent0x2632Sub5_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e?.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            if (Convert.ToUInt32(e.ParameterResult.ParameterValue.Value) == 1)
            {
                pictureBoxInvertDi5.Image = Images.IO_Negation_25x20;
            }
            else
            {
                pictureBoxInvertDi5.Image = Images.IO_No_Negation_25x20;
            }
        }
        /// <summary>
        /// DI6 follows the DI5 rules, driven by 0x2632 sub 6.
        /// </summary>
        private void parameterValueComponent0x2632Sub6_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e?.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            if (Convert.ToUInt32(e.ParameterResult.ParameterValue.Value) == 1)
            {
                pictureBoxInvertDi6.Image = Images.IO_Negation_25x20;
            }
            else
            {
                pictureBoxInvertDi6.Image = Images.IO_No_Negation_25x20;
            }
        }
        /// <summary>
        /// DI7 follows the DI5 rules, driven by 0x2632 sub 7.
        /// </summary>
        private void parameterValueComponent0x2632Sub7_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e?.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            if (Convert.ToUInt32(e.ParameterResult.ParameterValue.Value) == 1)
            {
                pictureBoxInvertDi7.Image = Images.IO_Negation_25x20;
            }
            else
            {
                pictureBoxInvertDi7.Image = Images.IO_No_Negation_25x20;
            }
        }
        /// <summary>
        /// DI8 follows the DI5 rules, driven by 0x2632 sub 8.
        /// </summary>
        private void parameterValueComponent0x2632Sub8_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e?.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            if (Convert.ToUInt32(e.ParameterResult.ParameterValue.Value) == 1)
            {
                pictureBoxInvertDi8.Image = Images.IO_Negation_25x20;
            }
            else
            {
                pictureBoxInvertDi8.Image = Images.IO_No_Negation_25x20;
            }
        }
        /// <summary>
        /// DI9 follows the DI5 rules, driven by 0x2632 sub 9.
        /// </summary>
        private void parameterValueComponent0x2632Sub9_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e?.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            if (Convert.ToUInt32(e.ParameterResult.ParameterValue.Value) == 1)
            {
                pictureBoxInvertDi9.Image = Images.IO_Negation_25x20;
            }
            else
            {
                pictureBoxInvertDi9.Image = Images.IO_No_Negation_25x20;
            }
        }
        /// <summary>
        /// Subs 3 to 7 of 0x2635 drive the DO2 to DO6 pictures in the extension panel, continuing
        /// after sub 2, which DO1 uses; value 1 selects IO_Negation, anything else IO_No_Negation.
        /// </summary>
        private void parameterValueComponent0x2635Sub3_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e?.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            if (Convert.ToUInt32(e.ParameterResult.ParameterValue.Value) == 1)
            {
                pictureBoxInvertDo2.Image = Images.IO_Negation_25x20;
            }
            else
            {
                pictureBoxInvertDo2.Image = Images.IO_No_Negation_25x20;
            }
        }
        /// <summary>
        /// DO3 follows the DO2 rules, driven by 0x2635 sub 4.
        /// </summary>
        private void parameterValueComponent0x2635Sub4_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e?.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            if (Convert.ToUInt32(e.ParameterResult.ParameterValue.Value) == 1)
            {
                pictureBoxInvertDo3.Image = Images.IO_Negation_25x20;
            }
            else
            {
                pictureBoxInvertDo3.Image = Images.IO_No_Negation_25x20;
            }
        }
        /// <summary>
        /// DO4 follows the DO2 rules, driven by 0x2635 sub 5.
        /// </summary>
        private void parameterValueComponent0x2635Sub5_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e?.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            if (Convert.ToUInt32(e.ParameterResult.ParameterValue.Value) == 1)
            {
                pictureBoxInvertDo4.Image = Images.IO_Negation_25x20;
            }
            else
            {
                pictureBoxInvertDo4.Image = Images.IO_No_Negation_25x20;
            }
        }
        /// <summary>
        /// DO5 follows the DO2 rules, driven by 0x2635 sub 6.
        /// </summary>
        private void parameterValueComponent0x2635Sub6_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e?.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            if (Convert.ToUInt32(e.ParameterResult.ParameterValue.Value) == 1)
            {
                pictureBoxInvertDo5.Image = Images.IO_Negation_25x20;
            }
            else
            {
                pictureBoxInvertDo5.Image = Images.IO_No_Negation_25x20;
            }
        }
        /// <summary>
        /// DO6 follows the DO2 rules, driven by 0x2635 sub 7.
        /// </summary>
        private void parameterValueComponent0x2635Sub7_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e?.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            if (Convert.ToUInt32(e.ParameterResult.ParameterValue.Value) == 1)
            {
                pictureBoxInvertDo6.Image = Images.IO_Negation_25x20;
            }
            else
            {
                pictureBoxInvertDo6.Image = Images.IO_No_Negation_25x20;
            }
        }
    }
}
