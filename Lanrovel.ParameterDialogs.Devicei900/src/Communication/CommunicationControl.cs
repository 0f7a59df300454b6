/*
 * Builds a WinForms parameter page for one device. InitializeComponent creates the device picture,
 * reference numbers, three links, the parameter controls and two panels, and binds each parameter
 * control to the base class's parameterMonitorComponent. Initialize must run after construction,
 * because it sets up the navigation bar, the picture and the link targets on the controls the
 * constructor made. Two non-visual value components watch I231F:1 and I2372:9, and their result
 * events toggle panelProfinet and panelSystembusSlave. OnShow and OnHide pass the page's
 * visibility on to the picture.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.Communication
{
    using Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation;
    using Lanrovel.Gui.GraphicsToolbox;
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.ParameterDialogs.Devicei900.Common;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// Communication settings page that shows the device picture, navigation bar and links, and
    /// shows network panels only for certain device values.
    /// </summary>
    public class CommunicationControl : ParameterDialogBase
    {
        /// <summary>
        /// Owns both ParameterValueComponent instances, because they are constructed with it, so
        /// Dispose releases them through this container.
        /// </summary>
        private IContainer components;
        private Devicei900VisualizationControl devicei900VisualizationControl;
        private ReferenceNumberControl referenceNumber1;
        private ReferenceNumberControl referenceNumber3;
        private ReferenceNumberControl referenceNumber2;
        private Label label1;
        private ReferenceNumberControl referenceNumberControl1;
        private LinkLabel linkLabelFieldbus;
        /// <summary>
        /// Holds the five I2382 controls (subs 1 to 5), so toggling its Visible shows or hides all
        /// of them together.
        /// </summary>
        private Panel panelProfinet;
        private ParameterControl parameterControl0x2382Sub4;
        private ParameterControl parameterControl0x2382Sub1;
        private ParameterControl parameterControl0x2382Sub5;
        private ParameterControl parameterControl0x2382Sub3;
        private ParameterControl parameterControl0x2382Sub2;
        private ParameterControl parameterControl0x231FSub2;
        private LinkLabel linkLabelOnboardEtherCAT;
        private ReferenceNumberControl referenceNumberControl2;
        private LinkLabel linkLabelEngineeringPort;
        private ReferenceNumberControl referenceNumberControl3;
        /// <summary>
        /// Has no visual part. It only reports I231F:1 results from the shared monitor to the
        /// handler that sets panelProfinet.
        /// </summary>
        private ParameterValueComponent parameterValueComponent_0x231FSub1;
        private ParameterControl parameterControl0x2452Sub1;
        private ParameterControl parameterControl0x2452Sub3;
        private ParameterControl parameterControl0x2452Sub2;
        private ParameterControl parameterControl0x2372Sub9;
        /// <summary>
        /// Holds the I2020 controls for subs 2, 3 and 4, which are shown or hidden as one group.
        /// </summary>
        private Panel panelSystembusSlave;
        private ParameterControl parameterControl0x2020Sub2;
        private ParameterControl parameterControl0x2020Sub4;
        private ParameterControl parameterControl0x2020Sub3;
        /// <summary>
        /// Watches I2372:9, the same parameter that parameterControl0x2372Sub9 displays, and its
        /// results decide whether panelSystembusSlave is visible.
        /// </summary>
        private ParameterValueComponent parameterValueComponent0x2372Sub9;
        private NavigationControl navigationControl1;

        public CommunicationControl()
        {
            this.InitializeComponent();
        }

        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);
            // "PdIdCommunication" identifies this page within the main dialog list that Defines
            // builds for the device.
            this.navigationControl1.Initialize(device, container, "PdIdCommunication", new Defines().GetMainDialogs(device));
            // Widens the page to fit the navigation bar plus a 10-pixel margin, then pins that
            // size as the minimum so the bar is never clipped. A narrower bar leaves the size
            // unchanged.
            if (this.navigationControl1.Width > base.Width)
            {
                base.Width = this.navigationControl1.Width + 10;
                // Reads Size after Width has changed, so the minimum includes the added width.
                this.MinimumSize = base.Size;
            }
            this.devicei900VisualizationControl.Initialize(device);
            // Only this link's text comes from Defines. The other two links keep the text from the
            // resource file.
            this.linkLabelOnboardEtherCAT.Text = Defines.GetDisplayName("PdIdOnboardEtherCAT");
            // Each link's Tag holds the dialog id that linkLabel_LinkClicked passes to NavigateTo.
            // A link without a Tag does nothing when clicked.
            this.linkLabelFieldbus.Tag = "PdIdFieldbus";
            this.linkLabelOnboardEtherCAT.Tag = "PdIdOnboardEtherCAT";
            this.linkLabelEngineeringPort.Tag = "PdIdEngineeringPort";
        }

        public override void OnShow()
        {
            // The picture is notified before the base class when the page is shown, and the same
            // order is used in OnHide.
            this.devicei900VisualizationControl.OnShow();
            base.OnShow();
        }

        public override void OnHide()
        {
            this.devicei900VisualizationControl.OnHide();
            base.OnHide();
        }

        /// <summary>
        /// Handles results for I231F:1, not Sub2. A null result or an error returns without
        /// changing the panel, so it keeps its last visibility.
        /// </summary>
        private void parameterValueComponent_0x231FSub2_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            bool profinetVisible = false;
            // The guard tests Value, but the comparison below reads DeviceValue, which is a
            // separate property.
            if (((e == null) || (e.ParameterResult == null)) || ((e.ParameterResult.ParameterValue == null) || (e.ParameterResult.ParameterValue.Value == null)))
            {
                return;
            }
            if (!e.ParameterResult.HasError)
            {
                // The panel shows only for a verified device value of 0x52. Any other value, or an
                // unverified one, hides it.
                if (e.ParameterResult.ParameterValue.IsVerified && (Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue) == 0x52))
                {
                    profinetVisible = true;
                }
                // This runs inside the no-error branch, so a result with an error leaves
                // panelProfinet as it was.
                this.panelProfinet.Visible = profinetVisible;
            }
        }

        /// <summary>
        /// One handler is shared by all three links, and each link's Tag selects the target page.
        /// </summary>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (sender != null)
            {
                LinkLabel label = sender as LinkLabel;
                if (label != null)
                {
                    if (label.Tag != null)
                    {
                        // The Tag values set in Initialize are strings, so ToString returns the
                        // dialog id unchanged.
                        base.ParameterDialogContainer.NavigateTo(label.Tag.ToString());
                    }
                }
            }
        }

        private void parameterValueComponent0x2372Sub9_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Hides the panel first, so a null, failed or unverified result leaves it hidden. Only
            // a verified device value of 0 shows it.
            this.panelSystembusSlave.Visible = false;
            if (((e == null) || (e.ParameterResult == null)) || ((e.ParameterResult.ParameterValue == null) || (e.ParameterResult.ParameterValue.Value == null)))
            {
                return;
            }
            if (!e.ParameterResult.HasError)
            {
                // Convert.ToInt32 brings the device value to an int before the comparison, so any
                // numeric type it accepts is compared by value.
                if (e.ParameterResult.ParameterValue.IsVerified && (Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue) == 0))
                {
                    this.panelSystembusSlave.Visible = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                // Disposes the two value components held by the container, which also drops their
                // ParameterResultNotified sources.
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// After adding the controls, each SetChildIndex call moves one control to index 0, the top
        /// of the z-order. Because navigationControl1 is moved last, it ends up in front of every
        /// other control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommunicationControl));
            this.referenceNumber1 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumber3 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumber2 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.label1 = new System.Windows.Forms.Label();
            this.referenceNumberControl1 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.linkLabelFieldbus = new System.Windows.Forms.LinkLabel();
            this.panelProfinet = new System.Windows.Forms.Panel();
            this.parameterControl0x2382Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2382Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2382Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2382Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2382Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x231FSub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelOnboardEtherCAT = new System.Windows.Forms.LinkLabel();
            this.referenceNumberControl2 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.linkLabelEngineeringPort = new System.Windows.Forms.LinkLabel();
            this.referenceNumberControl3 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterValueComponent_0x231FSub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterControl0x2452Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2452Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2452Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2372Sub9 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelSystembusSlave = new System.Windows.Forms.Panel();
            this.parameterControl0x2020Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2020Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2020Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponent0x2372Sub9 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.devicei900VisualizationControl = new Devicei900VisualizationControl();
            this.navigationControl1 = new Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation.NavigationControl();
            this.panelProfinet.SuspendLayout();
            this.panelSystembusSlave.SuspendLayout();
            this.SuspendLayout();
            // 
            // referenceNumber1
            // 
            resources.ApplyResources(this.referenceNumber1, "referenceNumber1");
            this.referenceNumber1.Name = "referenceNumber1";
            this.referenceNumber1.ReferenceNumber = 1;
            // 
            // referenceNumber3
            // 
            resources.ApplyResources(this.referenceNumber3, "referenceNumber3");
            this.referenceNumber3.Name = "referenceNumber3";
            this.referenceNumber3.ReferenceNumber = 3;
            // 
            // referenceNumber2
            // 
            resources.ApplyResources(this.referenceNumber2, "referenceNumber2");
            this.referenceNumber2.Name = "referenceNumber2";
            this.referenceNumber2.ReferenceNumber = 2;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // referenceNumberControl1
            // 
            resources.ApplyResources(this.referenceNumberControl1, "referenceNumberControl1");
            this.referenceNumberControl1.Name = "referenceNumberControl1";
            this.referenceNumberControl1.ReferenceNumber = 1;
            // 
            // linkLabelFieldbus
            // 
            resources.ApplyResources(this.linkLabelFieldbus, "linkLabelFieldbus");
            this.linkLabelFieldbus.Name = "linkLabelFieldbus";
            this.linkLabelFieldbus.TabStop = true;
            this.linkLabelFieldbus.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // panelProfinet
            // 
            this.panelProfinet.Controls.Add(this.parameterControl0x2382Sub4);
            this.panelProfinet.Controls.Add(this.parameterControl0x2382Sub1);
            this.panelProfinet.Controls.Add(this.parameterControl0x2382Sub5);
            this.panelProfinet.Controls.Add(this.parameterControl0x2382Sub3);
            this.panelProfinet.Controls.Add(this.parameterControl0x2382Sub2);
            resources.ApplyResources(this.panelProfinet, "panelProfinet");
            this.panelProfinet.Name = "panelProfinet";
            // 
            // parameterControl0x2382Sub4
            // 
            this.parameterControl0x2382Sub4.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2382Sub4, "parameterControl0x2382Sub4");
            this.parameterControl0x2382Sub4.Name = "parameterControl0x2382Sub4";
            this.parameterControl0x2382Sub4.ParameterId = "I2382:4";
            this.parameterControl0x2382Sub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2382Sub1
            // 
            this.parameterControl0x2382Sub1.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2382Sub1, "parameterControl0x2382Sub1");
            this.parameterControl0x2382Sub1.Name = "parameterControl0x2382Sub1";
            this.parameterControl0x2382Sub1.ParameterId = "I2382:1";
            this.parameterControl0x2382Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2382Sub5
            // 
            this.parameterControl0x2382Sub5.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2382Sub5, "parameterControl0x2382Sub5");
            this.parameterControl0x2382Sub5.Name = "parameterControl0x2382Sub5";
            this.parameterControl0x2382Sub5.ParameterId = "I2382:5";
            this.parameterControl0x2382Sub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2382Sub3
            // 
            this.parameterControl0x2382Sub3.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2382Sub3, "parameterControl0x2382Sub3");
            this.parameterControl0x2382Sub3.Name = "parameterControl0x2382Sub3";
            this.parameterControl0x2382Sub3.ParameterId = "I2382:3";
            this.parameterControl0x2382Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2382Sub2
            // 
            this.parameterControl0x2382Sub2.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2382Sub2, "parameterControl0x2382Sub2");
            this.parameterControl0x2382Sub2.Name = "parameterControl0x2382Sub2";
            this.parameterControl0x2382Sub2.ParameterId = "I2382:2";
            this.parameterControl0x2382Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x231FSub2
            // 
            this.parameterControl0x231FSub2.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x231FSub2, "parameterControl0x231FSub2");
            this.parameterControl0x231FSub2.Name = "parameterControl0x231FSub2";
            this.parameterControl0x231FSub2.ParameterId = "I231F:2";
            this.parameterControl0x231FSub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabelOnboardEtherCAT
            // 
            resources.ApplyResources(this.linkLabelOnboardEtherCAT, "linkLabelOnboardEtherCAT");
            this.linkLabelOnboardEtherCAT.Name = "linkLabelOnboardEtherCAT";
            this.linkLabelOnboardEtherCAT.TabStop = true;
            this.linkLabelOnboardEtherCAT.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // referenceNumberControl2
            // 
            resources.ApplyResources(this.referenceNumberControl2, "referenceNumberControl2");
            this.referenceNumberControl2.Name = "referenceNumberControl2";
            this.referenceNumberControl2.ReferenceNumber = 2;
            // 
            // linkLabelEngineeringPort
            // 
            resources.ApplyResources(this.linkLabelEngineeringPort, "linkLabelEngineeringPort");
            this.linkLabelEngineeringPort.Name = "linkLabelEngineeringPort";
            this.linkLabelEngineeringPort.TabStop = true;
            this.linkLabelEngineeringPort.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // referenceNumberControl3
            // 
            resources.ApplyResources(this.referenceNumberControl3, "referenceNumberControl3");
            this.referenceNumberControl3.Name = "referenceNumberControl3";
            this.referenceNumberControl3.ReferenceNumber = 3;
            // 
            // parameterValueComponent_0x231FSub1
            // 
            this.parameterValueComponent_0x231FSub1.ParameterId = "I231F:1";
            this.parameterValueComponent_0x231FSub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_0x231FSub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_0x231FSub2_ParameterResultNotified);
            // 
            // parameterControl0x2452Sub1
            // 
            this.parameterControl0x2452Sub1.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2452Sub1, "parameterControl0x2452Sub1");
            this.parameterControl0x2452Sub1.Name = "parameterControl0x2452Sub1";
            this.parameterControl0x2452Sub1.ParameterId = "I2452:1";
            this.parameterControl0x2452Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2452Sub3
            // 
            this.parameterControl0x2452Sub3.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2452Sub3, "parameterControl0x2452Sub3");
            this.parameterControl0x2452Sub3.Name = "parameterControl0x2452Sub3";
            this.parameterControl0x2452Sub3.ParameterId = "I2452:3";
            this.parameterControl0x2452Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2452Sub2
            // 
            this.parameterControl0x2452Sub2.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2452Sub2, "parameterControl0x2452Sub2");
            this.parameterControl0x2452Sub2.Name = "parameterControl0x2452Sub2";
            this.parameterControl0x2452Sub2.ParameterId = "I2452:2";
            this.parameterControl0x2452Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2372Sub9
            // 
            this.parameterControl0x2372Sub9.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2372Sub9, "parameterControl0x2372Sub9");
            this.parameterControl0x2372Sub9.Name = "parameterControl0x2372Sub9";
            this.parameterControl0x2372Sub9.ParameterId = "I2372:9";
            this.parameterControl0x2372Sub9.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelSystembusSlave
            // 
            this.panelSystembusSlave.Controls.Add(this.parameterControl0x2020Sub2);
            this.panelSystembusSlave.Controls.Add(this.parameterControl0x2020Sub4);
            this.panelSystembusSlave.Controls.Add(this.parameterControl0x2020Sub3);
            resources.ApplyResources(this.panelSystembusSlave, "panelSystembusSlave");
            this.panelSystembusSlave.Name = "panelSystembusSlave";
            // 
            // parameterControl0x2020Sub2
            // 
            this.parameterControl0x2020Sub2.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2020Sub2, "parameterControl0x2020Sub2");
            this.parameterControl0x2020Sub2.Name = "parameterControl0x2020Sub2";
            this.parameterControl0x2020Sub2.ParameterId = "I2020:2";
            this.parameterControl0x2020Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2020Sub4
            // 
            this.parameterControl0x2020Sub4.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2020Sub4, "parameterControl0x2020Sub4");
            this.parameterControl0x2020Sub4.Name = "parameterControl0x2020Sub4";
            this.parameterControl0x2020Sub4.ParameterId = "I2020:4";
            this.parameterControl0x2020Sub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2020Sub3
            // 
            this.parameterControl0x2020Sub3.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2020Sub3, "parameterControl0x2020Sub3");
            this.parameterControl0x2020Sub3.Name = "parameterControl0x2020Sub3";
            this.parameterControl0x2020Sub3.ParameterId = "I2020:3";
            this.parameterControl0x2020Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterValueComponent0x2372Sub9
            // 
            this.parameterValueComponent0x2372Sub9.ParameterId = "I2372:9";
            this.parameterValueComponent0x2372Sub9.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2372Sub9.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2372Sub9_ParameterResultNotified);
            // 
            // devicei900VisualizationControl
            // 
            resources.ApplyResources(this.devicei900VisualizationControl, "devicei900VisualizationControl");
            this.devicei900VisualizationControl.Name = "devicei900VisualizationControl";
            // 
            // navigationControl1
            // 
            resources.ApplyResources(this.navigationControl1, "navigationControl1");
            this.navigationControl1.Name = "navigationControl1";
            // 
            // CommunicationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navigationControl1);
            this.Controls.Add(this.panelSystembusSlave);
            this.Controls.Add(this.parameterControl0x2372Sub9);
            this.Controls.Add(this.parameterControl0x2452Sub1);
            this.Controls.Add(this.parameterControl0x2452Sub3);
            this.Controls.Add(this.parameterControl0x2452Sub2);
            this.Controls.Add(this.linkLabelEngineeringPort);
            this.Controls.Add(this.referenceNumberControl3);
            this.Controls.Add(this.linkLabelOnboardEtherCAT);
            this.Controls.Add(this.referenceNumberControl2);
            this.Controls.Add(this.parameterControl0x231FSub2);
            this.Controls.Add(this.panelProfinet);
            this.Controls.Add(this.linkLabelFieldbus);
            this.Controls.Add(this.referenceNumberControl1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.referenceNumber3);
            this.Controls.Add(this.referenceNumber2);
            this.Controls.Add(this.referenceNumber1);
            this.Controls.Add(this.devicei900VisualizationControl);
            this.Name = "CommunicationControl";
            this.Controls.SetChildIndex(this.devicei900VisualizationControl, 0);
            this.Controls.SetChildIndex(this.referenceNumber1, 0);
            this.Controls.SetChildIndex(this.referenceNumber2, 0);
            this.Controls.SetChildIndex(this.referenceNumber3, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.referenceNumberControl1, 0);
            this.Controls.SetChildIndex(this.linkLabelFieldbus, 0);
            this.Controls.SetChildIndex(this.panelProfinet, 0);
            this.Controls.SetChildIndex(this.parameterControl0x231FSub2, 0);
            this.Controls.SetChildIndex(this.referenceNumberControl2, 0);
            this.Controls.SetChildIndex(this.linkLabelOnboardEtherCAT, 0);
            this.Controls.SetChildIndex(this.referenceNumberControl3, 0);
            this.Controls.SetChildIndex(this.linkLabelEngineeringPort, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2452Sub2, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2452Sub3, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2452Sub1, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2372Sub9, 0);
            this.Controls.SetChildIndex(this.panelSystembusSlave, 0);
            this.Controls.SetChildIndex(this.navigationControl1, 0);
            this.panelProfinet.ResumeLayout(false);
            this.panelSystembusSlave.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
