/*
 * Shows three drive parameters, "C57:1", "C88" and "C22", as read-only rows in one group box. All
 * three rows are bound through one ParameterMonitorComponent, which is given the control's own
 * components container, and Dispose tears that container down.
 */
namespace LoadIdentificationAddIn.GUI
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Lanrovel.Gui.ParameterToolbox;
    using LoadIdentificationAddIn.Devices;

    /// <summary>
    /// The 9400's settings panel: the drive values the identification runs with (maximum torque,
    /// rated and maximum current), read-only and bound through ParamMonitor.
    /// </summary>
    public class IdentificationControl9400 : UserControl
    {
        public IdentificationDevice9400 IdentificationDevice;
        public ParameterMonitorComponent ParamMonitor;
        private readonly IContainer components = new Container();

        public IdentificationControl9400()
        {
            ParamMonitor = new ParameterMonitorComponent(components);
            var group = new GroupBox { Text = "Mechanical settings", Location = new Point(3, 3), Size = new Size(420, 110) };
            string[] parameters = { "C57:1", "C88", "C22" };
            // Rows are 28 pixels apart: i = 0, 1, 2 puts them at y = 19, 47 and 75. The last row
            // is 24 high, so it ends at 99, inside the 110-pixel group.
            for (int i = 0; i < parameters.Length; i++)
                group.Controls.Add(new ParameterControl { ParameterId = parameters[i], ParameterMonitor = ParamMonitor, AllowEdit = false, Location = new Point(6, 19 + 28 * i), Size = new Size(400, 24) });
            Controls.Add(group);
            Size = new Size(430, 120);
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, not from the finalizer, where
            // the objects it holds may already be gone.
            if (disposing)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
