/*
 * Shows the device parameter I0x200C in a read-only control that takes its values from a parameter
 * monitor. The monitor is bound to the device and started on Load and stopped on FormClosing, so
 * it runs only between showing and closing the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;

namespace Lanrovel.AddIn.DeviceSafetyController
{
    #region TimersAndCountersForm

    public class TimersAndCountersForm : Form
    {
        private readonly IDevice device;
        private IContainer components;
        private ParameterMonitorComponent parameterMonitor;
        private ParameterControl parameter0x200C;

        public TimersAndCountersForm(IDevice device)
        {
            this.device = device;
            InitializeComponent();
            FormLayout.InitializeCloseDialog(this);
        }

        private void TimersAndCountersForm_Load(object sender, EventArgs e)
        {
            parameterMonitor.Initialize(device);
            parameterMonitor.Start();
        }

        private void TimersAndCountersForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            parameterMonitor.Stop();
        }

        #region Methods

        /// <summary>
        /// The monitor was created inside the components container, so disposing the container
        /// disposes the monitor too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimersAndCountersForm));
            this.parameterMonitor = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.parameter0x200C = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.SuspendLayout();
            // 
            // parameter0x200C
            // 
            this.parameter0x200C.AllowEdit = false;
            resources.ApplyResources(this.parameter0x200C, "parameter0x200C");
            this.parameter0x200C.Name = "parameter0x200C";
            this.parameter0x200C.ParameterId = "I0x200C";
            this.parameter0x200C.ParameterMonitor = this.parameterMonitor;
            // 
            // TimersAndCountersForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.parameter0x200C);
            this.Name = "TimersAndCountersForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TimersAndCountersForm_FormClosing);
            this.Load += new System.EventHandler(this.TimersAndCountersForm_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }

    #endregion
}
