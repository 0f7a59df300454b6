namespace Lanrovel.ParameterDialogs.Devicei900.Communication.EngineeringPort
{
	partial class EngineeringPortControl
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
			if(disposing
			   && components != null) {
				components.Dispose();
				
				ActionManager.ExecutionLevelChanged -= ActionManager_ExecutionLevelChanged;
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EngineeringPortControl));
			this.devicei900VisualizationControl = new Common.Devicei900VisualizationControl();
			this.label5 = new System.Windows.Forms.Label();
			this.ledControlError = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.label4 = new System.Windows.Forms.Label();
			this.ledControlCanceled = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.label2 = new System.Windows.Forms.Label();
			this.ledControlInProgress = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.label3 = new System.Windows.Forms.Label();
			this.pictureBoxRJ45 = new System.Windows.Forms.PictureBox();
			this.buttonAbort = new System.Windows.Forms.Button();
			this.buttonRestartDefaultValues = new System.Windows.Forms.Button();
			this.buttonRestartCurrentValues = new System.Windows.Forms.Button();
			this.parameterControl0x2452Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x2452Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x2451Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x2452Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x2451Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x2452Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x2451Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x2451Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.label1 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.parameterValueComponent0x2450Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.parameterValueComponent0x2451Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxRJ45)).BeginInit();
			this.SuspendLayout();
			// 
			// devicei900VisualizationControl
			// 
			resources.ApplyResources(this.devicei900VisualizationControl, "devicei900VisualizationControl");
			this.devicei900VisualizationControl.Name = "devicei900VisualizationControl";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// ledControlError
			// 
			this.ledControlError.BitExpression = null;
			this.ledControlError.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
			resources.ApplyResources(this.ledControlError, "ledControlError");
			this.ledControlError.Name = "ledControlError";
			this.ledControlError.ParameterId = null;
			this.ledControlError.TextRequired = false;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// ledControlCanceled
			// 
			this.ledControlCanceled.BitExpression = null;
			this.ledControlCanceled.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
			resources.ApplyResources(this.ledControlCanceled, "ledControlCanceled");
			this.ledControlCanceled.Name = "ledControlCanceled";
			this.ledControlCanceled.ParameterId = null;
			this.ledControlCanceled.TextRequired = false;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// ledControlInProgress
			// 
			this.ledControlInProgress.BitExpression = null;
			resources.ApplyResources(this.ledControlInProgress, "ledControlInProgress");
			this.ledControlInProgress.Name = "ledControlInProgress";
			this.ledControlInProgress.ParameterId = null;
			this.ledControlInProgress.TextRequired = false;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// pictureBoxRJ45
			// 
			this.pictureBoxRJ45.Image = Resource.RJ45_R_125x125;
			resources.ApplyResources(this.pictureBoxRJ45, "pictureBoxRJ45");
			this.pictureBoxRJ45.Name = "pictureBoxRJ45";
			this.pictureBoxRJ45.TabStop = false;
			// 
			// buttonAbort
			// 
			resources.ApplyResources(this.buttonAbort, "buttonAbort");
			this.buttonAbort.Name = "buttonAbort";
			this.toolTip1.SetToolTip(this.buttonAbort, resources.GetString("buttonAbort.ToolTip"));
			this.buttonAbort.UseVisualStyleBackColor = true;
			this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
			// 
			// buttonRestartDefaultValues
			// 
			resources.ApplyResources(this.buttonRestartDefaultValues, "buttonRestartDefaultValues");
			this.buttonRestartDefaultValues.Name = "buttonRestartDefaultValues";
			this.toolTip1.SetToolTip(this.buttonRestartDefaultValues, resources.GetString("buttonRestartDefaultValues.ToolTip"));
			this.buttonRestartDefaultValues.UseVisualStyleBackColor = true;
			this.buttonRestartDefaultValues.Click += new System.EventHandler(this.buttonRestartDefaultValues_Click);
			// 
			// buttonRestartCurrentValues
			// 
			resources.ApplyResources(this.buttonRestartCurrentValues, "buttonRestartCurrentValues");
			this.buttonRestartCurrentValues.Name = "buttonRestartCurrentValues";
			this.toolTip1.SetToolTip(this.buttonRestartCurrentValues, resources.GetString("buttonRestartCurrentValues.ToolTip"));
			this.buttonRestartCurrentValues.UseVisualStyleBackColor = true;
			this.buttonRestartCurrentValues.Click += new System.EventHandler(this.buttonRestartCurrentValues_Click);
			// 
			// parameterControl0x2452Sub5
			// 
			this.parameterControl0x2452Sub5.AllowEdit = false;
			this.parameterControl0x2452Sub5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutStyle.Horizontal;
			resources.ApplyResources(this.parameterControl0x2452Sub5, "parameterControl0x2452Sub5");
			this.parameterControl0x2452Sub5.Name = "parameterControl0x2452Sub5";
			this.parameterControl0x2452Sub5.ParameterId = "I2452:5";
			this.parameterControl0x2452Sub5.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl0x2452Sub3
			// 
			this.parameterControl0x2452Sub3.AllowEdit = false;
			this.parameterControl0x2452Sub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutStyle.Vertical;
			resources.ApplyResources(this.parameterControl0x2452Sub3, "parameterControl0x2452Sub3");
			this.parameterControl0x2452Sub3.Name = "parameterControl0x2452Sub3";
			this.parameterControl0x2452Sub3.ParameterId = "I2452:3";
			this.parameterControl0x2452Sub3.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl0x2451Sub3
			// 
			this.parameterControl0x2451Sub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutStyle.Horizontal;
			resources.ApplyResources(this.parameterControl0x2451Sub3, "parameterControl0x2451Sub3");
			this.parameterControl0x2451Sub3.Name = "parameterControl0x2451Sub3";
			this.parameterControl0x2451Sub3.ParameterId = "I2451:3";
			this.parameterControl0x2451Sub3.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl0x2452Sub2
			// 
			this.parameterControl0x2452Sub2.AllowEdit = false;
			this.parameterControl0x2452Sub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutStyle.Vertical;
			resources.ApplyResources(this.parameterControl0x2452Sub2, "parameterControl0x2452Sub2");
			this.parameterControl0x2452Sub2.Name = "parameterControl0x2452Sub2";
			this.parameterControl0x2452Sub2.ParameterId = "I2452:2";
			this.parameterControl0x2452Sub2.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl0x2451Sub2
			// 
			this.parameterControl0x2451Sub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutStyle.Horizontal;
			resources.ApplyResources(this.parameterControl0x2451Sub2, "parameterControl0x2451Sub2");
			this.parameterControl0x2451Sub2.Name = "parameterControl0x2451Sub2";
			this.parameterControl0x2451Sub2.ParameterId = "I2451:2";
			this.parameterControl0x2451Sub2.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl0x2452Sub1
			// 
			this.parameterControl0x2452Sub1.AllowEdit = false;
			this.parameterControl0x2452Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutStyle.Vertical;
			resources.ApplyResources(this.parameterControl0x2452Sub1, "parameterControl0x2452Sub1");
			this.parameterControl0x2452Sub1.Name = "parameterControl0x2452Sub1";
			this.parameterControl0x2452Sub1.ParameterId = "I2452:1";
			this.parameterControl0x2452Sub1.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl0x2451Sub1
			// 
			this.parameterControl0x2451Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutStyle.Horizontal;
			resources.ApplyResources(this.parameterControl0x2451Sub1, "parameterControl0x2451Sub1");
			this.parameterControl0x2451Sub1.Name = "parameterControl0x2451Sub1";
			this.parameterControl0x2451Sub1.ParameterId = "I2451:1";
			this.parameterControl0x2451Sub1.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl0x2451Sub4
			// 
			this.parameterControl0x2451Sub4.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutStyle.Horizontal;
			resources.ApplyResources(this.parameterControl0x2451Sub4, "parameterControl0x2451Sub4");
			this.parameterControl0x2451Sub4.Name = "parameterControl0x2451Sub4";
			this.parameterControl0x2451Sub4.ParameterId = "I2451:4";
			this.parameterControl0x2451Sub4.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// parameterValueComponent0x2450Sub0
			// 
			this.parameterValueComponent0x2450Sub0.ParameterId = "I2450:0";
			this.parameterValueComponent0x2450Sub0.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponent0x2450Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2450Sub0_ParameterResultNotified);
			// 
			// parameterValueComponent0x2451Sub4
			// 
			this.parameterValueComponent0x2451Sub4.ParameterId = "I2451:4";
			this.parameterValueComponent0x2451Sub4.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponent0x2451Sub4.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2451Sub4_ParameterResultNotified);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label6);
			this.Controls.Add(this.devicei900VisualizationControl);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.ledControlError);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.ledControlCanceled);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.ledControlInProgress);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.pictureBoxRJ45);
			this.Controls.Add(this.buttonAbort);
			this.Controls.Add(this.buttonRestartDefaultValues);
			this.Controls.Add(this.buttonRestartCurrentValues);
			this.Controls.Add(this.parameterControl0x2452Sub5);
			this.Controls.Add(this.parameterControl0x2452Sub3);
			this.Controls.Add(this.parameterControl0x2451Sub3);
			this.Controls.Add(this.parameterControl0x2452Sub2);
			this.Controls.Add(this.parameterControl0x2451Sub2);
			this.Controls.Add(this.parameterControl0x2452Sub1);
			this.Controls.Add(this.parameterControl0x2451Sub1);
			this.Controls.Add(this.parameterControl0x2451Sub4);
			this.Controls.Add(this.label1);
			this.MinimumSize = new System.Drawing.Size(800, 420);
			this.Name = "EngineeringPortControl";
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxRJ45)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		
		private Common.Devicei900VisualizationControl devicei900VisualizationControl;
		private System.Windows.Forms.Label label5;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControlError;
		private System.Windows.Forms.Label label4;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControlCanceled;
		private System.Windows.Forms.Label label2;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControlInProgress;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.PictureBox pictureBoxRJ45;
		private System.Windows.Forms.Button buttonAbort;
		private System.Windows.Forms.Button buttonRestartDefaultValues;
		private System.Windows.Forms.Button buttonRestartCurrentValues;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2452Sub5;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2452Sub3;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2451Sub3;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2452Sub2;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2451Sub2;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2452Sub1;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2451Sub1;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2451Sub4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label6;
		private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2450Sub0;
		private System.Windows.Forms.ToolTip toolTip1;
		private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2451Sub4;
		#endregion
	}
}
