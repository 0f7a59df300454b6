namespace Lanrovel.AddIn.DeviceI900
{
    partial class ErrorDetailsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDetailsForm));
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonResetError = new System.Windows.Forms.Button();
            this.buttonHelpAboutError = new System.Windows.Forms.Button();
            this.parameterControl0x2010Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2010Sub6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2010Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2010Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2010Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelDeviceErrorInformation = new System.Windows.Forms.Label();
            this.textBoxDeviceErrorInformation = new System.Windows.Forms.TextBox();
            this.labelHeadline = new System.Windows.Forms.Label();
            this.parameterValueComponent0x2010Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.parameterValueComponent0x2010Sub7 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.textBoxEventNumber = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelEventStatus = new System.Windows.Forms.Label();
            this.labelEventLocation = new System.Windows.Forms.Label();
            this.labelEventType = new System.Windows.Forms.Label();
            this.textBoxEventStatus = new System.Windows.Forms.TextBox();
            this.textBoxEventLocation = new System.Windows.Forms.TextBox();
            this.labelTimeStamp = new System.Windows.Forms.Label();
            this.textBoxTimeStamp = new System.Windows.Forms.TextBox();
            this.textBoxEventType = new System.Windows.Forms.TextBox();
            this.labelEventNumber = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonResetError
            // 
            resources.ApplyResources(this.buttonResetError, "buttonResetError");
            this.buttonResetError.Name = "buttonResetError";
            this.buttonResetError.UseVisualStyleBackColor = true;
            this.buttonResetError.Click += new System.EventHandler(this.buttonResetError_Click);
            // 
            // buttonHelpAboutError
            // 
            resources.ApplyResources(this.buttonHelpAboutError, "buttonHelpAboutError");
            this.buttonHelpAboutError.Name = "buttonHelpAboutError";
            this.buttonHelpAboutError.UseVisualStyleBackColor = true;
            this.buttonHelpAboutError.Click += new System.EventHandler(this.buttonHelpAboutError_Click);
            // 
            // parameterControl0x2010Sub5
            // 
            this.parameterControl0x2010Sub5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.ReadOnlyValueLabelAndValueParameterIdDescriptionRight;
            resources.ApplyResources(this.parameterControl0x2010Sub5, "parameterControl0x2010Sub5");
            this.parameterControl0x2010Sub5.Name = "parameterControl0x2010Sub5";
            this.parameterControl0x2010Sub5.ParameterId = "I2010:5";
            // 
            // parameterControl0x2010Sub6
            // 
            this.parameterControl0x2010Sub6.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.ReadOnlyValueLabelAndValueParameterIdDescriptionRight;
            resources.ApplyResources(this.parameterControl0x2010Sub6, "parameterControl0x2010Sub6");
            this.parameterControl0x2010Sub6.Name = "parameterControl0x2010Sub6";
            this.parameterControl0x2010Sub6.ParameterId = "I2010:6";
            // 
            // parameterControl0x2010Sub2
            // 
            this.parameterControl0x2010Sub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.ReadOnlyValueLabelAndValueParameterIdDescriptionRight;
            resources.ApplyResources(this.parameterControl0x2010Sub2, "parameterControl0x2010Sub2");
            this.parameterControl0x2010Sub2.Name = "parameterControl0x2010Sub2";
            this.parameterControl0x2010Sub2.ParameterId = "I2010:2";
            // 
            // parameterControl0x2010Sub1
            // 
            this.parameterControl0x2010Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.ReadOnlyValueLabelAndValueParameterIdDescriptionRight;
            resources.ApplyResources(this.parameterControl0x2010Sub1, "parameterControl0x2010Sub1");
            this.parameterControl0x2010Sub1.Name = "parameterControl0x2010Sub1";
            this.parameterControl0x2010Sub1.ParameterId = "I2010:1";
            // 
            // parameterControl0x2010Sub3
            // 
            this.parameterControl0x2010Sub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.ReadOnlyValueLabelAndValueParameterIdDescriptionRight;
            resources.ApplyResources(this.parameterControl0x2010Sub3, "parameterControl0x2010Sub3");
            this.parameterControl0x2010Sub3.Name = "parameterControl0x2010Sub3";
            this.parameterControl0x2010Sub3.ParameterId = "I2010:3";
            // 
            // labelDeviceErrorInformation
            // 
            resources.ApplyResources(this.labelDeviceErrorInformation, "labelDeviceErrorInformation");
            this.labelDeviceErrorInformation.Name = "labelDeviceErrorInformation";
            // 
            // textBoxDeviceErrorInformation
            // 
            resources.ApplyResources(this.textBoxDeviceErrorInformation, "textBoxDeviceErrorInformation");
            this.textBoxDeviceErrorInformation.Name = "textBoxDeviceErrorInformation";
            this.textBoxDeviceErrorInformation.ReadOnly = true;
            // 
            // labelHeadline
            // 
            this.labelHeadline.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelHeadline, "labelHeadline");
            this.labelHeadline.Name = "labelHeadline";
            // 
            // parameterValueComponent0x2010Sub5
            // 
            this.parameterValueComponent0x2010Sub5.ParameterId = "I0x2010:5";
            this.parameterValueComponent0x2010Sub5.ParameterMonitor = null;
            this.parameterValueComponent0x2010Sub5.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2010Sub5_ParameterResultNotified);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.parameterControl0x2010Sub1);
            this.panel1.Controls.Add(this.parameterControl0x2010Sub6);
            this.panel1.Controls.Add(this.parameterControl0x2010Sub2);
            this.panel1.Controls.Add(this.parameterControl0x2010Sub3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // parameterValueComponent0x2010Sub7
            // 
            this.parameterValueComponent0x2010Sub7.ParameterId = "I0x2010:7";
            this.parameterValueComponent0x2010Sub7.ParameterMonitor = null;
            this.parameterValueComponent0x2010Sub7.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2010Sub7_ParameterResultNotified);
            // 
            // textBoxEventNumber
            // 
            resources.ApplyResources(this.textBoxEventNumber, "textBoxEventNumber");
            this.textBoxEventNumber.Name = "textBoxEventNumber";
            this.textBoxEventNumber.ReadOnly = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labelEventStatus);
            this.panel2.Controls.Add(this.labelEventLocation);
            this.panel2.Controls.Add(this.labelEventType);
            this.panel2.Controls.Add(this.textBoxEventStatus);
            this.panel2.Controls.Add(this.textBoxEventLocation);
            this.panel2.Controls.Add(this.labelTimeStamp);
            this.panel2.Controls.Add(this.textBoxTimeStamp);
            this.panel2.Controls.Add(this.textBoxEventType);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // labelEventStatus
            // 
            resources.ApplyResources(this.labelEventStatus, "labelEventStatus");
            this.labelEventStatus.Name = "labelEventStatus";
            // 
            // labelEventLocation
            // 
            resources.ApplyResources(this.labelEventLocation, "labelEventLocation");
            this.labelEventLocation.Name = "labelEventLocation";
            // 
            // labelEventType
            // 
            resources.ApplyResources(this.labelEventType, "labelEventType");
            this.labelEventType.Name = "labelEventType";
            // 
            // textBoxEventStatus
            // 
            resources.ApplyResources(this.textBoxEventStatus, "textBoxEventStatus");
            this.textBoxEventStatus.Name = "textBoxEventStatus";
            this.textBoxEventStatus.ReadOnly = true;
            // 
            // textBoxEventLocation
            // 
            resources.ApplyResources(this.textBoxEventLocation, "textBoxEventLocation");
            this.textBoxEventLocation.Name = "textBoxEventLocation";
            this.textBoxEventLocation.ReadOnly = true;
            // 
            // labelTimeStamp
            // 
            resources.ApplyResources(this.labelTimeStamp, "labelTimeStamp");
            this.labelTimeStamp.Name = "labelTimeStamp";
            // 
            // textBoxTimeStamp
            // 
            resources.ApplyResources(this.textBoxTimeStamp, "textBoxTimeStamp");
            this.textBoxTimeStamp.Name = "textBoxTimeStamp";
            this.textBoxTimeStamp.ReadOnly = true;
            // 
            // textBoxEventType
            // 
            resources.ApplyResources(this.textBoxEventType, "textBoxEventType");
            this.textBoxEventType.Name = "textBoxEventType";
            this.textBoxEventType.ReadOnly = true;
            // 
            // labelEventNumber
            // 
            resources.ApplyResources(this.labelEventNumber, "labelEventNumber");
            this.labelEventNumber.Name = "labelEventNumber";
            // 
            // ErrorDetailsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.parameterControl0x2010Sub5);
            this.Controls.Add(this.labelEventNumber);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.labelHeadline);
            this.Controls.Add(this.labelDeviceErrorInformation);
            this.Controls.Add(this.textBoxDeviceErrorInformation);
            this.Controls.Add(this.buttonHelpAboutError);
            this.Controls.Add(this.buttonResetError);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.textBoxEventNumber);
            this.Name = "ErrorDetailsForm";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonResetError;
        private System.Windows.Forms.Button buttonHelpAboutError;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2010Sub5;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2010Sub6;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2010Sub2;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2010Sub1;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2010Sub3;
        private System.Windows.Forms.Label labelDeviceErrorInformation;
        private System.Windows.Forms.TextBox textBoxDeviceErrorInformation;
        private System.Windows.Forms.Label labelHeadline;
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2010Sub5;
        private System.Windows.Forms.Panel panel1;
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2010Sub7;
        private System.Windows.Forms.TextBox textBoxEventNumber;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox textBoxTimeStamp;
        private System.Windows.Forms.TextBox textBoxEventType;
        private System.Windows.Forms.Label labelEventType;
        private System.Windows.Forms.TextBox textBoxEventStatus;
        private System.Windows.Forms.TextBox textBoxEventLocation;
        private System.Windows.Forms.Label labelTimeStamp;
        private System.Windows.Forms.Label labelEventLocation;
        private System.Windows.Forms.Label labelEventStatus;
        private System.Windows.Forms.Label labelEventNumber;
    }
}
