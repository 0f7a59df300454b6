/*
 * A fixed-border modal form showing one view above a bottom row of OK and Cancel buttons. Setting
 * View moves the view's control into the fill panel, sizes the client area to the view plus the
 * button row, and gives the view a reference back to the dialog. ShowPopupDialog clears
 * IsCommitted, asks the view to focus its default control and shows the form modally over the
 * frame's window. Only Commit, reached through OK or a direct call, sets IsCommitted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Implementations.View.Dialogs
{
    /// <summary>
    /// A modal window over the frame's window that shows one view with OK and Cancel; OK commits.
    /// </summary>
    internal class PopupDialog : Form, IViewContainerPopupDialog
    {
        private readonly IToolBase _toolBase;
        private readonly Panel _viewPanel = new Panel { Dock = DockStyle.Fill };
        private readonly FlowLayoutPanel _buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
        private readonly Button _cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        /// <summary>
        /// No DialogResult here, so OK closes the form only through Commit, which sets IsCommitted
        /// first.
        /// </summary>
        private readonly Button _okButton = new Button { Text = "OK" };
        private IPopupDialogView _view;

        public PopupDialog(IToolBase toolBase)
        {
            _toolBase = toolBase;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            _okButton.Click += (sender, e) => Commit();
            _buttonPanel.Controls.Add(_cancelButton);
            // RightToLeft flow places the first added button rightmost, so Cancel ends up to the
            // right of OK.
            _buttonPanel.Controls.Add(_okButton);
            Controls.Add(_viewPanel);
            // Added last, the button row docks first and takes the bottom; the view panel fills
            // what remains.
            Controls.Add(_buttonPanel);
            AcceptButton = _okButton;
            CancelButton = _cancelButton;
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public bool IsCommitted { get; private set; }

        public IPopupDialogView View
        {
            get { return _view; }
            set
            {
                _view = value;
                // Removes the previous view's control from the panel without disposing it.
                _viewPanel.Controls.Clear();
                if (_view is Control control)
                {
                    // The dialog takes the view's own size, read before the view fills its panel.
                    var size = new Size(Math.Max(_view.Width, 200), _view.Height + _buttonPanel.PreferredSize.Height);
                    control.Dock = DockStyle.Fill;
                    _viewPanel.Controls.Add(control);
                    // Example: a 150 by 300 view with a 35 px button row gives a 200 by 335 client
                    // area, the width raised to the minimum of 200.
                    ClientSize = size;
                }
                if (_view != null)
                {
                    // Set for any non-null view, whether or not it is a Control.
                    _view.ParentDialog = this;
                }
            }
        }

        public bool IsCommitAllowed
        {
            get { return _okButton.Enabled; }
            set { _okButton.Enabled = value; }
        }

        public bool IsCancelable
        {
            get { return _cancelButton.Enabled; }
            set { _cancelButton.Enabled = value; }
        }

        /// <summary>
        /// Only stored; nothing in this class reads it.
        /// </summary>
        public bool IsReloadable { get; set; }

        public bool IsControlButtonGroupVisible
        {
            get { return _buttonPanel.Visible; }
            set { _buttonPanel.Visible = value; }
        }

        public void ShowPopupDialog()
        {
            IsCommitted = false;
            _view?.SetDefaultFocus();
            ShowDialog(_toolBase?.FrameAdapterFactory?.CreateFrameEnvironmentAdapter()?.FrameApplicationWindow as IWin32Window);
        }

        public void Commit()
        {
            IsCommitted = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        public void Dismiss()
        {
            IsCommitted = false;
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
