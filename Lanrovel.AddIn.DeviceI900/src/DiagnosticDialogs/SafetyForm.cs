/*
 * Shows safety diagnostics for one device in a Windows Forms dialog. It has a set of read-only
 * parameter controls fed by one shared monitor component, a button that writes the value 1 to
 * parameter 0x2110:14, and a tab control whose pages get their child controls at runtime. Callers
 * construct the form and then call Initialize with the device before showing it. Initialize binds
 * and starts the monitor, and FormClosing stops it. Which button and I/O content appear depends on
 * which parameters the device has, and the button's enabled state also depends on the application
 * mode and the connection state.
 */
using System;
using System.Windows.Forms;

using Lanrovel.Engineering;
using Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;

namespace Lanrovel.AddIn.DeviceI900.DiagnosticDialogs
{
    /// <summary>
    /// Provides the safety diagnostic dialog.
    /// </summary>
    public class SafetyForm : Form
    {
        /// <summary>
        /// Parameter I2110:14
        /// </summary>
        private IParameter parameter0x2110Sub14;

        /// <summary>
        /// Gets or sets the device to display.
        /// </summary>
        private IDevice Device { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SafetyForm" /> class.
        /// </summary>
        public SafetyForm()
        {
            // Builds only the designer controls; nothing device-specific exists until Initialize
            // runs, so the parameter controls have no device to read from before that call.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the form.
        /// </summary>
        /// <param name="device">The device.</param>
        public void Initialize(IDevice device)
        {
            // Kept in the property because the click handler later reads it to look up parameter
            // 0x2110:14 on the same device.
            Device = device;

            // The monitor must be bound to the device before Start; every designer parameter
            // control points at this one monitor, so they all begin refreshing here and keep going
            // until FormClosing stops it.
            this.parameterMonitorComponent.Initialize(device);
            this.parameterMonitorComponent.Start();

            // The button is shown only if the device has 0x2110:14, the same parameter the click
            // handler writes.
            if (Defines.ExistsParameter(device, new IndexId(0x2110, 14)) == true)
            {
                this.buttonDeleteHomePosition.Visible = true;

                // Either service may be null; each check below tests for null first, so a missing
                // service simply skips that check rather than disabling the button.
                var applicationController = SystemManager.GetService<IApplicationController>();
                var connectionManager = SystemManager.GetService<IConnectionManager>();

                // Online mode disables the button whatever the connection state. Because of the
                // else-if, the connection state is only consulted outside online mode. With
                // neither service available, or in offline mode with the device connected, the
                // button keeps its designer enabled state.
                if (applicationController != null && applicationController.Switches == ApplicationSwitches.OnlineMode)
                {
                    this.buttonDeleteHomePosition.Enabled = false;
                }
                else if (connectionManager != null && connectionManager.GetConnectionState(Device) != ConnectionState.Connected)
                {
                    this.buttonDeleteHomePosition.Enabled = false;
                }
            }
            else
            {
                this.buttonDeleteHomePosition.Visible = false;
            }

            // Content for the I/O page is built only if the device has parameter 0x211B:0;
            // otherwise the page is left empty.
            if (Defines.ExistsParameter(Device, new IndexId(0x211B, 0)) == true)
            {
                this.tabPageIo.Visible = true;

                // Each child control is created in code, added to its page, placed at the page
                // origin, and only then given the device; each Initialize call adds another new
                // control to the page.
                var ioControl = new DiagnosticDialogs.SafetyControls.IoControl();
                this.tabPageIo.Controls.Add(ioControl);
                ioControl.Location = new System.Drawing.Point(0, 0);
                ioControl.Initialize(Device);
            }
            else
            {
                this.tabPageIo.Visible = false;
            }

            // Unlike the I/O page, the function status, process data and logbook pages get their
            // controls on every Initialize call, with no parameter check.
            this.tabPageFunctionStatus.Visible = true;

            var functionStatusControl = new DiagnosticDialogs.SafetyControls.FunctionStatusControl();
            this.tabPageFunctionStatus.Controls.Add(functionStatusControl);
            functionStatusControl.Location = new System.Drawing.Point(0, 0);
            functionStatusControl.Initialize(Device);

            this.tabPageProcessData.Visible = true;

            var processDataControl = new DiagnosticDialogs.SafetyControls.ProcessDataControl();
            this.tabPageProcessData.Controls.Add(processDataControl);
            processDataControl.Location = new System.Drawing.Point(0, 0);
            processDataControl.Initialize(Device);

            this.tabPageLogbook.Visible = true;

            var logbookControl = new SafetyControls.LogbookControl();
            this.tabPageLogbook.Controls.Add(logbookControl);
            logbookControl.Location = new System.Drawing.Point(0, 0);
            logbookControl.Initialize(Device);
        }

        /// <summary>
        /// Handles the FormClosing event of the SafetyForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs" /> instance containing the event data.</param>
        private void SafetyForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pairs with Start in Initialize; without it the monitor would keep running after the
            // dialog closes until it is disposed.
            this.parameterMonitorComponent.Stop();
        }

        /// <summary>
        /// Handles the Click event of the buttonDeleteHomePosition control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void buttonDeleteHomePosition_Click(object sender, EventArgs e)
        {
            // With no parameter manager service the click does nothing.
            var parameterManager = SystemManager.GetService<IParameterManager>();

            if (parameterManager == null)
            {
                return;
            }

            // The parameter is looked up again on every click and cached in the field; a null
            // result, such as for a device without 0x2110:14, ends the click without writing.
            this.parameter0x2110Sub14 = parameterManager.GetParameter(Device, new IndexId(0x2110, 14));
            if (parameter0x2110Sub14 != null)
            {
                // Convert.ChangeType turns the Int32 value 1 into the parameter's own data type
                // using the invariant culture. For example, a Byte parameter receives (byte)1 and
                // a Double receives 1.0; a target type with no conversion from Int32 makes
                // ChangeType throw.
                var homePositionValueX = parameterManager.CreateParameterValue(parameter0x2110Sub14, Convert.ChangeType(1, parameter0x2110Sub14.ValueDataType, System.Globalization.CultureInfo.InvariantCulture), null);
                if (homePositionValueX != null)
                {
                    // The write happens only when the manager could build a value object for the
                    // parameter.
                    parameterManager.Write(homePositionValueX);
                }
            }
        }

        #region private member variables

        /// <summary>
        /// Generated, required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The parameter monitor component.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponent;

        /// <summary>
        /// Parameter control for I287B:3.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x287BSub3;

        /// <summary>
        /// Parameter control for I287C:2.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x287CSub2;

        /// <summary>
        /// Parameter control for I603F:0.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x603FSub0;

        /// <summary>
        /// Parameter control for I6041:0.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x6041Sub0;

        /// <summary>
        /// Parameter control for I2132:0.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2132Sub0;

        /// <summary>
        /// Parameter control for I2115:1.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2115Sub1;

        /// <summary>
        /// Parameter control for I2114:1.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2114Sub1;

        /// <summary>
        /// Parameter control for I212C:1.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x212CSub1;

        /// <summary>
        /// Parameter control for IE901:2.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0xE901Sub2;

        /// <summary>
        /// Parameter control for I2115:2.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2115Sub2;

        /// <summary>
        /// The button to delete the home position.
        /// </summary>
        private System.Windows.Forms.Button buttonDeleteHomePosition;

        /// <summary>
        /// The tab control.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlIo;

        /// <summary>
        /// The I/O tab page.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageIo;

        /// <summary>
        /// The function status tab page.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageFunctionStatus;

        /// <summary>
        /// The process data tab page.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageProcessData;

        /// <summary>
        /// The logbook tab page.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageLogbook;

        #endregion



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The monitor component was created with this components container, so disposing the
            // container here also disposes the monitor.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SafetyForm));
            this.parameterMonitorComponent = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.parameterControl0x287BSub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x287CSub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x603FSub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x6041Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2132Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2115Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2114Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x212CSub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0xE901Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2115Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.buttonDeleteHomePosition = new System.Windows.Forms.Button();
            this.tabControlIo = new System.Windows.Forms.TabControl();
            this.tabPageIo = new System.Windows.Forms.TabPage();
            this.tabPageFunctionStatus = new System.Windows.Forms.TabPage();
            this.tabPageProcessData = new System.Windows.Forms.TabPage();
            this.tabPageLogbook = new System.Windows.Forms.TabPage();
            this.tabControlIo.SuspendLayout();
            this.SuspendLayout();
            // 
            // parameterControl0x287BSub3
            // 
            this.parameterControl0x287BSub3.AllowEdit = false;
            this.parameterControl0x287BSub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutType.Simple;
            resources.ApplyResources(this.parameterControl0x287BSub3, "parameterControl0x287BSub3");
            this.parameterControl0x287BSub3.Name = "parameterControl0x287BSub3";
            this.parameterControl0x287BSub3.ParameterId = "I287B:3";
            this.parameterControl0x287BSub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x287CSub2
            // 
            this.parameterControl0x287CSub2.AllowEdit = false;
            this.parameterControl0x287CSub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutType.Simple;
            resources.ApplyResources(this.parameterControl0x287CSub2, "parameterControl0x287CSub2");
            this.parameterControl0x287CSub2.Name = "parameterControl0x287CSub2";
            this.parameterControl0x287CSub2.ParameterId = "I287C:2";
            this.parameterControl0x287CSub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x603FSub0
            // 
            this.parameterControl0x603FSub0.AllowEdit = false;
            this.parameterControl0x603FSub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutType.Simple;
            resources.ApplyResources(this.parameterControl0x603FSub0, "parameterControl0x603FSub0");
            this.parameterControl0x603FSub0.Name = "parameterControl0x603FSub0";
            this.parameterControl0x603FSub0.ParameterId = "I603F:0";
            this.parameterControl0x603FSub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x6041Sub0
            // 
            this.parameterControl0x6041Sub0.AllowEdit = false;
            this.parameterControl0x6041Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutType.Simple;
            resources.ApplyResources(this.parameterControl0x6041Sub0, "parameterControl0x6041Sub0");
            this.parameterControl0x6041Sub0.Name = "parameterControl0x6041Sub0";
            this.parameterControl0x6041Sub0.ParameterId = "I6041:0";
            this.parameterControl0x6041Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2132Sub0
            // 
            this.parameterControl0x2132Sub0.AllowEdit = false;
            this.parameterControl0x2132Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutType.Simple;
            resources.ApplyResources(this.parameterControl0x2132Sub0, "parameterControl0x2132Sub0");
            this.parameterControl0x2132Sub0.Name = "parameterControl0x2132Sub0";
            this.parameterControl0x2132Sub0.ParameterId = "I2132:0";
            this.parameterControl0x2132Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2115Sub1
            // 
            this.parameterControl0x2115Sub1.AllowEdit = false;
            this.parameterControl0x2115Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutType.Simple;
            resources.ApplyResources(this.parameterControl0x2115Sub1, "parameterControl0x2115Sub1");
            this.parameterControl0x2115Sub1.Name = "parameterControl0x2115Sub1";
            this.parameterControl0x2115Sub1.ParameterId = "I2115:1";
            this.parameterControl0x2115Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2114Sub1
            // 
            this.parameterControl0x2114Sub1.AllowEdit = false;
            this.parameterControl0x2114Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutType.Simple;
            resources.ApplyResources(this.parameterControl0x2114Sub1, "parameterControl0x2114Sub1");
            this.parameterControl0x2114Sub1.Name = "parameterControl0x2114Sub1";
            this.parameterControl0x2114Sub1.ParameterId = "I2114:1";
            this.parameterControl0x2114Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x212CSub1
            // 
            this.parameterControl0x212CSub1.AllowEdit = false;
            this.parameterControl0x212CSub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutType.Simple;
            resources.ApplyResources(this.parameterControl0x212CSub1, "parameterControl0x212CSub1");
            this.parameterControl0x212CSub1.Name = "parameterControl0x212CSub1";
            this.parameterControl0x212CSub1.ParameterId = "I212C:1";
            this.parameterControl0x212CSub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0xE901Sub2
            // 
            this.parameterControl0xE901Sub2.AllowEdit = false;
            this.parameterControl0xE901Sub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutType.Simple;
            resources.ApplyResources(this.parameterControl0xE901Sub2, "parameterControl0xE901Sub2");
            this.parameterControl0xE901Sub2.Name = "parameterControl0xE901Sub2";
            this.parameterControl0xE901Sub2.ParameterId = "IE901:2";
            this.parameterControl0xE901Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2115Sub2
            // 
            this.parameterControl0x2115Sub2.AllowEdit = false;
            this.parameterControl0x2115Sub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutType.Simple;
            resources.ApplyResources(this.parameterControl0x2115Sub2, "parameterControl0x2115Sub2");
            this.parameterControl0x2115Sub2.Name = "parameterControl0x2115Sub2";
            this.parameterControl0x2115Sub2.ParameterId = "I2115:2";
            this.parameterControl0x2115Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // buttonDeleteHomePosition
            // 
            resources.ApplyResources(this.buttonDeleteHomePosition, "buttonDeleteHomePosition");
            this.buttonDeleteHomePosition.Name = "buttonDeleteHomePosition";
            this.buttonDeleteHomePosition.UseVisualStyleBackColor = true;
            this.buttonDeleteHomePosition.Click += new System.EventHandler(this.buttonDeleteHomePosition_Click);
            // 
            // tabControlIo
            // 
            resources.ApplyResources(this.tabControlIo, "tabControlIo");
            this.tabControlIo.Controls.Add(this.tabPageIo);
            this.tabControlIo.Controls.Add(this.tabPageFunctionStatus);
            this.tabControlIo.Controls.Add(this.tabPageProcessData);
            this.tabControlIo.Controls.Add(this.tabPageLogbook);
            this.tabControlIo.Name = "tabControlIo";
            this.tabControlIo.SelectedIndex = 0;
            // 
            // tabPageIo
            // 
            resources.ApplyResources(this.tabPageIo, "tabPageIo");
            this.tabPageIo.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageIo.Name = "tabPageIo";
            // 
            // tabPageFunctionStatus
            // 
            resources.ApplyResources(this.tabPageFunctionStatus, "tabPageFunctionStatus");
            this.tabPageFunctionStatus.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageFunctionStatus.Name = "tabPageFunctionStatus";
            // 
            // tabPageProcessData
            // 
            resources.ApplyResources(this.tabPageProcessData, "tabPageProcessData");
            this.tabPageProcessData.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageProcessData.Name = "tabPageProcessData";
            // 
            // tabPageLogbook
            // 
            resources.ApplyResources(this.tabPageLogbook, "tabPageLogbook");
            this.tabPageLogbook.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageLogbook.Name = "tabPageLogbook";
            // 
            // SafetyForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlIo);
            this.Controls.Add(this.buttonDeleteHomePosition);
            this.Controls.Add(this.parameterControl0x2115Sub1);
            this.Controls.Add(this.parameterControl0x2114Sub1);
            this.Controls.Add(this.parameterControl0x212CSub1);
            this.Controls.Add(this.parameterControl0xE901Sub2);
            this.Controls.Add(this.parameterControl0x2115Sub2);
            this.Controls.Add(this.parameterControl0x2132Sub0);
            this.Controls.Add(this.parameterControl0x6041Sub0);
            this.Controls.Add(this.parameterControl0x603FSub0);
            this.Controls.Add(this.parameterControl0x287CSub2);
            this.Controls.Add(this.parameterControl0x287BSub3);
            this.Name = "SafetyForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SafetyForm_FormClosing);
            this.tabControlIo.ResumeLayout(false);
            this.ResumeLayout(false);

        }


    }
}
