/*
 * Builds a diagnosis tab that turns off the logbook, fieldbus and I/O terminal options, keeps
 * device identification, and shows five read-only parameter fields that share one
 * ParameterMonitorComponent. The monitor is bound to the device in the constructor, polls only
 * between OnShowAddInControl and OnHideAddInControl, and is disposed together with the control.
 */
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.EditControls;
using Lanrovel.Gui.DiagnosisControl;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Services.HelpManager.Utilities;

namespace Lanrovel.AddIn.DeviceSafetyController
{
    /// <summary>
    /// The diagnosis tab of a safety I/O module: its state and the error objects of both
    /// processors (the objects its error-text export names), polled while the tab is shown.
    /// </summary>
    public class DiagnosisIOControl : DiagnosisMainControl
    {
        private readonly IDevice device;
        private readonly ParameterMonitorComponent parameterMonitor = new ParameterMonitorComponent();

        public DiagnosisIOControl(IAddInControlDescription controlDescription, IDevice device)
        {
            this.device = device;
            AddInControlDescription = controlDescription;
            // The null-conditional call leaves HelpProvider null when no IHelpProviderFactory
            // service is registered.
            HelpProvider = SystemManager.GetService<IHelpProviderFactory>()?.GetDeviceHelpProvider(device);
            tsDeviceIdentification.ToolTipText = CommonResources.DiagnosisInfo;
            LogbookVisible = false;
            FieldBusDiagnosisVisible = false;
            IOTerminalVisible = false;
            DeviceIdentificationVisible = true;
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "panelParameters" };
            // Each id yields one control named after it, which keeps the control names unique;
            // AllowEdit false keeps the fields display-only.
            foreach (var parameterId in new[] { "I0x2006", "I0x2007", "I0x200A", "I0x2017", "I0x201A" })
            {
                panel.Controls.Add(new ParameterControl { Name = "parameter" + parameterId, ParameterId = parameterId, ParameterMonitor = parameterMonitor, AllowEdit = false, Width = 300 });
            }

            Controls.Add(panel);
            // Dock layout runs from the back of the z-order to the front, so bringing the fill
            // panel to the front lets it take only the space that the base control's other docked
            // children leave.
            panel.BringToFront();
            parameterMonitor.Initialize(device);
        }

        public override void OnShowAddInControl()
        {
            parameterMonitor.Start();
            base.OnShowAddInControl();
        }

        public override void OnHideAddInControl()
        {
            parameterMonitor.Stop();
            base.OnHideAddInControl();
        }

        protected override void OnDiagnosisOptionButtonClick(DiagnosisOption option)
        {
            // Only device identification is handled; any other option does nothing, and base is
            // not called.
            if (option == DiagnosisOption.DeviceIdentification)
            {
                // The using block disposes the modal form once ShowDialog returns.
                using (var form = new DeviceIdentificationForm(device))
                {
                    form.ShowDialog(this);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                parameterMonitor.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
