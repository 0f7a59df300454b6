using System.ComponentModel.Composition;

namespace Lanrovel.SafetyParameterEditor.Views
{
    #region Usings

    using System.Windows;
    using System.Windows.Interop;
    using Safety.Common;
    using Safety.Services;

    #endregion

    /// <summary>
    /// Interaction logic for ProgressBarDialog.xaml
    /// </summary>
    [Export(typeof(IProgressBarDialog))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ProgressBarDialog : IProgressBarDialog
    {
        const int GWL_STYLE = -16;     //index of the window style
        const int WS_SYSMENU = 0x80000; //window menu style



        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressBarDialog"/> class.
        /// </summary>
        public ProgressBarDialog()
        {
            this.InitializeComponent();
            // The native window handle exists only after the window is loaded. In the constructor
            // it would be zero.
            this.Loaded += this.OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var hwnd = new WindowInteropHelper(this).Handle;
            // Clearing WS_SYSMENU removes the title-bar system menu together with its close
            // button. Example: style & ~0x80000 keeps every other style bit unchanged.
            var value = NativeMethods.GetWindowLongPtr(hwnd, GWL_STYLE) & ~WS_SYSMENU;
            NativeMethods.SetWindowLongPtr(hwnd, GWL_STYLE, value);
        }

        #region Implementation of IDialogControl

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        public void ShowControl()
        {
            this.SetOwner();
            // This blocks the caller until CloseControl or ControlResult ends the dialog.
            this.ShowDialog();
        }

        /// <summary>
        /// Gets or sets the dialog result.
        /// </summary>
        /// <value>
        /// The control result.
        /// </value>
        public bool? ControlResult
        {
            get
            {
                return this.DialogResult;
            }
            set
            {
                this.DialogResult = value;
            }
        }

        /// <summary>
        /// Closes the dialog.
        /// </summary>
        public void CloseControl()
        {
            // Without a close button, this and setting ControlResult are the code paths that end
            // the progress window.
            this.Close();
        }

        /// <summary>
        /// Called when imports satisfied.
        /// </summary>
        public void OnImportsSatisfied()
        {
        }

        #endregion
    }
}
