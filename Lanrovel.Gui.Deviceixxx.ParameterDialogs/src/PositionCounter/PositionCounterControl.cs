/*
 * Hosts the position-counter parameter page. InitializeComponent builds the controls, binds each
 * parameter control and value component to a device parameter id through the inherited
 * parameterMonitorComponent, and wires the handlers. Initialize then puts dialog ids into the Tag
 * of the link controls, and the click handlers pass those ids to
 * ParameterDialogContainer.NavigateTo. Value notifications for I2C49:1 choose which of the two
 * panels is visible. Those for I2C49:3 split the value into 16-bit words for two read-only text
 * boxes, coloured by connection state.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.PositionCounter
{
    /// <summary>
    /// ParameterDialogControl for PositionCounter
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class PositionCounterControl : Lanrovel.Gui.ParameterDialogs.ParameterDialogBase
    {
        #region Member Attribute

        /// <summary>
        /// Owns the two ParameterValueComponent instances, which are constructed with this
        /// container, so Dispose releases them through it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2C49_001;
        private System.Windows.Forms.LinkLabel linkLabel_EncoderSetup;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2C49_002;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2631_054;
        private System.Windows.Forms.LinkLabel linkLabel_FieldbusSetup;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2C49_003;
        /// <summary>
        /// Shown only while I2C49:1 reports "1"; holds the encoder setup link.
        /// </summary>
        private System.Windows.Forms.Panel panel_2C49_001_1;
        /// <summary>
        /// Shown only while I2C49:1 reports "5"; holds the I2C00:0 control and label2.
        /// </summary>
        private System.Windows.Forms.Panel panel_2C49_001_5;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2C00_000;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Has no visual part; its notifications for I2C49:1 drive the panel visibility switch.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parValueComp_2C49_001;
        private System.Windows.Forms.Label labelHighWord;
        private System.Windows.Forms.Label labelLowWord;
        private System.Windows.Forms.TextBox textBoxHighWord;
        private System.Windows.Forms.TextBox textBoxLowWord;
        /// <summary>
        /// Its notifications for I2C49:3 feed SetHighLowWord, which fills the high and low word
        /// boxes.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_2C49_003;

        #endregion // Member Attribute

        #region Constructor and Initialization

        /// <summary>
        /// Initializes a new instance of the PositionCounterControl class.
        /// </summary>
        public PositionCounterControl()
        {
            // Creates every control and wires the handlers; Initialize relies on the fields it
            // sets.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="device">The device of this dialog</param>
        /// <param name="description">description of this dialog</param>
        /// <param name="container">management of dialog through this container</param>
        public override void Initialize(Lanrovel.Model.Device.IDevice device,
            Lanrovel.Gui.ParameterDialogs.IParameterDialogDescription description,
            Lanrovel.Gui.ParameterDialogs.IParameterDialogContainer container)
        {
            // Forward to base
            base.Initialize(device, description, container);

            // The Tag holds the target dialog id that linkLabel_LinkClicked passes to NavigateTo;
            // the same id is looked up for the visible text.
            linkLabel_EncoderSetup.Tag = "PdIdEncoderSetup";
            linkLabel_EncoderSetup.Text = Defines.GetDisplayName("PdIdEncoderSetup");

            linkLabel_FieldbusSetup.Tag = "PdIdFieldbusSetup";
            linkLabel_FieldbusSetup.Text = Defines.GetDisplayName("PdIdFieldbusSetup");

            // Read by parameterControl_LinkClicked; the designer sets LinkEnabled on this control,
            // so clicking it navigates to this id.
            parameterControl_2C00_000.Tag = "PdIdMotorControl";
        }

        #endregion // Constructor and Initialization

        #region Parameter Event Handling

        /// <summary>
        /// Handles the ParameterResultNotified event of the PozPositionCounter parameterValueComponent.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The ParameterResultEventArgs instance containing the event data.</param>
        private void parValueComp_2C49_001_ParameterResultNotified(object sender, Lanrovel.Model.Parameter.ParameterResultEventArgs e)
        {
            // The || chain short-circuits, so each member is only read after the one before it is
            // known to be non-null; on any failure the panels keep their current visibility.
            if ((e == null) ||
                (e.ParameterResult == null) ||
                (e.ParameterResult.HasError) ||
                (e.ParameterResult.ParameterValue == null) ||
                (e.ParameterResult.ParameterValue.DeviceValue == null)
               )
            {
                return;
            }

            // Compared as the string form of the device value, so a value of 1 gives "1" and shows
            // only the encoder panel, 5 shows only the other panel, and anything else hides both.
            string strVal = e.ParameterResult.ParameterValue.DeviceValue.ToString();
            switch (strVal)
            {
                case "1": // Encoder
                    panel_2C49_001_1.Visible = true;
                    panel_2C49_001_5.Visible = false;
                    break;
                case "5": // Posiset
                    panel_2C49_001_1.Visible = false;
                    panel_2C49_001_5.Visible = true;
                    break;
                default:
                    panel_2C49_001_1.Visible = false;
                    panel_2C49_001_5.Visible = false;
                    break;
            }
        }

        #endregion  // Parameter Event Handling

        #region GUI Event Handling

        /// <summary>
        /// Handle Event LinkClicked
        /// </summary>
        /// <param name="sender">link control that was clicked</param>
        /// <param name="e">event arguments</param>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only LinkLabel senders are handled; any other sender is ignored.
            LinkLabel linkControl = sender as LinkLabel;
            if (linkControl == null)
            {
                return;
            }

            // An empty or missing Tag means there is no target, so no navigation is requested.
            string target = linkControl.Tag as string;
            if (string.IsNullOrEmpty(target))
            {
                return;
            }

            base.ParameterDialogContainer.NavigateTo(target);
        }

        /// <summary>
        /// Handle event from ParameterControler
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void parameterControl_LinkClicked(object sender, System.EventArgs e)
        {
            // try to convert sender object
            Lanrovel.Gui.ParameterToolbox.ParameterControl parControl = sender as Lanrovel.Gui.ParameterToolbox.ParameterControl;
            // Ignores senders that are not ParameterControl instances.
            if (parControl == null) // if failed
            {
                return;
            }

            // read id from controls tag property
            string sourceId = parControl.Tag as string;
            // Only controls given an id in Initialize navigate; others have no Tag string.
            if (string.IsNullOrEmpty(sourceId)) // if failed
            {
                return;
            }

            // navigate to dialog
            base.ParameterDialogContainer.NavigateTo(sourceId);
        }

        /// <summary>
        /// Handles the ParameterResultNotified event of the parameterValueComponent_2C49_003 parameterValueComponent.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The ParameterResultEventArgs instance containing the event data.</param>
        private void parameterValueComponent_2C49_003_ParameterResultNotified(object sender, Lanrovel.Model.Parameter.ParameterResultEventArgs e)
        {
            // Colours and text are both handled in SetHighLowWord, also on failed results.
            SetHighLowWord(e);
        }


        /// <summary>
        /// Sets the high and low word.
        /// </summary>
        /// <param name="e">The Parameter result event args.</param>
        private void SetHighLowWord(Lanrovel.Model.Parameter.ParameterResultEventArgs e)
        {
            // Offline takes priority: both boxes get the offline colour whatever the result holds.
            // Unknown (no connection manager) falls through to the result check.
            Lanrovel.Model.ConnectionManager.ConnectionState connState = GetConnectionState();
            if (connState == Lanrovel.Model.ConnectionManager.ConnectionState.Offline)
            {
                this.textBoxHighWord.BackColor = Lanrovel.Gui.Common.Colors.OfflineReadOnlyValue;
                this.textBoxLowWord.BackColor = Lanrovel.Gui.Common.Colors.OfflineReadOnlyValue;
            }
            else
            {
                // Same validity test as the one below, used here only to pick read-error or
                // device-value colouring.
                if ((e == null) || (e.ParameterResult == null) || (e.ParameterResult.HasError) || (e.ParameterResult.ParameterValue == null) || (e.ParameterResult.ParameterValue.DeviceValue == null))
                {
                    this.textBoxHighWord.BackColor = Lanrovel.Gui.Common.Colors.ReadError;
                    this.textBoxLowWord.BackColor = Lanrovel.Gui.Common.Colors.ReadError;
                }
                else
                {
                    this.textBoxHighWord.BackColor = Lanrovel.Gui.Common.Colors.DeviceReadOnlyValue;
                    this.textBoxLowWord.BackColor = Lanrovel.Gui.Common.Colors.DeviceReadOnlyValue;
                }
            }
            // On an invalid result the boxes keep the text from the last valid value; only their
            // colour changes.
            if ((e == null) || (e.ParameterResult == null) || (e.ParameterResult.HasError) || (e.ParameterResult.ParameterValue == null) || (e.ParameterResult.ParameterValue.DeviceValue == null))
            {
                return;
            }

            // Example: 74565 (0x00012345) gives low word 9029 (0x2345) and high word 1.
            int val = System.Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue);

            this.textBoxLowWord.Text = this.LowWord(val).ToString(CultureInfo.InvariantCulture);
            this.textBoxHighWord.Text = this.HighWord(val).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the connection state.
        /// </summary>
        /// <returns>The connection state.</returns>
        private Lanrovel.Model.ConnectionManager.ConnectionState GetConnectionState()
        {
            // The connection manager is fetched on every call, not cached.
            Lanrovel.Services.ConnectionManager.IConnectionManager connectionManager = Lanrovel.Engineering.SystemManager.GetService<Lanrovel.Services.ConnectionManager.IConnectionManager>();
            if (connectionManager != null)
            {
                return (connectionManager.GetConnectionState(this.Device));
            }

            // Returned when no connection manager service is available.
            return (Lanrovel.Model.ConnectionManager.ConnectionState.Unknown);
        }

        /// <summary>
        /// Calculate Low Word.
        /// </summary>
        /// <param name="number">number</param>
        /// <returns>number, where bit 16 - 31 are supressed</returns>
        public uint LowWord(int number)
        {
            // Masking with 65535 keeps bits 0 to 15, so the result is always 0 to 65535. For
            // example, -2 gives 65534.
            return ((uint)(number & UInt16.MaxValue));
        }

        /// <summary>
        /// Calculates the High Word.
        /// </summary>
        /// <param name="number">number</param>
        /// <returns>number, where bit 0 - 15 are suppressed</returns>
        public uint HighWord(int number)
        {
            // The cast to uint comes before the shift, so it is a logical shift and the sign bit
            // is not copied. For example, -2 (0xFFFFFFFE) gives 65535 rather than -1.
            return ((uint)number >> 16);
        }

        #endregion // GUI Event Handling

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false</param>
        protected override void Dispose(bool disposing)
        {
            // components is null only if InitializeComponent never ran; when disposing is false,
            // only the base class runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion // Dispose

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PositionCounterControl));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.parameterControl_2C49_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabel_EncoderSetup = new System.Windows.Forms.LinkLabel();
            this.parameterControl_2C49_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2631_054 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabel_FieldbusSetup = new System.Windows.Forms.LinkLabel();
            this.parameterControl_2C49_003 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panel_2C49_001_1 = new System.Windows.Forms.Panel();
            this.panel_2C49_001_5 = new System.Windows.Forms.Panel();
            this.parameterControl_2C00_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label2 = new System.Windows.Forms.Label();
            this.parValueComp_2C49_001 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.labelHighWord = new System.Windows.Forms.Label();
            this.labelLowWord = new System.Windows.Forms.Label();
            this.textBoxHighWord = new System.Windows.Forms.TextBox();
            this.textBoxLowWord = new System.Windows.Forms.TextBox();
            this.parameterValueComponent_2C49_003 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel_2C49_001_1.SuspendLayout();
            this.panel_2C49_001_5.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.integrator_signal_flow_600x250;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // parameterControl_2C49_001
            // 
            this.parameterControl_2C49_001.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2C49_001, "parameterControl_2C49_001");
            this.parameterControl_2C49_001.Name = "parameterControl_2C49_001";
            this.parameterControl_2C49_001.ParameterId = "I2C49:1";
            this.parameterControl_2C49_001.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabel_EncoderSetup
            // 
            resources.ApplyResources(this.linkLabel_EncoderSetup, "linkLabel_EncoderSetup");
            this.linkLabel_EncoderSetup.Name = "linkLabel_EncoderSetup";
            this.linkLabel_EncoderSetup.TabStop = true;
            this.linkLabel_EncoderSetup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // parameterControl_2C49_002
            // 
            this.parameterControl_2C49_002.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2C49_002, "parameterControl_2C49_002");
            this.parameterControl_2C49_002.Name = "parameterControl_2C49_002";
            this.parameterControl_2C49_002.ParameterId = "I2C49:2";
            this.parameterControl_2C49_002.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2631_054
            // 
            this.parameterControl_2631_054.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2631_054, "parameterControl_2631_054");
            this.parameterControl_2631_054.Name = "parameterControl_2631_054";
            this.parameterControl_2631_054.ParameterId = "I2631:54";
            this.parameterControl_2631_054.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabel_FieldbusSetup
            // 
            resources.ApplyResources(this.linkLabel_FieldbusSetup, "linkLabel_FieldbusSetup");
            this.linkLabel_FieldbusSetup.Name = "linkLabel_FieldbusSetup";
            this.linkLabel_FieldbusSetup.TabStop = true;
            this.linkLabel_FieldbusSetup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // parameterControl_2C49_003
            // 
            resources.ApplyResources(this.parameterControl_2C49_003, "parameterControl_2C49_003");
            this.parameterControl_2C49_003.Name = "parameterControl_2C49_003";
            this.parameterControl_2C49_003.ParameterId = "I2C49:3";
            this.parameterControl_2C49_003.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panel_2C49_001_1
            // 
            this.panel_2C49_001_1.Controls.Add(this.linkLabel_EncoderSetup);
            resources.ApplyResources(this.panel_2C49_001_1, "panel_2C49_001_1");
            this.panel_2C49_001_1.Name = "panel_2C49_001_1";
            // 
            // panel_2C49_001_5
            // 
            this.panel_2C49_001_5.Controls.Add(this.parameterControl_2C00_000);
            this.panel_2C49_001_5.Controls.Add(this.label2);
            resources.ApplyResources(this.panel_2C49_001_5, "panel_2C49_001_5");
            this.panel_2C49_001_5.Name = "panel_2C49_001_5";
            // 
            // parameterControl_2C00_000
            // 
            this.parameterControl_2C00_000.LanrovelLayout = 1;
            this.parameterControl_2C00_000.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2C00_000, "parameterControl_2C00_000");
            this.parameterControl_2C00_000.Name = "parameterControl_2C00_000";
            this.parameterControl_2C00_000.ParameterId = "I2C00:0";
            this.parameterControl_2C00_000.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2C00_000.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // parValueComp_2C49_001
            // 
            this.parValueComp_2C49_001.ParameterId = "I2C49:1";
            this.parValueComp_2C49_001.ParameterMonitor = this.parameterMonitorComponent;
            this.parValueComp_2C49_001.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parValueComp_2C49_001_ParameterResultNotified);
            // 
            // labelHighWord
            // 
            resources.ApplyResources(this.labelHighWord, "labelHighWord");
            this.labelHighWord.Name = "labelHighWord";
            // 
            // labelLowWord
            // 
            resources.ApplyResources(this.labelLowWord, "labelLowWord");
            this.labelLowWord.Name = "labelLowWord";
            // 
            // textBoxHighWord
            // 
            resources.ApplyResources(this.textBoxHighWord, "textBoxHighWord");
            this.textBoxHighWord.Name = "textBoxHighWord";
            this.textBoxHighWord.ReadOnly = true;
            // 
            // textBoxLowWord
            // 
            resources.ApplyResources(this.textBoxLowWord, "textBoxLowWord");
            this.textBoxLowWord.Name = "textBoxLowWord";
            this.textBoxLowWord.ReadOnly = true;
            // 
            // parameterValueComponent_2C49_003
            // 
            this.parameterValueComponent_2C49_003.ParameterId = "I2C49:3";
            this.parameterValueComponent_2C49_003.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_2C49_003.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_2C49_003_ParameterResultNotified);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_2C49_001_1);
            this.Controls.Add(this.textBoxLowWord);
            this.Controls.Add(this.textBoxHighWord);
            this.Controls.Add(this.labelLowWord);
            this.Controls.Add(this.labelHighWord);
            this.Controls.Add(this.panel_2C49_001_5);
            this.Controls.Add(this.parameterControl_2C49_003);
            this.Controls.Add(this.linkLabel_FieldbusSetup);
            this.Controls.Add(this.parameterControl_2631_054);
            this.Controls.Add(this.parameterControl_2C49_002);
            this.Controls.Add(this.parameterControl_2C49_001);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.MinimumSize = new System.Drawing.Size(950, 350);
            this.Name = "PositionCounterControl";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel_2C49_001_1.ResumeLayout(false);
            this.panel_2C49_001_1.PerformLayout();
            this.panel_2C49_001_5.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion // Component Designer generated code
    }
}
