/*
 * A small window holding one parameter control bound to a monitor component. The monitor runs only
 * while the window is open.
 */
namespace Lanrovel.AddIn.Device9400
{
    using System.Windows.Forms;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.Model.Device;

    /// <summary>The details of the device's current error (C166), monitored while the dialog is shown.</summary>
    internal class ErrorDetailsForm : Form
    {
        private readonly ParameterMonitorComponent parameterMonitorComponent = new ParameterMonitorComponent();
        private readonly ParameterControl parameterControlC166 = new ParameterControl { Dock = DockStyle.Top, Name = "parameterControlC166", ParameterId = "C166" };

        public ErrorDetailsForm()
        {
            Width = 600;
            Height = 150;
            // Binding the control here makes it take its values from this form's own monitor.
            parameterControlC166.ParameterMonitor = parameterMonitorComponent;
            Controls.Add(parameterControlC166);
        }

        /// <summary>
        /// Must be called before the form is shown, because OnShown starts monitoring the device
        /// given here.
        /// </summary>
        public void Initialize(IDevice device)
        {
            parameterMonitorComponent.Initialize(device);
        }

        protected override void OnShown(System.EventArgs e)
        {
            // Starting in OnShown and stopping in OnFormClosed ties monitoring to the time the
            // window is visible.
            parameterMonitorComponent.Start();
            base.OnShown(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            parameterMonitorComponent.Stop();
            base.OnFormClosed(e);
        }
    }
}
