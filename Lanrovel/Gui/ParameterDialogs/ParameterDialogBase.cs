namespace Lanrovel.Gui.ParameterDialogs
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.Model.Device;

    /// <summary>
    /// Base of the parameter dialogs: ties the dialog's parameter monitors (and through them its
    /// parameter controls) to the device's parameters while the dialog is shown.
    /// </summary>
    public class ParameterDialogBase : UserControl
    {
        private List<IParameterMonitor> parameterMonitors = new List<IParameterMonitor>();

        /// <summary>
        /// The dialog's own parameter monitor, which the dialogs' designers hand to their parameter controls.
        /// </summary>
        protected ParameterMonitorComponent parameterMonitorComponent = new ParameterMonitorComponent();

        public IDevice Device { get; private set; }

        public IParameterDialogDescription Description { get; private set; }

        public IParameterDialogContainer ParameterDialogContainer { get; private set; }

        /// <summary>
        /// Gets the items the dialog adds to its container's tool strip.
        /// </summary>
        public virtual IEnumerable<ToolStripItem> ToolStripItems => Enumerable.Empty<ToolStripItem>();

        /// <summary>
        /// Binds the dialog to the device: the dialog's own parameter monitor resolves its controls'
        /// parameters on this device. The dialog's further monitors are the dialog's to bind once its
        /// controls are set up (the analog output page hands its min/max controls the device first);
        /// those it leaves unbound are bound when it is first shown.
        /// </summary>
        public virtual void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            this.Device = device;
            this.Description = description;
            this.ParameterDialogContainer = container;
            this.parameterMonitors = this.FindParameterMonitors();
            this.parameterMonitorComponent.Initialize(device);
        }

        /// <summary>
        /// Called when the dialog becomes visible: the monitors start to deliver values.
        /// </summary>
        public virtual void OnShow()
        {
            foreach (var monitor in this.parameterMonitors)
            {
                if (monitor.Device == null)
                {
                    monitor.Initialize(this.Device);
                }

                monitor.Start();
            }
        }

        /// <summary>
        /// Called when the dialog is hidden: the monitors stop.
        /// </summary>
        public virtual void OnHide()
        {
            foreach (var monitor in this.parameterMonitors)
            {
                monitor.Stop();
            }
        }

        /// <summary>
        /// Called when the device's write protection changes.
        /// </summary>
        public virtual void OnUpdateWriteProtectionState()
        {
        }

        /// <summary>
        /// Creates a button of the dialog's tool strip items: the text as its tool tip, the image shown.
        /// </summary>
        protected static ToolStripButton CreateToolStripButton(string text, System.Drawing.Image image, System.EventHandler click)
        {
            return new ToolStripButton(text, image, click) { DisplayStyle = ToolStripItemDisplayStyle.Image, ToolTipText = text };
        }

        /// <summary>
        /// The monitors are the designer's fields of the dialog classes.
        /// </summary>
        private List<IParameterMonitor> FindParameterMonitors()
        {
            var result = new List<IParameterMonitor> { this.parameterMonitorComponent };
            for (var type = this.GetType(); type != null && type != typeof(ParameterDialogBase); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (typeof(IParameterMonitor).IsAssignableFrom(field.FieldType)
                        && field.GetValue(this) is IParameterMonitor monitor
                        && !result.Contains(monitor))
                    {
                        result.Add(monitor);
                    }
                }
            }

            return result;
        }
    }
}
