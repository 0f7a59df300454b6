/*
 * Wraps a WPF element in a Windows Forms user control so the add-in framework can show it as an
 * add-in control. The control reports itself as its AddInControl. Initialize records the
 * description and places the element inside the embedded ElementHost, and disposal detaches that
 * element and disposes the host.
 */
namespace Lanrovel.AddIn.PropertyPages
{
    using Lanrovel.Model.AddInManagement;
    using System.Windows;
    using System.Windows.Forms;

    public class AddInControlHost : UserControl, IAddInControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Integration.ElementHost elementHost;

        public AddInControlHost()
        {
            InitializeComponent();
        }

        public Control AddInControl
        {
            // Returns the host itself, so callers place this control directly.
            get { return this; }
        }

        public IAddInControlDescription AddInControlDescription { get; private set; }

        public void Initialize(IAddInControlDescription controlDescription, UIElement childElement)
        {
            AddInControlDescription = controlDescription;

            elementHost.Child = childElement;
        }

        public void OnShowAddInControl()
        {
            // add in been activated
        }

        public void OnHideAddInControl()
        {
            // addin been deactivated
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // The WPF child is detached before the host is disposed so the view is released from
            // the host; this runs only on explicit disposal, not from a finalizer.
            if (disposing)
            {
                elementHost.Child = null;
                elementHost.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Size, docking and other layout values come from the resource entries keyed "elementHost"
        /// and "$this", applied while layout is suspended.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AddInControlHost));
            elementHost = new System.Windows.Forms.Integration.ElementHost();
            SuspendLayout();
            // 
            // elementHost
            // 
            resources.ApplyResources(elementHost, "elementHost");
            elementHost.Name = "elementHost";
            elementHost.Child = null;
            // 
            // AddInControlHost
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(elementHost);
            Name = "AddInControlHost";
            ResumeLayout(false);
        }
    }
}
