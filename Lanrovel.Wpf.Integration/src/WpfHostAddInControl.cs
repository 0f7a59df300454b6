/*
 * Wraps a WPF control in a Windows Forms user control so it can act as an add-in control. The WPF
 * control becomes the child of the designer-created element host, and the control returns itself
 * as its Forms control. Optional show and hide callbacks run when the control is notified, and
 * command keys pass through an interop helper first.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;

using Lanrovel.Gui.Common;
using Lanrovel.Model.AddInManagement;

namespace Lanrovel.Wpf.Integration
{
    public partial class WpfHostAddInControl : System.Windows.Forms.UserControl, IAddInControl
    {
        public WpfHostAddInControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the element host exists before the WPF
        /// control is assigned as its child.
        /// </summary>
        public WpfHostAddInControl(IAddInControlDescription addInControlDescription, System.Windows.Controls.Control control) : this()
        {
            AddInControlDescription = addInControlDescription;
            elementHost.Child = control;
        }

        public WpfHostAddInControl(IAddInControlDescription addInControlDescription, System.Windows.Controls.Control control, Action showAction, Action hideAction) : this(addInControlDescription, control)
        {
            ShowAction = showAction;
            HideAction = hideAction;
        }

        public System.Windows.Forms.Control AddInControl
        {
            get
            {
                return this;
            }
        }

        public IAddInControlDescription AddInControlDescription { get; }

        /// <summary>
        /// Does nothing if no show action was supplied, as with the two-argument constructor.
        /// </summary>
        public void OnShowAddInControl()
        {
            ShowAction?.Invoke();
        }

        public void OnHideAddInControl()
        {
            HideAction?.Invoke();
        }

        protected override bool ProcessCmdKey(ref Message msg, System.Windows.Forms.Keys keys)
        {
            // The message is passed by reference, so any change the helper makes is what the base
            // key processing sees.
            WpfWinFormsInteropHelper.UpdateMessageIfNecessary(ref msg, keys);
            return base.ProcessCmdKey(ref msg, keys);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Designer components are disposed only when disposing is true, but the base
                // dispose runs in both cases.
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private Action ShowAction { get; }

        private Action HideAction { get; }
    }
}
