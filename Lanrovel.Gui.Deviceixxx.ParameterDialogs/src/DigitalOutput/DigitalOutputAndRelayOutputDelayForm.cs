/*
 * Pop-up dialog that shows two device parameters, subindices 3 and 4 of one object, beside a delay
 * signal-flow picture and the reference numbers 1 and 2. The constructor first builds the designer
 * layout, where both parameter controls start with a null ParameterId. It then picks the object
 * index from the output interface passed in. Only after that does it give both controls the base
 * class's parameter monitor.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.DigitalOutput
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Toolbox;
    using Lanrovel.Gui.GraphicsToolbox;
    using Lanrovel.Model.Device;

    /// <summary>
    /// This class provides functionality for the Pop-up dialog window for Digital Output and relay output delay.
    /// </summary>
    [Implements(typeof(IDevicePopupForm))]
    public class DigitalOutputAndRelayOutputDelayForm : ParameterDialogPopupBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalOutputAndRelayOutputDelayForm"/> class.
        /// </summary>
        /// <param name="digitalOutputInterface">Digital Output Interface to determine which combination of parameter should be polled.</param>
        public DigitalOutputAndRelayOutputDelayForm(DigitalOutputInterface digitalOutputInterface)
        {
            this.InitializeComponent();

            // DigitalOutput1 maps to index 4016, DigitalOutput2 to 4017 and Relay to 4018. Any
            // other enum value matches no case, so both ids keep the null that InitializeComponent
            // set.
            switch (digitalOutputInterface)
            {
                case DigitalOutputInterface.DigitalOutput1:
                    this.parameterControl_401x_003.ParameterId = "I4016:3";
                    this.parameterControl_401x_004.ParameterId = "I4016:4";
                    break;

                case DigitalOutputInterface.DigitalOutput2:
                    this.parameterControl_401x_003.ParameterId = "I4017:3";
                    this.parameterControl_401x_004.ParameterId = "I4017:4";
                    break;

                case DigitalOutputInterface.Relay:
                    this.parameterControl_401x_003.ParameterId = "I4018:3";
                    this.parameterControl_401x_004.ParameterId = "I4018:4";
                    break;
            }

            // This runs after the switch, so when the monitor is attached each control already
            // carries the id chosen above.
            this.parameterControl_401x_003.ParameterMonitor = this.ParameterMonitorComponent;
            this.parameterControl_401x_004.ParameterMonitor = this.ParameterMonitorComponent;
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call. The finalizer path, where
            // disposing is false, goes straight to the base class.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DigitalOutputAndRelayOutputDelayForm));
            this.buttonClose = new System.Windows.Forms.Button();
            this.parameterControl_401x_004 = new ParameterControl();
            this.pictureBoxSignalFlow = new System.Windows.Forms.PictureBox();
            this.parameterControl_401x_003 = new ParameterControl();
            this.pictureBoxDelayIcon = new System.Windows.Forms.PictureBox();
            this.referenceNumberControl1 = new ReferenceNumberControl();
            this.referenceNumberControl2 = new ReferenceNumberControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSignalFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDelayIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // parameterControl_401x_004
            // 
            resources.ApplyResources(this.parameterControl_401x_004, "parameterControl_401x_004");
            this.parameterControl_401x_004.Name = "parameterControl_401x_004";
            this.parameterControl_401x_004.ParameterId = null;
            // 
            // pictureBoxSignalFlow
            // 
            this.pictureBoxSignalFlow.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.Delay_850x425;
            resources.ApplyResources(this.pictureBoxSignalFlow, "pictureBoxSignalFlow");
            this.pictureBoxSignalFlow.Name = "pictureBoxSignalFlow";
            this.pictureBoxSignalFlow.TabStop = false;
            // 
            // parameterControl_401x_003
            // 
            resources.ApplyResources(this.parameterControl_401x_003, "parameterControl_401x_003");
            this.parameterControl_401x_003.Name = "parameterControl_401x_003";
            this.parameterControl_401x_003.ParameterId = null;
            // 
            // pictureBoxDelayIcon
            // 
            this.pictureBoxDelayIcon.BackColor = System.Drawing.Color.White;
            this.pictureBoxDelayIcon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxDelayIcon.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.Delay_button_42x13;
            resources.ApplyResources(this.pictureBoxDelayIcon, "pictureBoxDelayIcon");
            this.pictureBoxDelayIcon.Name = "pictureBoxDelayIcon";
            this.pictureBoxDelayIcon.TabStop = false;
            // 
            // referenceNumberControl1
            // 
            resources.ApplyResources(this.referenceNumberControl1, "referenceNumberControl1");
            this.referenceNumberControl1.Name = "referenceNumberControl1";
            this.referenceNumberControl1.ReferenceNumber = 1;
            // 
            // referenceNumberControl2
            // 
            resources.ApplyResources(this.referenceNumberControl2, "referenceNumberControl2");
            this.referenceNumberControl2.Name = "referenceNumberControl2";
            this.referenceNumberControl2.ReferenceNumber = 2;
            // 
            // DigitalOutputAndRelayOutputDelayForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonClose;
            this.Controls.Add(this.referenceNumberControl2);
            this.Controls.Add(this.referenceNumberControl1);
            this.Controls.Add(this.pictureBoxDelayIcon);
            this.Controls.Add(this.parameterControl_401x_003);
            this.Controls.Add(this.parameterControl_401x_004);
            this.Controls.Add(this.pictureBoxSignalFlow);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DigitalOutputAndRelayOutputDelayForm";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSignalFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDelayIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Private Fields

        private System.ComponentModel.IContainer components = null;
        private Button buttonClose;
        /// <summary>
        /// Shows subindex 4 of the object chosen in the constructor, which is why its name says
        /// 401x rather than one fixed index.
        /// </summary>
        private ParameterControl parameterControl_401x_004;
        private PictureBox pictureBoxSignalFlow;
        private ParameterControl parameterControl_401x_003;
        private PictureBox pictureBoxDelayIcon;
        private ReferenceNumberControl referenceNumberControl1;
        private ReferenceNumberControl referenceNumberControl2;
        #endregion
    }
}
