using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Services.ConnectionManager;
using ParameterResultEventArgs = Lanrovel.Model.Parameter.ParameterResultEventArgs;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.SlipCompensation
{
    public class SlipCompensationControl : ParameterDialogBase
    {
        #region Construction
        public SlipCompensationControl()
        {
            InitializeComponent();
        }
        #endregion Construction

        #region operational operations

        /// <summary>
        /// Initialize the contents of the ParameterDialogBase
        /// </summary>
        /// <param name="device">Device,to which the ParameterDialog belongs</param>
        /// <param name="description">ParameterDialogDescription containing additional information about this ParameterDialog</param>
        /// <param name="container">ParameterDialogContainer to be used for nested parameter dialog handling</param>
        public override void Initialize( IDevice device, IParameterDialogDescription description, IParameterDialogContainer container )
        {
            base.Initialize ( device, description, container);
            connectionManager = SystemManager.GetService<IConnectionManager> ();
            if ( connectionManager.GetConnectionState ( this.Device ) == ConnectionState.Connected )
            {
                lblRatedSlipValue.BackColor = Colors.DeviceReadOnlyValue;  
                lblIncreaseInFrequencyValue.BackColor = Colors.DeviceReadOnlyValue;  
            }
            else
            {
                lblRatedSlipValue.BackColor = Colors.OfflineReadOnlyValue;  
                lblIncreaseInFrequencyValue.BackColor = Colors.OfflineReadOnlyValue;
            }
        }

        /// <summary>
        /// Called after ParameterDialog is set to visible
        /// </summary>
        public override void OnShow()
        {
            base.OnShow ();
            connectionManager.ConnectionStateChanged += new EventHandler<DeviceEventArgs> ( connectionManager_ConnectionStateChanged );
        }

        /// <summary>
        /// Called after ParameterDialog is set to hidden
        /// </summary>
        public override void OnHide()
        {
            connectionManager.ConnectionStateChanged -= new EventHandler<DeviceEventArgs> ( connectionManager_ConnectionStateChanged );
            base.OnHide ();
        }

        /// <summary>
        /// Called when the ConnectionState is modified
        /// </summary>
        private void connectionManager_ConnectionStateChanged ( Object sender, DeviceEventArgs e )
        {
            if ( connectionManager.GetConnectionState ( this.Device ) == ConnectionState.Connected )
            {
                lblRatedSlipValue.BackColor = Colors.DeviceReadOnlyValue;  
                lblIncreaseInFrequencyValue.BackColor = Colors.DeviceReadOnlyValue;  
            }
            else
            {
                lblRatedSlipValue.BackColor = Colors.OfflineReadOnlyValue;  
                lblIncreaseInFrequencyValue.BackColor = Colors.OfflineReadOnlyValue;
            }
            
        }

        /// <summary>
        /// Event Handler for the ParameterResultNotified event of the
        /// parameterValueComponent_2C01_4
        /// </summary>
        private void parameterValueComponent_2C01_4_ParameterResultNotified ( object sender, ParameterResultEventArgs e )
        {
            if (e == null) return;
            if (e.ParameterResult == null) return;
            if (e.ParameterResult.HasError) return;
            if (!e.ParameterResult.ParameterValue.IsValid) return;
            try
            {
                //Rated Speed
                ratedSpeed = Convert.ToDouble (e.ParameterResult.ParameterValue.Value);
                UpdateRatedSlipAndIncreaseInFrequencyValue ();
            }
            catch
            {
                lblRatedSlipValue.Text = Resource.Error;
            }
        }

        /// <summary>
        /// Event Handler for the ParameterResultNotified event of the
        /// parameterValueComponent_2C01_5
        /// </summary>
        private void parameterValueComponent_2C01_5_ParameterResultNotified ( object sender, ParameterResultEventArgs e )
        {
            if ( e == null ) return;
            if ( e.ParameterResult == null ) return;
            if ( e.ParameterResult.HasError ) return;
            if ( !e.ParameterResult.ParameterValue.IsValid ) return;
            try
            {
                //Rated Frequency
                ratedFrequency = Convert.ToDouble (e.ParameterResult.ParameterValue.Value);
                UpdateRatedSlipAndIncreaseInFrequencyValue ();
            }
            catch
            {
                lblRatedSlipValue.Text = Resource.Error;
            }

        }

        /// <summary>
        /// Event Handler for the ParameterResultNotified event of the
        /// parameterValueComponent_2C01_1
        /// </summary>
        private void parameterValueComponent_2C01_1_ParameterResultNotified ( object sender, ParameterResultEventArgs e )
        {
            if ( e == null ) return;
            if ( e.ParameterResult == null ) return;
            if ( e.ParameterResult.HasError ) return;
            if ( !e.ParameterResult.ParameterValue.IsValid ) return;
            try
            {
                //Number of poles
                numberOfPoles = Convert.ToInt32 (e.ParameterResult.ParameterValue.Value);
                UpdateRatedSlipAndIncreaseInFrequencyValue ();
            }
            catch
            {
                lblRatedSlipValue.Text = Resource.Error;
            }
        }

        /// <summary>
        /// Displays the "Rated slip" and "Increase in frequency" in calculated value
        /// </summary>
        private void UpdateRatedSlipAndIncreaseInFrequencyValue ()
        {
            //Rated Slip = 1 - (Rated Speed * No of poles) / (60 * Rated frequency)
            double ratedSlip = Convert.ToDouble (((1 - ((ratedSpeed * numberOfPoles) / (ratedFrequency * 60))) * 100));
            lblRatedSlipValue.Text = ratedSlip.ToString ("F1", CultureSettings.RegionalSettings);

            double increaseInfrequency = Convert.ToDouble (ratedSlip * ratedFrequency) / 100;
            lblIncreaseInFrequencyValue.Text = increaseInfrequency.ToString ("F1", CultureSettings.RegionalSettings);
        }

        private void parameterControl_2C01_4_LinkClicked ( object sender, EventArgs e )
        {
            this.ParameterDialogContainer.NavigateTo ( "PdIdMotorControl" );
        }

        private void parameterControl_2C01_5_LinkClicked ( object sender, EventArgs e )
        {
            this.ParameterDialogContainer.NavigateTo ( "PdIdMotorControl" );
        }

        #endregion

        #region fields
        private Lanrovel.Services.ConnectionManager.IConnectionManager connectionManager;
        /// <summary>
        /// Value of the Rated speed 
        /// </summary>
        private double ratedSpeed;

        /// <summary>
        /// Value of the Rated frequency 
        /// </summary>
        private double ratedFrequency;

        /// <summary>
        /// Value of the Number of Poles 
        /// </summary>
        private int numberOfPoles;

        #endregion fields

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// This method is required for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlipCompensationControl));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.parameterControl_2C01_4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2C01_5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.lblRatedSlipValue = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.parameterControl4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.lblIncreaseInFrequencyValue = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.parameterDialogLabel1 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabel2 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabel3 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabel4 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabel5 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.parameterControl5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponent_2C01_4 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_2C01_5 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_2C01_1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // parameterControl_2C01_4
            // 
            this.parameterControl_2C01_4.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2C01_4, "parameterControl_2C01_4");
            this.parameterControl_2C01_4.Name = "parameterControl_2C01_4";
            this.parameterControl_2C01_4.ParameterId = "I2C01:4";
            this.parameterControl_2C01_4.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2C01_4.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_2C01_4_LinkClicked);
            // 
            // parameterControl_2C01_5
            // 
            this.parameterControl_2C01_5.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2C01_5, "parameterControl_2C01_5");
            this.parameterControl_2C01_5.Name = "parameterControl_2C01_5";
            this.parameterControl_2C01_5.ParameterId = "I2C01:5";
            this.parameterControl_2C01_5.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2C01_5.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_2C01_5_LinkClicked);
            // 
            // parameterControl3
            // 
            resources.ApplyResources(this.parameterControl3, "parameterControl3");
            this.parameterControl3.Name = "parameterControl3";
            this.parameterControl3.ParameterId = "I2C01:1";
            this.parameterControl3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // lblRatedSlipValue
            // 
            this.lblRatedSlipValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblRatedSlipValue, "lblRatedSlipValue");
            this.lblRatedSlipValue.Name = "lblRatedSlipValue";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // parameterControl4
            // 
            resources.ApplyResources(this.parameterControl4, "parameterControl4");
            this.parameterControl4.Name = "parameterControl4";
            this.parameterControl4.ParameterId = "I2B09:1";
            this.parameterControl4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // lblIncreaseInFrequencyValue
            // 
            this.lblIncreaseInFrequencyValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblIncreaseInFrequencyValue, "lblIncreaseInFrequencyValue");
            this.lblIncreaseInFrequencyValue.Name = "lblIncreaseInFrequencyValue";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.SlipCompensation_300x225));
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // parameterDialogLabel1
            // 
            resources.ApplyResources(this.parameterDialogLabel1, "parameterDialogLabel1");
            this.parameterDialogLabel1.Name = "parameterDialogLabel1";
            // 
            // parameterDialogLabel2
            // 
            resources.ApplyResources(this.parameterDialogLabel2, "parameterDialogLabel2");
            this.parameterDialogLabel2.Name = "parameterDialogLabel2";
            // 
            // parameterDialogLabel3
            // 
            resources.ApplyResources(this.parameterDialogLabel3, "parameterDialogLabel3");
            this.parameterDialogLabel3.Name = "parameterDialogLabel3";
            // 
            // parameterDialogLabel4
            // 
            resources.ApplyResources(this.parameterDialogLabel4, "parameterDialogLabel4");
            this.parameterDialogLabel4.Name = "parameterDialogLabel4";
            // 
            // parameterDialogLabel5
            // 
            resources.ApplyResources(this.parameterDialogLabel5, "parameterDialogLabel5");
            this.parameterDialogLabel5.Name = "parameterDialogLabel5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // parameterControl5
            // 
            resources.ApplyResources(this.parameterControl5, "parameterControl5");
            this.parameterControl5.Name = "parameterControl5";
            this.parameterControl5.ParameterId = "I2B09:2";
            this.parameterControl5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterValueComponent_2C01_4
            // 
            this.parameterValueComponent_2C01_4.ParameterId = "I2C01:4";
            this.parameterValueComponent_2C01_4.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_2C01_4.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_2C01_4_ParameterResultNotified);
            // 
            // parameterValueComponent_2C01_5
            // 
            this.parameterValueComponent_2C01_5.ParameterId = "I2C01:5";
            this.parameterValueComponent_2C01_5.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_2C01_5.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_2C01_5_ParameterResultNotified);
            // 
            // parameterValueComponent_2C01_1
            // 
            this.parameterValueComponent_2C01_1.ParameterId = "I2C01:1";
            this.parameterValueComponent_2C01_1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_2C01_1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_2C01_1_ParameterResultNotified);
            // 
            // SlipCompensationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.parameterDialogLabel5);
            this.Controls.Add(this.parameterDialogLabel4);
            this.Controls.Add(this.parameterDialogLabel3);
            this.Controls.Add(this.parameterDialogLabel2);
            this.Controls.Add(this.parameterDialogLabel1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.parameterControl5);
            this.Controls.Add(this.parameterControl4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lblIncreaseInFrequencyValue);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblRatedSlipValue);
            this.Controls.Add(this.parameterControl3);
            this.Controls.Add(this.parameterControl_2C01_5);
            this.Controls.Add(this.parameterControl_2C01_4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.MinimumSize = new System.Drawing.Size(801, 686);
            this.Name = "SlipCompensationControl";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private Label label1;
        private Label label2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2C01_4;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2C01_5;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl3;
        private Label lblRatedSlipValue;
        private Label label3;
        private Label label5;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl4;
        private Label lblIncreaseInFrequencyValue;
        private Label label7;
        private Label label9;
        private Label label10;
        private PictureBox pictureBox1;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel1;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel2;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel3;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel4;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel5;
        private Label label4;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl5;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_2C01_4;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_2C01_5;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_2C01_1;

    }
}
