/*
 * A WinForms panel that lays out monitored drive parameters over a background picture and derives
 * two read-only values from pairs of them. Four result handlers store the latest value, error flag
 * and online flag for I6048:1/2 and I6049:1/2. Each handler then divides the pair through
 * CalculateAccelerationValue into textBox1 or textBox2 and recolours that box from the stored
 * flags. A fifth handler reads bit 3 of I6041:0 to swap the switch image. InitializeComponent must
 * run first, because it creates the controls and attaches every handler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.Optimizing
{
    using System.Collections;
    using System.Drawing;
    using System.Globalization;

    /// <summary>
    /// Every parameter control and value component is bound to parameterMonitorComponent, which
    /// this class uses but does not declare.
    /// </summary>
    public class RampFunctionVelocity1Control : OptimizingBaseControl
    {
        /// <summary>
        /// Latest numeric value of each parameter. Each starts at 0.0, so until both values of a
        /// pair have arrived the division uses a default: a zero divisor gives 0, and a zero
        /// dividend also gives 0.
        /// </summary>
        private double    index6048S1;
        private double    index6048S2;
        private double    index6049S1;
        private double    index6049S2;
        /// <summary>
        /// Each pair's text box reads both flags of that pair, so an error on either parameter
        /// blanks the box and colours it as a read error until that parameter reports again without
        /// error.
        /// </summary>
        private bool      index6048S1HasError;
        private bool      index6048S2HasError;
        private bool      index6049S1HasError;
        private bool      index6049S2HasError;
        /// <summary>
        /// True only when the last good result came from ParameterValueDataSource.DeviceArray.
        /// These flags change only on the success path, so after an error they keep their earlier
        /// value.
        /// </summary>
        private bool      index6048S1IsOnline;
        private bool      index6048S2IsOnline;
        private bool      index6049S1IsOnline;
        private bool      index6049S2IsOnline;
        private IContainer components;
        private PictureBox pictureBoxBackground;
        private ParameterControl parameterControl0x6048Sub2;
        private Label labelVelocityAcceleration;
        private ParameterControl parameterControl0x6048Sub1;
        private ParameterControl parameterControl0x6049Sub2;
        private Label label1;
        private ParameterControl parameterControl0x6049Sub1;
        private ParameterControl parameterControl0x6085Sub0;
        private ParameterControl parameterControl0x605ASub0;
        private ParameterControl parameterControl0x6042Sub0;
        private ParameterControl parameterControl0x6043Sub0;
        private PictureBox pictureBoxSwitch;
        private ParameterControl parameterControl0x2DD3Sub1;
        private LedControl ledControl0x6041Sub0Bit3;
        private ParameterValueComponent parameterValueComponent0x6041Sub0;
        private ParameterValueComponent parameterValueComponent0x6048Sub1;
        private ParameterValueComponent parameterValueComponent0x6048Sub2;
        private ParameterValueComponent parameterValueComponent0x6049Sub1;
        private ParameterValueComponent parameterValueComponent0x6049Sub2;
        private Label label6;
        private TextBox textBox1;
        private Label label3;
        private Label label7;
        private TextBox textBox2;
        private Label label5;

        public RampFunctionVelocity1Control()
        {
            // Creates the child controls and subscribes the result handlers; nothing else is
            // needed before results can arrive.
            this.InitializeComponent();
        }

        #region properties
        /// <summary>
        /// Identifier of this dialog page.
        /// </summary>
        internal override string DialogId => @"PdIdRampFunctionVelocity1";
        #endregion

        /// <summary>
        /// Silently ignores results that are missing, in error or unverified, so the switch image
        /// keeps its last state (initially La).
        /// </summary>
        private void parameterValueComponent0x6041Sub0_ParameterResultNotified(
            object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null ||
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

            // BitConverter gives the bytes in platform order, low byte first on little-endian
            // hosts, and BitArray numbers bits from the lowest bit of byte 0, so Get(3) is value
            // bit 3. For example, 0x0008 selects Lb and 0x0007 selects La. Convert.ToUInt32 throws
            // on negative or non-numeric values.
            BitArray controlWord =
                new BitArray(BitConverter.GetBytes(Convert.ToUInt32(e.ParameterResult.ParameterValue.Value)));
            if (controlWord.Get(3))
            {
                this.pictureBoxSwitch.Image = Resource.Signal_flow_switch_Lb_70x55;
            }
            else
            {
                this.pictureBoxSwitch.Image = Resource.Signal_flow_switch_La_70x55;
            }
        }

        private void parameterValueComponent0x6048Sub1_ParameterResultNotified(
            object sender, ParameterResultEventArgs e)
        {
            // A null result counts as no error. The flag is stored before the check so that the
            // partner handler sees it too.
            this.index6048S1HasError = e.ParameterResult != null && e.ParameterResult.HasError;
            if(null == e.ParameterResult ||
               null == e.ParameterResult.ParameterValue ||
               null == e.ParameterResult.ParameterValue.Value ||
               this.index6048S1HasError ||
               this.index6048S2HasError)
            {
                this.textBox1.Text = string.Empty;
            }
            else
            {
                // Only values actually read from the device count as online; any other data source
                // is treated as offline.
                this.index6048S1IsOnline = e.ParameterResult.DataSource ==
                                           ParameterValueDataSource.DeviceArray;
                this.index6048S1 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value,
                                                    CultureInfo.InvariantCulture);
                // For example, S1 = 3000 and S2 = 2 gives 3000 / 60 / 2 = 25, shown as "25". With
                // "0.###", 12.3456 shows as "12.346" and no trailing zeros are printed.
                this.textBox1.Text = CalculateAccelerationValue(this.index6048S1, this.index6048S2)
                    .ToString(@"0.###", CultureInfo.InvariantCulture);
            }

            // This runs on both paths, so the colour follows the text even when the box was just
            // blanked.
            this.SetTextBox1Color();
        }

        /// <summary>
        /// Mirror of the 6048:1 handler for the divisor. Updating either member recomputes the
        /// shared text box from both stored values.
        /// </summary>
        private void parameterValueComponent0x6048Sub2_ParameterResultNotified(
            object sender, ParameterResultEventArgs e)
        {
            this.index6048S2HasError = e.ParameterResult != null && e.ParameterResult.HasError;
            if(null == e.ParameterResult ||
               null == e.ParameterResult.ParameterValue ||
               null == e.ParameterResult.ParameterValue.Value ||
               this.index6048S1HasError ||
               this.index6048S2HasError)
            {
                this.textBox1.Text = string.Empty;
            }
            else
            {
                this.index6048S2IsOnline = e.ParameterResult.DataSource ==
                                           ParameterValueDataSource.DeviceArray;
                this.index6048S2 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value, 
                                                    CultureInfo.InvariantCulture);
                this.textBox1.Text = CalculateAccelerationValue(this.index6048S1, this.index6048S2)
                    .ToString(@"0.###", CultureInfo.InvariantCulture);
            }

            this.SetTextBox1Color();
        }

        /// <summary>
        /// Same logic as the 6048 pair, but it writes to textBox2 and uses the 6049 fields.
        /// </summary>
        private void parameterValueComponent0x6049Sub1_ParameterResultNotified(
            object sender, ParameterResultEventArgs e)
        {
            this.index6049S1HasError = e.ParameterResult != null && e.ParameterResult.HasError;
            if(null == e.ParameterResult ||
               null == e.ParameterResult.ParameterValue ||
               null == e.ParameterResult.ParameterValue.Value ||
               this.index6049S1HasError ||
               this.index6049S2HasError)
            {
                this.textBox2.Text = string.Empty;
            }
            else
            {
                this.index6049S1IsOnline = e.ParameterResult.DataSource ==
                                           ParameterValueDataSource.DeviceArray;
                this.index6049S1 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value, 
                                                    CultureInfo.InvariantCulture);
                this.textBox2.Text = CalculateAccelerationValue(this.index6049S1, this.index6049S2)
                    .ToString(@"0.###", CultureInfo.InvariantCulture);
            }

            this.SetTextBox2Color();
        }

        /// <summary>
        /// Divisor of the 6049 pair. A zero value here shows 0 rather than infinity.
        /// </summary>
        private void parameterValueComponent0x6049Sub2_ParameterResultNotified(
            object sender, ParameterResultEventArgs e)
        {
            this.index6049S2HasError = e.ParameterResult != null && e.ParameterResult.HasError;
            if(null == e.ParameterResult  ||
               null == e.ParameterResult.ParameterValue ||
               null == e.ParameterResult.ParameterValue.Value ||
               this.index6049S1HasError ||
               this.index6049S2HasError)
            {
                this.textBox2.Text = string.Empty;
            }
            else
            {
                this.index6049S2IsOnline = e.ParameterResult.DataSource ==
                                           ParameterValueDataSource.DeviceArray;
                this.index6049S2 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value, 
                                                    CultureInfo.InvariantCulture);
                this.textBox2.Text = CalculateAccelerationValue(this.index6049S1, this.index6049S2)
                    .ToString(@"0.###", CultureInfo.InvariantCulture);
            }

            this.SetTextBox2Color();
        }

        /// <summary>
        /// Computes value1 per 60, divided by value2. For example, (120, 4) returns 0.5. An exact
        /// zero divisor (also -0.0) returns 0.0, so the text box never shows Infinity or NaN.
        /// </summary>
        private static double CalculateAccelerationValue(double value1, double value2)
        {
            if(value2.Equals(0.0))
            {
                return 0.0;
            }

            return (value1 / 60.0) / value2;
        }

        /// <summary>
        /// The checks run in priority order: read error, then both values from the device,
        /// otherwise offline. A single offline value makes the whole result offline.
        /// </summary>
        private void SetTextBox1Color()
        {
            if(this.index6048S1HasError ||
               this.index6048S2HasError)
            {
                this.textBox1.BackColor = Colors.ReadError;
                return;
            }

            if (this.index6048S1IsOnline && 
                this.index6048S2IsOnline)
            {
                this.textBox1.BackColor = Colors.DeviceReadOnlyValue;
                return;
            }

            this.textBox1.BackColor = Colors.OfflineReadOnlyValue;
        }

        /// <summary>
        /// Same priority order as SetTextBox1Color, applied to the 6049 pair and textBox2.
        /// </summary>
        private void SetTextBox2Color()
        {
            if(this.index6049S1HasError ||
               this.index6049S2HasError)
            {
                this.textBox2.BackColor = Colors.ReadError;
                return;
            }

            if (this.index6049S1IsOnline && 
                this.index6049S2IsOnline)
            {
                this.textBox2.BackColor = Colors.DeviceReadOnlyValue;
                return;
            }

            this.textBox2.BackColor = Colors.OfflineReadOnlyValue;
        }

        protected override void Dispose(bool disposing)
        {
            // The ParameterValueComponents were created with this.components as their container,
            // so disposing it releases them along with any other components it holds.
            if(disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the controls are built. The SetChildIndex(…, 0) calls each
        /// bring one control to the front, so the background, set first, ends up behind everything
        /// else, and label6, set last, ends up on top. The text boxes start as khaki only until the
        /// first handler recolours them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(typeof(RampFunctionVelocity1Control));
            this.pictureBoxBackground = new System.Windows.Forms.PictureBox();
            this.parameterControl0x6048Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelVelocityAcceleration = new System.Windows.Forms.Label();
            this.parameterControl0x6048Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x6049Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label1 = new System.Windows.Forms.Label();
            this.parameterControl0x6049Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x6085Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x605ASub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x6042Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x6043Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBoxSwitch = new System.Windows.Forms.PictureBox();
            this.parameterControl0x2DD3Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ledControl0x6041Sub0Bit3 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterValueComponent0x6041Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x6048Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x6048Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x6049Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x6049Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSwitch)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxBackground
            // 
            this.pictureBoxBackground.Image = Resource.Ramp_function_velocity_1_875x475;
            resources.ApplyResources(this.pictureBoxBackground, "pictureBoxBackground");
            this.pictureBoxBackground.Name = "pictureBoxBackground";
            this.pictureBoxBackground.TabStop = false;
            // 
            // parameterControl0x6048Sub2
            // 
            this.parameterControl0x6048Sub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ControlLayout.ParameterValueSelectionList;
            resources.ApplyResources(this.parameterControl0x6048Sub2, "parameterControl0x6048Sub2");
            this.parameterControl0x6048Sub2.Name = "parameterControl0x6048Sub2";
            this.parameterControl0x6048Sub2.ParameterId = "I6048:2";
            this.parameterControl0x6048Sub2.ParameterMonitor = parameterMonitorComponent;
            // 
            // labelVelocityAcceleration
            // 
            resources.ApplyResources(this.labelVelocityAcceleration, "labelVelocityAcceleration");
            this.labelVelocityAcceleration.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelVelocityAcceleration.Name = "labelVelocityAcceleration";
            // 
            // parameterControl0x6048Sub1
            // 
            this.parameterControl0x6048Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ControlLayout.ParameterValueSelectionList;
            resources.ApplyResources(this.parameterControl0x6048Sub1, "parameterControl0x6048Sub1");
            this.parameterControl0x6048Sub1.Name = "parameterControl0x6048Sub1";
            this.parameterControl0x6048Sub1.ParameterId = "I6048:1";
            this.parameterControl0x6048Sub1.ParameterMonitor = parameterMonitorComponent;
            // 
            // parameterControl0x6049Sub2
            // 
            this.parameterControl0x6049Sub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ControlLayout.ParameterValueSelectionList;
            resources.ApplyResources(this.parameterControl0x6049Sub2, "parameterControl0x6049Sub2");
            this.parameterControl0x6049Sub2.Name = "parameterControl0x6049Sub2";
            this.parameterControl0x6049Sub2.ParameterId = "I6049:2";
            this.parameterControl0x6049Sub2.ParameterMonitor = parameterMonitorComponent;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Name = "label1";
            // 
            // parameterControl0x6049Sub1
            // 
            this.parameterControl0x6049Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ControlLayout.ParameterValueSelectionList;
            resources.ApplyResources(this.parameterControl0x6049Sub1, "parameterControl0x6049Sub1");
            this.parameterControl0x6049Sub1.Name = "parameterControl0x6049Sub1";
            this.parameterControl0x6049Sub1.ParameterId = "I6049:1";
            this.parameterControl0x6049Sub1.ParameterMonitor = parameterMonitorComponent;
            // 
            // parameterControl0x6085Sub0
            // 
            resources.ApplyResources(this.parameterControl0x6085Sub0, "parameterControl0x6085Sub0");
            this.parameterControl0x6085Sub0.Name = "parameterControl0x6085Sub0";
            this.parameterControl0x6085Sub0.ParameterId = "I6085:0";
            this.parameterControl0x6085Sub0.ParameterMonitor = parameterMonitorComponent;
            // 
            // parameterControl0x605ASub0
            // 
            this.parameterControl0x605ASub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ControlLayout.ParameterValue;
            resources.ApplyResources(this.parameterControl0x605ASub0, "parameterControl0x605ASub0");
            this.parameterControl0x605ASub0.Name = "parameterControl0x605ASub0";
            this.parameterControl0x605ASub0.ParameterId = "I605A:0";
            this.parameterControl0x605ASub0.ParameterMonitor = parameterMonitorComponent;
            // 
            // parameterControl0x6042Sub0
            // 
            this.parameterControl0x6042Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ControlLayout.ParameterValueSelectionListUnit;
            resources.ApplyResources(this.parameterControl0x6042Sub0, "parameterControl0x6042Sub0");
            this.parameterControl0x6042Sub0.Name = "parameterControl0x6042Sub0";
            this.parameterControl0x6042Sub0.ParameterId = "I6042:0";
            this.parameterControl0x6042Sub0.ParameterMonitor = parameterMonitorComponent;
            // 
            // parameterControl0x6043Sub0
            // 
            this.parameterControl0x6043Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ControlLayout.ParameterValueSelectionListUnit;
            resources.ApplyResources(this.parameterControl0x6043Sub0, "parameterControl0x6043Sub0");
            this.parameterControl0x6043Sub0.Name = "parameterControl0x6043Sub0";
            this.parameterControl0x6043Sub0.ParameterId = "I6043:0";
            this.parameterControl0x6043Sub0.ParameterMonitor = parameterMonitorComponent;
            // 
            // pictureBoxSwitch
            // 
            this.pictureBoxSwitch.Image = Resource.Signal_flow_switch_La_70x55;
            resources.ApplyResources(this.pictureBoxSwitch, "pictureBoxSwitch");
            this.pictureBoxSwitch.Name = "pictureBoxSwitch";
            this.pictureBoxSwitch.TabStop = false;
            // 
            // parameterControl0x2DD3Sub1
            // 
            this.parameterControl0x2DD3Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ControlLayout.ParameterValueSelectionListUnit;
            resources.ApplyResources(this.parameterControl0x2DD3Sub1, "parameterControl0x2DD3Sub1");
            this.parameterControl0x2DD3Sub1.Name = "parameterControl0x2DD3Sub1";
            this.parameterControl0x2DD3Sub1.ParameterId = "I2DD3:1";
            this.parameterControl0x2DD3Sub1.ParameterMonitor = parameterMonitorComponent;
            // 
            // ledControl0x6041Sub0Bit3
            // 
            this.ledControl0x6041Sub0Bit3.BitExpression = null;
            this.ledControl0x6041Sub0Bit3.BitIndex = 3;
            this.ledControl0x6041Sub0Bit3.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Orange;
            resources.ApplyResources(this.ledControl0x6041Sub0Bit3, "ledControl0x6041Sub0Bit3");
            this.ledControl0x6041Sub0Bit3.Name = "ledControl0x6041Sub0Bit3";
            this.ledControl0x6041Sub0Bit3.ParameterId = "I6041:0";
            this.ledControl0x6041Sub0Bit3.ParameterMonitor = parameterMonitorComponent;
            this.ledControl0x6041Sub0Bit3.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Center;
            // 
            // parameterValueComponent0x6041Sub0
            // 
            this.parameterValueComponent0x6041Sub0.ParameterId = "I6041:0";
            this.parameterValueComponent0x6041Sub0.ParameterMonitor = parameterMonitorComponent;
            this.parameterValueComponent0x6041Sub0.ParameterResultNotified += 
                    new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x6041Sub0_ParameterResultNotified);
            // 
            // parameterValueComponent0x6048Sub1
            // 
            this.parameterValueComponent0x6048Sub1.ParameterId = "I6048:1";
            this.parameterValueComponent0x6048Sub1.ParameterMonitor = parameterMonitorComponent;
            this.parameterValueComponent0x6048Sub1.ParameterResultNotified += 
                    new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x6048Sub1_ParameterResultNotified);
            // 
            // parameterValueComponent0x6048Sub2
            // 
            this.parameterValueComponent0x6048Sub2.ParameterId = "I6048:2";
            this.parameterValueComponent0x6048Sub2.ParameterMonitor = parameterMonitorComponent;
            this.parameterValueComponent0x6048Sub2.ParameterResultNotified += 
                    new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x6048Sub2_ParameterResultNotified);
            // 
            // parameterValueComponent0x6049Sub1
            // 
            this.parameterValueComponent0x6049Sub1.ParameterId = "I6049:1";
            this.parameterValueComponent0x6049Sub1.ParameterMonitor = parameterMonitorComponent;
            this.parameterValueComponent0x6049Sub1.ParameterResultNotified += 
                    new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x6049Sub1_ParameterResultNotified);
            // 
            // parameterValueComponent0x6049Sub2
            // 
            this.parameterValueComponent0x6049Sub2.ParameterId = "I6049:2";
            this.parameterValueComponent0x6049Sub2.ParameterMonitor = parameterMonitorComponent;
            this.parameterValueComponent0x6049Sub2.ParameterResultNotified += 
                    new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x6049Sub2_ParameterResultNotified);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.Khaki;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.Color.Khaki;
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // RampFunctionVelocity1Control
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.ledControl0x6041Sub0Bit3);
            this.Controls.Add(this.parameterControl0x2DD3Sub1);
            this.Controls.Add(this.pictureBoxSwitch);
            this.Controls.Add(this.parameterControl0x6043Sub0);
            this.Controls.Add(this.parameterControl0x6042Sub0);
            this.Controls.Add(this.parameterControl0x6085Sub0);
            this.Controls.Add(this.parameterControl0x605ASub0);
            this.Controls.Add(this.parameterControl0x6049Sub2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.parameterControl0x6049Sub1);
            this.Controls.Add(this.parameterControl0x6048Sub2);
            this.Controls.Add(this.labelVelocityAcceleration);
            this.Controls.Add(this.parameterControl0x6048Sub1);
            this.Controls.Add(this.pictureBoxBackground);
            this.MinimumSize = new System.Drawing.Size(875, 505);
            this.Name = "RampFunctionVelocity1Control";
            this.Controls.SetChildIndex(this.pictureBoxBackground, 0);
            this.Controls.SetChildIndex(this.parameterControl0x6048Sub1, 0);
            this.Controls.SetChildIndex(this.labelVelocityAcceleration, 0);
            this.Controls.SetChildIndex(this.parameterControl0x6048Sub2, 0);
            this.Controls.SetChildIndex(this.parameterControl0x6049Sub1, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.parameterControl0x6049Sub2, 0);
            this.Controls.SetChildIndex(this.parameterControl0x605ASub0, 0);
            this.Controls.SetChildIndex(this.parameterControl0x6085Sub0, 0);
            this.Controls.SetChildIndex(this.parameterControl0x6042Sub0, 0);
            this.Controls.SetChildIndex(this.parameterControl0x6043Sub0, 0);
            this.Controls.SetChildIndex(this.pictureBoxSwitch, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2DD3Sub1, 0);
            this.Controls.SetChildIndex(this.ledControl0x6041Sub0Bit3, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.textBox2, 0);
            this.Controls.SetChildIndex(this.label7, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.textBox1, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackground)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSwitch)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
