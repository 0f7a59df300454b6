/*
 * User control that lets the user choose heavy duty or light duty by writing 0 or 1 to parameter
 * I2D43:1 of the device. Initialize must run before OnShow. It fetches the parameter,
 * write-access-protection and connection services, caches the connection state and the parameter,
 * labels both radio buttons with the device's value names, and sets their enabled state through
 * RefreshButtons. Protection and connection events rerun RefreshButtons. Values reported by the
 * parameter value component set the radio buttons while the reaction flag is cleared. User clicks
 * go through rbtn_CheckedChanged and WriteParameterValue to the device.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.DualRating
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    using Lanrovel.Engineering;
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.Model.ConnectionManager;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.ApplicationController;
    using Lanrovel.Services.ConnectionManager;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Services.WriteAccessProtection;

    /// <summary>
    /// Represents a dialog to select the dual rating (heavy duty or light duty)
    /// of the device.
    /// </summary> 	
    [Implements(typeof( IParameterDialogControl))]
    public class DualRatingControl : ParameterDialogBase
    {
        #region fields

        /// <summary>
        /// Fetched only on the first Initialize call and reused for parsing and writing.
        /// </summary>
        private IIndexParameterManager parameterManager;
        private IConnectionManager connectionManager;
        private ConnectionState connectionState;
        private IWriteAccessProtectionManager wapManager;

        private IParameter par_0x2D43_001;
        /// <summary>
        /// Cleared while the device value is being copied into the radio buttons, so that change is
        /// not written back to the device.
        /// </summary>
        private bool reaction = true;

        #endregion

        #region <Controls>

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblSelectOptStrategy;
        private System.Windows.Forms.Panel panelStrategy;
        private System.Windows.Forms.Label lblDriveOptimizedText;
        private System.Windows.Forms.RadioButton rbtnHeavyDuty;
        private System.Windows.Forms.RadioButton rbtnLightDuty;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelResultingParameter;
        private ParameterControl parameterControl_0x2D43_1;
        private ParameterValueComponent parValComp_0x2D43_1;

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public DualRatingControl()
            : base()
        {
            this.InitializeComponent();
        }


        #region <Control events>

        /// <summary>
        /// Called after showing the control
        /// </summary>
        public override void OnShow()
        {
            // connectionManager is assigned in Initialize, so OnShow must come after it. This
            // subscription is paired with the removal in OnHide.
            this.connectionManager.ConnectionStateChanged += new EventHandler<DeviceEventArgs>(
                this.connectionManager_ConnectionStateChanged);
            base.OnShow();
        }

        /// <summary>
        /// Called after hiding the control
        /// </summary>
        public override void OnHide()
        {
            // Removing a newly created delegate works because delegates to the same method on the
            // same instance compare equal.
            this.connectionManager.ConnectionStateChanged -= new EventHandler<DeviceEventArgs>(
                this.connectionManager_ConnectionStateChanged);
            base.OnHide();
        }

        /// <summary>
        /// Gets automatically called if the WAP has been changed.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Device event arguments</param>
        private void wapManager_WriteAccessProtectionStateChanged( object sender, DeviceEventArgs e )
        {
            this.RefreshButtons();
        }

        /// <summary>
        /// Connectionstate changed
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void connectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            // The state is queried again rather than read from the event args, and it is stored
            // for RefreshButtons to use.
            this.connectionState = this.connectionManager.GetConnectionState(this.Device);
            this.RefreshButtons();
        }

        #endregion

        #region <Initializing>

        /// <summary>
        /// Initializes the dialog.
        /// </summary>
        /// <param name="device">Selected device.</param>
        /// <param name="description">Dialog description.</param>
        /// <param name="container">Dialog container.</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            // Keeps the service across repeated Initialize calls, so only the first call fetches
            // it.
            if (this.parameterManager == null)
            {
                this.parameterManager = SystemManager.GetService<IIndexParameterManager>();
            }

            // 11587 is 0x2D43, the same object as the I2D43:1 ids. The names for values 0 and 1
            // match the values rbtn_CheckedChanged writes for heavy and light duty.
            rbtnHeavyDuty.Text = Defines.GetParameterValueName(device, new IndexId(11587,1) ,0);
            rbtnLightDuty.Text = Defines.GetParameterValueName(device, new IndexId(11587, 1), 1);

            // Drops the handler from any earlier Initialize, so a second call does not leave two
            // subscriptions.
            if (this.wapManager != null)
            {
                this.wapManager.WriteAccessProtectionStateChanged -= new EventHandler<DeviceEventArgs>(
                    this.wapManager_WriteAccessProtectionStateChanged);
            }

            this.wapManager = SystemManager.GetService<IWriteAccessProtectionManager>();
            this.wapManager.WriteAccessProtectionStateChanged += new EventHandler<DeviceEventArgs>(
                this.wapManager_WriteAccessProtectionStateChanged);
            this.connectionManager = SystemManager.GetService<IConnectionManager>();
            this.connectionState = this.connectionManager.GetConnectionState(device);

            // If this is null, WriteParameterValue returns an error result instead of writing.
            this.par_0x2D43_001 = this.parameterManager.GetParameter(device, new IndexId(11587, 1));

            this.RefreshButtons();
        }

        #endregion

        #region <Helper>

        /// <summary>
        /// Enables buttons
        /// </summary>
        private void RefreshButtons()
        {
            bool cond = false;

            IApplicationController appController =
                SystemManager.GetService<IApplicationController>();

            bool currentCond = false;

            // Both buttons stay disabled when no application controller is available or the
            // UserDisabled switch is set, whatever the connection state.
            if (appController != null && !appController.IsSwitchSet(ApplicationSwitches.UserDisabled))
            {
                // Enable in online mode if the device is not write protected.
                if (ConnectionState.Online == this.connectionState &&
                    this.wapManager != null && !this.wapManager.IsWriteProtected(Device))
                {
                    cond = true;
                }

                // Always enable in autonomous mode.
                if (ConnectionState.Autonomous == this.connectionState)
                {
                    cond = true;
                }
            }

            // Any connection state other than Online or Autonomous leaves cond false, so both
            // buttons are disabled.
            currentCond = cond;
            this.rbtnHeavyDuty.Enabled = currentCond;

            currentCond = cond;
            this.rbtnLightDuty.Enabled = currentCond;
        }

        /// <summary>
        /// Event - Value of rbtn was changed
        /// </summary>
        /// <param name="sender">object sending event</param>
        /// <param name="e">Arguments</param>
        private void rbtn_CheckedChanged(object sender, EventArgs e)
        {
            // reaction is false while parValComp_0x2D43_1_ParameterResultNotified sets the
            // buttons, so updates from the device are not echoed back as writes.
            if (!this.reaction)
            {
                return;
            }

            // Reads which button is checked rather than the sender. With neither checked, value
            // stays 0, the heavy duty value.
            int value = 0;

            if (this.rbtnHeavyDuty.Checked)
            {
                value = 0;
            }
            else if ( this.rbtnLightDuty.Checked)
            {
                value = 1;
            }

            // Invariant culture keeps "0"/"1" consistent with the invariant Parse in
            // WriteParameterValue. A failed write is shown to the user.
            if (WriteParameterValue(this.par_0x2D43_001, value.ToString(CultureInfo.InvariantCulture)).HasError)
            {
                MessageBox.Show(Resource.WriteOperationErrorMessage + "\n" + this.parValComp_0x2D43_1.ParameterId, Resource.ParameterError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Notified by the parameter control, if new parameter value is available.
        /// </summary>
        /// <param name="sender">The parameter control.</param>
        /// <param name="e">The parameter value notification event</param>
        private void parValComp_0x2D43_1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Null events, results or values, and results with errors, leave the buttons
            // unchanged.
            if (e == null || e.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            this.reaction = false;

            // Example: a device value of 1 checks light duty, while 0 or any other number checks
            // heavy duty.
            if (Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue) == 1)
            {
                this.rbtnLightDuty.Checked = true;
            }
            else
            {
                this.rbtnHeavyDuty.Checked = true;
            }

            // Restored so that the next change made by the user is written again.
            this.reaction = true;
        }

        /// <summary>
        /// Writes the specified value for the specified parameter to the device.
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="valueString"></param>
        /// <returns></returns>
        private IResult<IParameterValue> WriteParameterValue(IParameter parameter, string valueString)
        {
            // Returns a result with no value and a message instead of throwing, so the caller only
            // has to check HasError.
            if (parameter == null)
            {
                return new Result<IParameterValue>(null, "Parameter not found.");
            }

            // Parses in the invariant culture. A parse failure returns its message and nothing is
            // written.
            IParseResult parseResult = this.parameterManager.Parse(parameter, valueString, CultureInfo.InvariantCulture);
            if ( !parseResult.Successful )
            {
                return new Result<IParameterValue>(null, parseResult.Message);
            }

            IParameterResult writeResult = this.parameterManager.Write(parseResult.Value);
            if (writeResult.HasError)
            {
                return new Result<IParameterValue>(null, writeResult.Error);
            }

            // On success the result carries the written value and whatever Error the write
            // reported.
            return new Result<IParameterValue>(writeResult.ParameterValue, writeResult.Error);
        }

        #endregion

        #region <Dispose>
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Detaches from the protection manager so it no longer holds a handler on this
            // disposed control. The connection handler is removed in OnHide instead.
            if (disposing && this.wapManager != null)
            {
                this.wapManager.WriteAccessProtectionStateChanged -= new EventHandler<DeviceEventArgs>(
                    this.wapManager_WriteAccessProtectionStateChanged);
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region <Component Designer generated code>

        /// <summary>
        /// Initializes the components of the control.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DualRatingControl));
            this.lblSelectOptStrategy = new System.Windows.Forms.Label();
            this.panelStrategy = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDriveOptimizedText = new System.Windows.Forms.Label();
            this.rbtnHeavyDuty = new System.Windows.Forms.RadioButton();
            this.rbtnLightDuty = new System.Windows.Forms.RadioButton();
            this.labelResultingParameter = new System.Windows.Forms.Label();
            this.parameterControl_0x2D43_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parValComp_0x2D43_1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.panelStrategy.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSelectOptStrategy
            // 
            resources.ApplyResources(this.lblSelectOptStrategy, "lblSelectOptStrategy");
            this.lblSelectOptStrategy.Name = "lblSelectOptStrategy";
            // 
            // panelStrategy
            // 
            this.panelStrategy.Controls.Add(this.label2);
            this.panelStrategy.Controls.Add(this.label3);
            this.panelStrategy.Controls.Add(this.label1);
            this.panelStrategy.Controls.Add(this.lblDriveOptimizedText);
            this.panelStrategy.Controls.Add(this.rbtnHeavyDuty);
            this.panelStrategy.Controls.Add(this.rbtnLightDuty);
            resources.ApplyResources(this.panelStrategy, "panelStrategy");
            this.panelStrategy.Name = "panelStrategy";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblDriveOptimizedText
            // 
            resources.ApplyResources(this.lblDriveOptimizedText, "lblDriveOptimizedText");
            this.lblDriveOptimizedText.Name = "lblDriveOptimizedText";
            // 
            // rbtnHeavyDuty
            // 
            resources.ApplyResources(this.rbtnHeavyDuty, "rbtnHeavyDuty");
            this.rbtnHeavyDuty.Name = "rbtnHeavyDuty";
            this.rbtnHeavyDuty.UseVisualStyleBackColor = true;
            this.rbtnHeavyDuty.CheckedChanged += new System.EventHandler(this.rbtn_CheckedChanged);
            // 
            // rbtnLightDuty
            // 
            resources.ApplyResources(this.rbtnLightDuty, "rbtnLightDuty");
            this.rbtnLightDuty.Name = "rbtnLightDuty";
            this.rbtnLightDuty.UseVisualStyleBackColor = true;
            // 
            // labelResultingParameter
            // 
            resources.ApplyResources(this.labelResultingParameter, "labelResultingParameter");
            this.labelResultingParameter.Name = "labelResultingParameter";
            // 
            // parameterControl_0x2D43_1
            // 
            this.parameterControl_0x2D43_1.AllowEdit = false;
            this.parameterControl_0x2D43_1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelControlLayout.Horizontal;
            resources.ApplyResources(this.parameterControl_0x2D43_1, "parameterControl_0x2D43_1");
            this.parameterControl_0x2D43_1.Name = "parameterControl_0x2D43_1";
            this.parameterControl_0x2D43_1.ParameterId = "I2D43:1";
            this.parameterControl_0x2D43_1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parValComp_0x2D43_1
            // 
            this.parValComp_0x2D43_1.ParameterId = "I2D43:1";
            this.parValComp_0x2D43_1.ParameterMonitor = this.parameterMonitorComponent;
            this.parValComp_0x2D43_1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parValComp_0x2D43_1_ParameterResultNotified);
            // 
            // DualRatingControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.parameterControl_0x2D43_1);
            this.Controls.Add(this.labelResultingParameter);
            this.Controls.Add(this.panelStrategy);
            this.Controls.Add(this.lblSelectOptStrategy);
            this.MinimumSize = new System.Drawing.Size(715, 350);
            this.Name = "DualRatingControl";
            this.panelStrategy.ResumeLayout(false);
            this.panelStrategy.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
