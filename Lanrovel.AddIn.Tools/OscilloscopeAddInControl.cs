using System;
using System.Windows.Forms;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Oscilloscope2.Contracts;

namespace Lanrovel.AddIn.Tools
{
    /// <summary>
    /// The oscilloscope tab: the view of the device's oscilloscope tool, active while the tab is shown.
    /// </summary>
    public sealed class OscilloscopeAddInControl : IAddInControl, IDisposable
    {
        public OscilloscopeAddInControl(IAddInControlDescription controlDescription, IToolBase tool)
        {
            this.AddInControlDescription = controlDescription;
            this.Tool = tool;
            this.AddInControl = (Control)tool.OscilloscopeControl;
        }

        public IToolBase Tool { get; }

        public Control AddInControl { get; }

        public IAddInControlDescription AddInControlDescription { get; }

        public void OnShowAddInControl()
        {
            this.Tool.OscilloscopeControl.OnShowControl();
        }

        public void OnHideAddInControl()
        {
            this.Tool.OscilloscopeControl.OnHideControl();
        }

        public void Dispose()
        {
            // The view leaves its tab before the tool is cleaned up, so that a box of it that has the focus is left (and
            // writes its value) while the tool's views still stand.
            this.AddInControl.Parent?.Controls.Remove(this.AddInControl);
            this.Tool.Cleanup();
            this.AddInControl.Dispose();
        }
    }
}
