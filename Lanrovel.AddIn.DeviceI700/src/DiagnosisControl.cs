/*
 * Builds a diagnosis tab that stacks one axis view per axis in a scrolling panel. Initialize must
 * run first: it stores the device that the axis views and both option dialogs use, and it adds the
 * axis views. Showing the tab starts polling on every axis view, and hiding it stops them. The
 * option buttons open the logbook or an I/O monitor window.
 */
using System.Windows.Forms;
using Lanrovel.AddIn.DeviceI700.Logbook;
using Lanrovel.Gui.DiagnosisControl;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;

namespace Lanrovel.AddIn.DeviceI700
{
    /// <summary>
    /// The i700 diagnosis tab (written for the build: the part holds only its axis view): one
    /// <see cref="DiagnosisAxisControl"/> per axis, the second reading its parameters 0x800 higher; its
    /// buttons open the logbook and the I/O terminals.
    /// </summary>
    public class DiagnosisControl : DiagnosisMainControl
    {
        private const int AxisBOffset = 0x800;

        private readonly FlowLayoutPanel axesPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, Name = "axesPanel" };
        private IDevice device;

        public DiagnosisControl()
        {
            this.FieldBusDiagnosisVisible = false;
            this.Controls.Add(this.axesPanel);
            // Docking is laid out by z-order, so bringing the fill panel to the front lets it take
            // only the space left by the base control's docked items.
            this.axesPanel.BringToFront();
        }

        internal void Initialize(IAddInControlDescription controlDescription, IDevice context, bool isDoubleAxis)
        {
            this.AddInControlDescription = controlDescription;
            this.device = context;
            // Initialize never clears the panel, so a second call would add a second set of axis
            // views.
            this.AddAxis(0);
            if (isDoubleAxis)
            {
                this.AddAxis(AxisBOffset);
            }
        }

        public override void OnShowAddInControl()
        {
            // Only AddAxis adds children, so every control in the panel is an axis view. Before
            // Initialize the panel is empty and nothing starts.
            foreach (DiagnosisAxisControl axis in this.axesPanel.Controls)
            {
                axis.Start();
            }
        }

        public override void OnHideAddInControl()
        {
            foreach (DiagnosisAxisControl axis in this.axesPanel.Controls)
            {
                axis.Stop();
            }
        }

        protected override void OnDiagnosisOptionButtonClick(DiagnosisOption option)
        {
            if (option == DiagnosisOption.Logbook)
            {
                new LogbookForm(this.device).Show(this);
            }
            else if (option == DiagnosisOption.IOTerminal)
            {
                var maker = new DeviceI700IOControlMaker();
                var monitor = maker.GetControl(this.device);
                // A new modeless window opens on each click, so repeated clicks give several
                // monitors.
                var form = new Form { Text = maker.Title, Width = 600, Height = 400 };
                monitor.Initialize(this.device);
                monitor.DiagnosisMonitorControl.Dock = DockStyle.Fill;
                form.Controls.Add(monitor.DiagnosisMonitorControl);
                // The monitor polls only between showing and closing its own window.
                form.Shown += (sender, e) => monitor.StartControl();
                form.FormClosing += (sender, e) => monitor.StopControl();
                form.Show(this);
            }
        }

        private void AddAxis(int offset)
        {
            var axis = new DiagnosisAxisControl();
            axis.SetOffset(offset);
            // Reads the device field, so Initialize must store the device before it adds any axis.
            axis.Initialize(this.device);
            this.axesPanel.Controls.Add(axis);
        }
    }
}
