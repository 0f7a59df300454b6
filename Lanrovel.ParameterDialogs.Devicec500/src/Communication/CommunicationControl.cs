/*
 * Displays a read-only communication page for a device, together with a device picture and a
 * navigation bar. Parameter controls show values from several parameter groups, and all of them
 * are fed by the inherited parameter monitor. Initialize must run first. It connects the
 * navigation bar and the picture to the device and stores target dialog ids in the link labels,
 * which the shared click handler passes to NavigateTo. Two value components watch I231F:1 and
 * I231F:3, and each shows or hides one panel of 0x2381 or 0x2382 values.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Lanrovel.Engineering.Device.ControllerPlatform.Gui;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.ParameterDialogs.Devicec500.Communication
{
    public class CommunicationControl : Lanrovel.Gui.ParameterDialogs.ParameterDialogBase
    {
        private IContainer components;
        private NavigationControl navigationControl;
        private Label labelX237;
        private Label labelX16;
        private Common.DeviceVisualizationControl deviceVisualizationControl;
        private Label label1;
        private Label label2;
        private Label label3;
        private LinkLabel linkLabelFieldbusSlave;
        private LinkLabel linkLabelEtherCatMaster;
        private Label labelE1;
        private ParameterControl parameterControl0x231FSub2;
        private Panel panelE2;
        private ParameterControl parameterControl0x2382Sub3;
        private ParameterControl parameterControl0x2382Sub2;
        private ParameterControl parameterControl0x2382Sub5;
        private ParameterControl parameterControl0x2382Sub1;
        private ParameterControl parameterControl0x2382Sub4;
        private ParameterControl parameterControl0x231FSub4;
        private Label labelE2;
        private Panel panelE1;
        private ParameterControl parameterControl0x2381Sub3;
        private ParameterControl parameterControl0x2381Sub2;
        private ParameterControl parameterControl0x2381Sub5;
        private ParameterControl parameterControl0x2381Sub1;
        private ParameterControl parameterControl0x2381Sub4;
        private Label label6;
        private ParameterControl parameterControl0x5851Sub3;
        private ParameterControl parameterControl0x5851Sub1;
        private ParameterControl parameterControl0x2451Sub1;
        private ParameterControl parameterControl0x2451Sub2;
        private Label label7;
        private LinkLabel linkLabelEngineeringPort;
        private ParameterControl parameterControl0x2451Sub3;
        private ParameterValueComponent parameterValueComponent0x231FSub0;
        private ParameterValueComponent parameterValueComponent0x231FSub3;

        public CommunicationControl()
        {
            InitializeComponent();
        }

        public override void Initialize(IDevice device, Gui.ParameterDialogs.IParameterDialogDescription description, Gui.ParameterDialogs.IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);
            var ParameterDialogIds = new string[] { "PdIdBasicSetup", "PdIdCommunication" };
            navigationControl.Initialize(device, container, "PdIdBasicSetup", ParameterDialogIds);
            deviceVisualizationControl.Initialize(device);
            // Each Tag holds a dialog id that linkLabel_LinkClicked passes to NavigateTo.
            linkLabelFieldbusSlave.Tag = "PdIdFieldbusSlave";
            linkLabelEtherCatMaster.Tag = "PdIdEtherCatMaster";
            // The text comes from the device's display name for index 0x2451 subindex 1, the same
            // parameter that parameterControl0x2451Sub1 shows.
            linkLabelEngineeringPort.Text = Defines.GetParameterDisplayNameInFrontOfColon(device, new IndexId(0x2451, 1));
            linkLabelEngineeringPort.Tag = "PdIdEngineeringPort";
        }

        public override void OnShow()
        {
            base.OnShow();
            // The picture control follows the page's show and hide calls, after the base class has
            // handled them.
            deviceVisualizationControl.OnShow();
        }

        public override void OnHide()
        {
            base.OnHide();
            deviceVisualizationControl.OnHide();
        }

        private void parameterValueComponent0x231FSub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Missing data or an error returns early, so panelE1 keeps whatever visibility it last
            // had.
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
                return;
            if (e.ParameterResult.HasError)
                return;
            // Only a verified value equal to 82 shows panelE1. An unverified 82, or any other
            // value such as 0, hides it.
            if (e.ParameterResult.ParameterValue.IsVerified && Convert.ToInt32(e.ParameterResult.ParameterValue.Value) == 82)
            {
                panelE1.Visible = true;
            }
            else
            {
                panelE1.Visible = false;
            }
        }

        /// <summary>
        /// Follows the same rule as the handler above, but is driven by I231F:3 and toggles
        /// panelE2.
        /// </summary>
        private void parameterValueComponent0x231FSub3_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
                return;
            if (e.ParameterResult.HasError)
                return;
            if (e.ParameterResult.ParameterValue.IsVerified && Convert.ToInt32(e.ParameterResult.ParameterValue.Value) == 82)
            {
                panelE2.Visible = true;
            }
            else
            {
                panelE2.Visible = false;
            }
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (sender == null)
                return;
            // All three link labels share this handler, so the target comes from the sender's Tag
            // rather than a fixed id. A null Tag does nothing.
            LinkLabel linkLabel = (sender as LinkLabel);
            if (linkLabel == null)
                return;
            if (linkLabel.Tag == null)
                return;
            ParameterDialogContainer.NavigateTo(linkLabel.Tag.ToString());
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the two ParameterValueComponent instances created in
            // InitializeComponent, so disposing it disposes them as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Every ParameterControl here has AllowEdit set to false, so the page only displays
        /// values. Each control binds to the inherited parameterMonitorComponent by its
        /// ParameterId.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommunicationControl));
            this.navigationControl = new Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation.NavigationControl();
            this.labelX237 = new System.Windows.Forms.Label();
            this.labelX16 = new System.Windows.Forms.Label();
            this.deviceVisualizationControl = new Lanrovel.ParameterDialogs.Devicec500.Common.DeviceVisualizationControl();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.linkLabelFieldbusSlave = new System.Windows.Forms.LinkLabel();
            this.linkLabelEtherCatMaster = new System.Windows.Forms.LinkLabel();
            this.labelE1 = new System.Windows.Forms.Label();
            this.parameterControl0x231FSub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelE2 = new System.Windows.Forms.Panel();
            this.parameterControl0x2382Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2382Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2382Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2382Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2382Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x231FSub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelE2 = new System.Windows.Forms.Label();
            this.panelE1 = new System.Windows.Forms.Panel();
            this.parameterControl0x2381Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2381Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2381Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2381Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2381Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label6 = new System.Windows.Forms.Label();
            this.parameterControl0x5851Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5851Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2451Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2451Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label7 = new System.Windows.Forms.Label();
            this.linkLabelEngineeringPort = new System.Windows.Forms.LinkLabel();
            this.parameterControl0x2451Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponent0x231FSub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x231FSub3 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.panelE2.SuspendLayout();
            this.panelE1.SuspendLayout();
            this.SuspendLayout();
            // 
            // navigationControl
            // 
            resources.ApplyResources(this.navigationControl, "navigationControl");
            this.navigationControl.Name = "navigationControl";
            // 
            // labelX237
            // 
            resources.ApplyResources(this.labelX237, "labelX237");
            this.labelX237.Name = "labelX237";
            // 
            // labelX16
            // 
            resources.ApplyResources(this.labelX16, "labelX16");
            this.labelX16.Name = "labelX16";
            // 
            // deviceVisualizationControl
            // 
            resources.ApplyResources(this.deviceVisualizationControl, "deviceVisualizationControl");
            this.deviceVisualizationControl.Name = "deviceVisualizationControl";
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
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // linkLabelFieldbusSlave
            // 
            resources.ApplyResources(this.linkLabelFieldbusSlave, "linkLabelFieldbusSlave");
            this.linkLabelFieldbusSlave.Name = "linkLabelFieldbusSlave";
            this.linkLabelFieldbusSlave.TabStop = true;
            this.linkLabelFieldbusSlave.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelEtherCatMaster
            // 
            resources.ApplyResources(this.linkLabelEtherCatMaster, "linkLabelEtherCatMaster");
            this.linkLabelEtherCatMaster.Name = "linkLabelEtherCatMaster";
            this.linkLabelEtherCatMaster.TabStop = true;
            this.linkLabelEtherCatMaster.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // labelE1
            // 
            resources.ApplyResources(this.labelE1, "labelE1");
            this.labelE1.Name = "labelE1";
            // 
            // parameterControl0x231FSub2
            // 
            this.parameterControl0x231FSub2.AllowEdit = false;
            this.parameterControl0x231FSub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControlLayout.RightHorizontal;
            resources.ApplyResources(this.parameterControl0x231FSub2, "parameterControl0x231FSub2");
            this.parameterControl0x231FSub2.Name = "parameterControl0x231FSub2";
            this.parameterControl0x231FSub2.ParameterId = "I231F:2";
            this.parameterControl0x231FSub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelE2
            // 
            this.panelE2.Controls.Add(this.parameterControl0x2382Sub3);
            this.panelE2.Controls.Add(this.parameterControl0x2382Sub2);
            this.panelE2.Controls.Add(this.parameterControl0x2382Sub5);
            this.panelE2.Controls.Add(this.parameterControl0x2382Sub1);
            this.panelE2.Controls.Add(this.parameterControl0x2382Sub4);
            resources.ApplyResources(this.panelE2, "panelE2");
            this.panelE2.Name = "panelE2";
            // 
            // parameterControl0x2382Sub3
            // 
            this.parameterControl0x2382Sub3.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2382Sub3, "parameterControl0x2382Sub3");
            this.parameterControl0x2382Sub3.Name = "parameterControl0x2382Sub3";
            this.parameterControl0x2382Sub3.ParameterId = "I2382:3";
            this.parameterControl0x2382Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2382Sub2
            // 
            this.parameterControl0x2382Sub2.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2382Sub2, "parameterControl0x2382Sub2");
            this.parameterControl0x2382Sub2.Name = "parameterControl0x2382Sub2";
            this.parameterControl0x2382Sub2.ParameterId = "I2382:2";
            this.parameterControl0x2382Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2382Sub5
            // 
            this.parameterControl0x2382Sub5.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2382Sub5, "parameterControl0x2382Sub5");
            this.parameterControl0x2382Sub5.Name = "parameterControl0x2382Sub5";
            this.parameterControl0x2382Sub5.ParameterId = "I2382:5";
            this.parameterControl0x2382Sub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2382Sub1
            // 
            this.parameterControl0x2382Sub1.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2382Sub1, "parameterControl0x2382Sub1");
            this.parameterControl0x2382Sub1.Name = "parameterControl0x2382Sub1";
            this.parameterControl0x2382Sub1.ParameterId = "I2382:1";
            this.parameterControl0x2382Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2382Sub4
            // 
            this.parameterControl0x2382Sub4.AllowEdit = false;
            this.parameterControl0x2382Sub4.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControlLayout.RightHorizontal;
            resources.ApplyResources(this.parameterControl0x2382Sub4, "parameterControl0x2382Sub4");
            this.parameterControl0x2382Sub4.Name = "parameterControl0x2382Sub4";
            this.parameterControl0x2382Sub4.ParameterId = "I2382:4";
            this.parameterControl0x2382Sub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x231FSub4
            // 
            this.parameterControl0x231FSub4.AllowEdit = false;
            this.parameterControl0x231FSub4.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControlLayout.RightHorizontal;
            resources.ApplyResources(this.parameterControl0x231FSub4, "parameterControl0x231FSub4");
            this.parameterControl0x231FSub4.Name = "parameterControl0x231FSub4";
            this.parameterControl0x231FSub4.ParameterId = "I231F:4";
            this.parameterControl0x231FSub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelE2
            // 
            resources.ApplyResources(this.labelE2, "labelE2");
            this.labelE2.Name = "labelE2";
            // 
            // panelE1
            // 
            this.panelE1.Controls.Add(this.parameterControl0x2381Sub3);
            this.panelE1.Controls.Add(this.parameterControl0x2381Sub2);
            this.panelE1.Controls.Add(this.parameterControl0x2381Sub5);
            this.panelE1.Controls.Add(this.parameterControl0x2381Sub1);
            this.panelE1.Controls.Add(this.parameterControl0x2381Sub4);
            resources.ApplyResources(this.panelE1, "panelE1");
            this.panelE1.Name = "panelE1";
            // 
            // parameterControl0x2381Sub3
            // 
            this.parameterControl0x2381Sub3.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2381Sub3, "parameterControl0x2381Sub3");
            this.parameterControl0x2381Sub3.Name = "parameterControl0x2381Sub3";
            this.parameterControl0x2381Sub3.ParameterId = "I2381:3";
            this.parameterControl0x2381Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2381Sub2
            // 
            this.parameterControl0x2381Sub2.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2381Sub2, "parameterControl0x2381Sub2");
            this.parameterControl0x2381Sub2.Name = "parameterControl0x2381Sub2";
            this.parameterControl0x2381Sub2.ParameterId = "I2381:2";
            this.parameterControl0x2381Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2381Sub5
            // 
            this.parameterControl0x2381Sub5.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2381Sub5, "parameterControl0x2381Sub5");
            this.parameterControl0x2381Sub5.Name = "parameterControl0x2381Sub5";
            this.parameterControl0x2381Sub5.ParameterId = "I2381:5";
            this.parameterControl0x2381Sub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2381Sub1
            // 
            this.parameterControl0x2381Sub1.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2381Sub1, "parameterControl0x2381Sub1");
            this.parameterControl0x2381Sub1.Name = "parameterControl0x2381Sub1";
            this.parameterControl0x2381Sub1.ParameterId = "I2381:1";
            this.parameterControl0x2381Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2381Sub4
            // 
            this.parameterControl0x2381Sub4.AllowEdit = false;
            this.parameterControl0x2381Sub4.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControlLayout.RightHorizontal;
            resources.ApplyResources(this.parameterControl0x2381Sub4, "parameterControl0x2381Sub4");
            this.parameterControl0x2381Sub4.Name = "parameterControl0x2381Sub4";
            this.parameterControl0x2381Sub4.ParameterId = "I2381:4";
            this.parameterControl0x2381Sub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // parameterControl0x5851Sub3
            // 
            this.parameterControl0x5851Sub3.AllowEdit = false;
            this.parameterControl0x5851Sub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControlLayout.RightHorizontal;
            resources.ApplyResources(this.parameterControl0x5851Sub3, "parameterControl0x5851Sub3");
            this.parameterControl0x5851Sub3.Name = "parameterControl0x5851Sub3";
            this.parameterControl0x5851Sub3.ParameterId = "I5851:3";
            this.parameterControl0x5851Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5851Sub1
            // 
            this.parameterControl0x5851Sub1.AllowEdit = false;
            this.parameterControl0x5851Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControlLayout.RightHorizontal;
            resources.ApplyResources(this.parameterControl0x5851Sub1, "parameterControl0x5851Sub1");
            this.parameterControl0x5851Sub1.Name = "parameterControl0x5851Sub1";
            this.parameterControl0x5851Sub1.ParameterId = "I5851:1";
            this.parameterControl0x5851Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2451Sub1
            // 
            this.parameterControl0x2451Sub1.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2451Sub1, "parameterControl0x2451Sub1");
            this.parameterControl0x2451Sub1.Name = "parameterControl0x2451Sub1";
            this.parameterControl0x2451Sub1.ParameterId = "I2451:1";
            this.parameterControl0x2451Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2451Sub2
            // 
            this.parameterControl0x2451Sub2.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2451Sub2, "parameterControl0x2451Sub2");
            this.parameterControl0x2451Sub2.Name = "parameterControl0x2451Sub2";
            this.parameterControl0x2451Sub2.ParameterId = "I2451:2";
            this.parameterControl0x2451Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // linkLabelEngineeringPort
            // 
            resources.ApplyResources(this.linkLabelEngineeringPort, "linkLabelEngineeringPort");
            this.linkLabelEngineeringPort.Name = "linkLabelEngineeringPort";
            this.linkLabelEngineeringPort.TabStop = true;
            this.linkLabelEngineeringPort.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // parameterControl0x2451Sub3
            // 
            this.parameterControl0x2451Sub3.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2451Sub3, "parameterControl0x2451Sub3");
            this.parameterControl0x2451Sub3.Name = "parameterControl0x2451Sub3";
            this.parameterControl0x2451Sub3.ParameterId = "I2451:3";
            this.parameterControl0x2451Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterValueComponent0x231FSub0
            // 
            this.parameterValueComponent0x231FSub0.ParameterId = "I231F:1";
            this.parameterValueComponent0x231FSub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x231FSub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x231FSub0_ParameterResultNotified);
            // 
            // parameterValueComponent0x231FSub3
            // 
            this.parameterValueComponent0x231FSub3.ParameterId = "I231F:3";
            this.parameterValueComponent0x231FSub3.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x231FSub3.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x231FSub3_ParameterResultNotified);
            // 
            // CommunicationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.parameterControl0x2451Sub3);
            this.Controls.Add(this.parameterControl0x2451Sub1);
            this.Controls.Add(this.parameterControl0x2451Sub2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.linkLabelEngineeringPort);
            this.Controls.Add(this.parameterControl0x5851Sub1);
            this.Controls.Add(this.parameterControl0x5851Sub3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panelE1);
            this.Controls.Add(this.parameterControl0x231FSub4);
            this.Controls.Add(this.labelE2);
            this.Controls.Add(this.panelE2);
            this.Controls.Add(this.parameterControl0x231FSub2);
            this.Controls.Add(this.labelE1);
            this.Controls.Add(this.linkLabelEtherCatMaster);
            this.Controls.Add(this.linkLabelFieldbusSlave);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelX237);
            this.Controls.Add(this.labelX16);
            this.Controls.Add(this.deviceVisualizationControl);
            this.Controls.Add(this.navigationControl);
            this.Name = "CommunicationControl";
            this.Controls.SetChildIndex(this.navigationControl, 0);
            this.Controls.SetChildIndex(this.deviceVisualizationControl, 0);
            this.Controls.SetChildIndex(this.labelX16, 0);
            this.Controls.SetChildIndex(this.labelX237, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.linkLabelFieldbusSlave, 0);
            this.Controls.SetChildIndex(this.linkLabelEtherCatMaster, 0);
            this.Controls.SetChildIndex(this.labelE1, 0);
            this.Controls.SetChildIndex(this.parameterControl0x231FSub2, 0);
            this.Controls.SetChildIndex(this.panelE2, 0);
            this.Controls.SetChildIndex(this.labelE2, 0);
            this.Controls.SetChildIndex(this.parameterControl0x231FSub4, 0);
            this.Controls.SetChildIndex(this.panelE1, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5851Sub3, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5851Sub1, 0);
            this.Controls.SetChildIndex(this.linkLabelEngineeringPort, 0);
            this.Controls.SetChildIndex(this.label7, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2451Sub2, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2451Sub1, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2451Sub3, 0);
            this.panelE2.ResumeLayout(false);
            this.panelE1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
