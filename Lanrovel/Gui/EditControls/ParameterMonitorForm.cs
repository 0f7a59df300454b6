using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Gui.EditControls
{
    /// <summary>
    /// A dialog that shows some parameters of a device, one parameter control each, read while the
    /// dialog is open (the base of the diagnosis tabs' parameter dialogs).
    /// </summary>
    public class ParameterMonitorForm : Form
    {
        private readonly IDevice device;
        private readonly ParameterMonitorComponent parameterMonitor = new ParameterMonitorComponent();

        protected ParameterMonitorForm(IDevice device, string name, string text, IEnumerable<string> parameterIds)
        {
            this.device = device;
            Name = name;
            Text = text;
            ClientSize = new System.Drawing.Size(300, 260);
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true, WrapContents = false };
            foreach (var parameterId in parameterIds)
            {
                panel.Controls.Add(new ParameterControl { Name = "parameter" + parameterId, ParameterId = parameterId, ParameterMonitor = parameterMonitor, AllowEdit = false, Width = 280 });
            }

            Controls.Add(panel);
            FormLayout.InitializeCloseDialog(this);
            Load += (sender, e) =>
            {
                parameterMonitor.Initialize(this.device);
                parameterMonitor.Start();
            };
            FormClosing += (sender, e) => parameterMonitor.Stop();
        }

        /// <summary>
        /// The ids of the device's parameters of the objects that <paramref name="shows"/> chooses, as its description gives them.
        /// </summary>
        protected static IEnumerable<string> ObjectParameterIds(IDevice device, Func<IndexId, bool> shows)
        {
            return SystemManager.GetService<IParameterManager>().GetParameters(device).Select(parameter => parameter.Id).OfType<IndexId>().Where(shows).Select(id => id.IdString);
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
