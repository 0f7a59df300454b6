using Lanrovel.ParameterDialogs.Devicei900.Common;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui;
using Lanrovel.Services.Parameter;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.Device;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;

namespace Lanrovel.ParameterDialogs.Devicei900.Communication.Fieldbus
{
	public partial class FieldbusControl : ParameterDialogBase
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

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldbusControl));
			this.parameterControl0x231FSub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.panelProfinet = new System.Windows.Forms.Panel();
			this.pictureBoxProfiNet = new System.Windows.Forms.PictureBox();
			this.linkLabelProfinet = new System.Windows.Forms.LinkLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.parameterControl0x2859Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x2859Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x2859Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x2859Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.panelEtherCat = new System.Windows.Forms.Panel();
			this.pictureBoxEtherCat = new System.Windows.Forms.PictureBox();
			this.linkLabelEtherCat = new System.Windows.Forms.LinkLabel();
			this.parameterControl0x2859Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x285ASub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.labelDiagnosticConfiguration = new System.Windows.Forms.Label();
			this.panelEtherNetIP = new System.Windows.Forms.Panel();
			this.pictureBoxEtherNetIP = new System.Windows.Forms.PictureBox();
			this.linkLabelEtherNetIP = new System.Windows.Forms.LinkLabel();
			this.devicei900VisualizationControl = new Lanrovel.ParameterDialogs.Devicei900.Common.Devicei900VisualizationControl();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.panelProfinet.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxProfiNet)).BeginInit();
			this.panelEtherCat.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxEtherCat)).BeginInit();
			this.panelEtherNetIP.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxEtherNetIP)).BeginInit();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			this.parameterControl0x231FSub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Top;
			resources.ApplyResources(this.parameterControl0x231FSub2, "parameterControl0x231FSub2");
			this.parameterControl0x231FSub2.Name = "parameterControl0x231FSub2";
			this.parameterControl0x231FSub2.ParameterId = "I231F:2";
			this.parameterControl0x231FSub2.ParameterMonitor = this.parameterMonitorComponent;
			this.panelProfinet.Controls.Add(this.pictureBoxProfiNet);
			this.panelProfinet.Controls.Add(this.linkLabelProfinet);
			resources.ApplyResources(this.panelProfinet, "panelProfinet");
			this.panelProfinet.Name = "panelProfinet";
			this.pictureBoxProfiNet.Image = global::Resource.PROFINETLogo_100x50;
			resources.ApplyResources(this.pictureBoxProfiNet, "pictureBoxProfiNet");
			this.pictureBoxProfiNet.Name = "pictureBoxProfiNet";
			this.pictureBoxProfiNet.TabStop = false;
			resources.ApplyResources(this.linkLabelProfinet, "linkLabelProfinet");
			this.linkLabelProfinet.Name = "linkLabelProfinet";
			this.linkLabelProfinet.TabStop = true;
			this.linkLabelProfinet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.parameterControl0x2859Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Top;
			resources.ApplyResources(this.parameterControl0x2859Sub1, "parameterControl0x2859Sub1");
			this.parameterControl0x2859Sub1.Name = "parameterControl0x2859Sub1";
			this.parameterControl0x2859Sub1.ParameterId = "I2859:1";
			this.parameterControl0x2859Sub1.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterControl0x2859Sub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Top;
			resources.ApplyResources(this.parameterControl0x2859Sub3, "parameterControl0x2859Sub3");
			this.parameterControl0x2859Sub3.Name = "parameterControl0x2859Sub3";
			this.parameterControl0x2859Sub3.ParameterId = "I2859:3";
			this.parameterControl0x2859Sub3.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterControl0x2859Sub4.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Top;
			resources.ApplyResources(this.parameterControl0x2859Sub4, "parameterControl0x2859Sub4");
			this.parameterControl0x2859Sub4.Name = "parameterControl0x2859Sub4";
			this.parameterControl0x2859Sub4.ParameterId = "I2859:4";
			this.parameterControl0x2859Sub4.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterControl0x2859Sub5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Top;
			resources.ApplyResources(this.parameterControl0x2859Sub5, "parameterControl0x2859Sub5");
			this.parameterControl0x2859Sub5.Name = "parameterControl0x2859Sub5";
			this.parameterControl0x2859Sub5.ParameterId = "I2859:5";
			this.parameterControl0x2859Sub5.ParameterMonitor = this.parameterMonitorComponent;
			this.panelEtherCat.Controls.Add(this.pictureBoxEtherCat);
			this.panelEtherCat.Controls.Add(this.linkLabelEtherCat);
			resources.ApplyResources(this.panelEtherCat, "panelEtherCat");
			this.panelEtherCat.Name = "panelEtherCat";
			this.pictureBoxEtherCat.Image = global::Resource.ic_ethercat_logo_100x50;
			resources.ApplyResources(this.pictureBoxEtherCat, "pictureBoxEtherCat");
			this.pictureBoxEtherCat.Name = "pictureBoxEtherCat";
			this.pictureBoxEtherCat.TabStop = false;
			resources.ApplyResources(this.linkLabelEtherCat, "linkLabelEtherCat");
			this.linkLabelEtherCat.Name = "linkLabelEtherCat";
			this.linkLabelEtherCat.TabStop = true;
			this.linkLabelEtherCat.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			this.parameterControl0x2859Sub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Top;
			resources.ApplyResources(this.parameterControl0x2859Sub2, "parameterControl0x2859Sub2");
			this.parameterControl0x2859Sub2.Name = "parameterControl0x2859Sub2";
			this.parameterControl0x2859Sub2.ParameterId = "I2859:2";
			this.parameterControl0x2859Sub2.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterControl0x285ASub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Left;
			resources.ApplyResources(this.parameterControl0x285ASub1, "parameterControl0x285ASub1");
			this.parameterControl0x285ASub1.Name = "parameterControl0x285ASub1";
			this.parameterControl0x285ASub1.ParameterId = "I285A:1";
			this.parameterControl0x285ASub1.ParameterMonitor = this.parameterMonitorComponent;
			resources.ApplyResources(this.labelDiagnosticConfiguration, "labelDiagnosticConfiguration");
			this.labelDiagnosticConfiguration.Name = "labelDiagnosticConfiguration";
			this.panelEtherNetIP.Controls.Add(this.pictureBoxEtherNetIP);
			this.panelEtherNetIP.Controls.Add(this.linkLabelEtherNetIP);
			resources.ApplyResources(this.panelEtherNetIP, "panelEtherNetIP");
			this.panelEtherNetIP.Name = "panelEtherNetIP";
			this.pictureBoxEtherNetIP.Image = global::Resource.ic_ethernet_ip_logo_100x50;
			resources.ApplyResources(this.pictureBoxEtherNetIP, "pictureBoxEtherNetIP");
			this.pictureBoxEtherNetIP.Name = "pictureBoxEtherNetIP";
			this.pictureBoxEtherNetIP.TabStop = false;
			resources.ApplyResources(this.linkLabelEtherNetIP, "linkLabelEtherNetIP");
			this.linkLabelEtherNetIP.Name = "linkLabelEtherNetIP";
			this.linkLabelEtherNetIP.TabStop = true;
			this.linkLabelEtherNetIP.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			resources.ApplyResources(this.devicei900VisualizationControl, "devicei900VisualizationControl");
			this.devicei900VisualizationControl.Name = "devicei900VisualizationControl";
			this.flowLayoutPanel1.Controls.Add(this.parameterControl0x231FSub2);
			this.flowLayoutPanel1.Controls.Add(this.label1);
			this.flowLayoutPanel1.Controls.Add(this.panelProfinet);
			this.flowLayoutPanel1.Controls.Add(this.panelEtherCat);
			this.flowLayoutPanel1.Controls.Add(this.panelEtherNetIP);
			this.flowLayoutPanel1.Controls.Add(this.label2);
			this.flowLayoutPanel1.Controls.Add(this.parameterControl0x2859Sub1);
			this.flowLayoutPanel1.Controls.Add(this.parameterControl0x2859Sub2);
			this.flowLayoutPanel1.Controls.Add(this.parameterControl0x2859Sub3);
			this.flowLayoutPanel1.Controls.Add(this.parameterControl0x2859Sub4);
			this.flowLayoutPanel1.Controls.Add(this.parameterControl0x2859Sub5);
			this.flowLayoutPanel1.Controls.Add(this.labelDiagnosticConfiguration);
			this.flowLayoutPanel1.Controls.Add(this.parameterControl0x285ASub1);
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.devicei900VisualizationControl);
			this.Name = "FieldbusControl";
			this.Controls.SetChildIndex(this.devicei900VisualizationControl, 0);
			this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
			this.panelProfinet.ResumeLayout(false);
			this.panelProfinet.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxProfiNet)).EndInit();
			this.panelEtherCat.ResumeLayout(false);
			this.panelEtherCat.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxEtherCat)).EndInit();
			this.panelEtherNetIP.ResumeLayout(false);
			this.panelEtherNetIP.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxEtherNetIP)).EndInit();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private ParameterControl parameterControl0x231FSub2;
		private System.Windows.Forms.Panel panelProfinet;
		private System.Windows.Forms.LinkLabel linkLabelProfinet;
		private System.Windows.Forms.PictureBox pictureBoxProfiNet;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private ParameterControl parameterControl0x2859Sub1;
		private ParameterControl parameterControl0x2859Sub3;
		private ParameterControl parameterControl0x2859Sub4;
		private ParameterControl parameterControl0x2859Sub5;
		private System.Windows.Forms.Panel panelEtherCat;
		private System.Windows.Forms.PictureBox pictureBoxEtherCat;
		private System.Windows.Forms.LinkLabel linkLabelEtherCat;
		private Devicei900VisualizationControl devicei900VisualizationControl;
		private ParameterControl parameterControl0x2859Sub2;
		private ParameterControl parameterControl0x285ASub1;
		private System.Windows.Forms.Label labelDiagnosticConfiguration;
		private System.Windows.Forms.Panel panelEtherNetIP;
		private System.Windows.Forms.PictureBox pictureBoxEtherNetIP;
		private System.Windows.Forms.LinkLabel linkLabelEtherNetIP;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
	}
}
