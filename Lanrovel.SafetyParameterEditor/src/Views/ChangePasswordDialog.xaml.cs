using System.ComponentModel.Composition;

namespace Lanrovel.SafetyParameterEditor.Views
{
    #region Usings

    using System.Windows;
    using Safety.Common;
    using Safety.Services;
    using ViewModels;

    #endregion

    /// <summary>
    /// Interaction logic for ChangePasswordDialog.xaml
    /// </summary>
    [Export(typeof(IChangePasswordDialog))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ChangePasswordDialog : IChangePasswordDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChangePasswordDialog"/> class.
        /// </summary>
        public ChangePasswordDialog()
        {
            InitializeComponent();
            this.SetOwner();
        }

        /// <summary>
        /// Gets or sets the view model.
        /// </summary>
        /// <value>
        /// The view model.
        /// </value>
        [Import]
        internal ChangePasswordViewModel ViewModel { get; set; }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the modal window, and ShowDialog returns false to the
            // caller.
            DialogResult = false;
        }

        private void oldPassword_GotFocus(object sender, RoutedEventArgs e)
        {
            // Returning to any password field clears the last validation message so it does not
            // linger while the user retypes.
            lblComment.Text = string.Empty;            
        }

        private void newPassword_GotFocus(object sender, RoutedEventArgs e)
        {
            lblComment.Text = string.Empty;
        }

        private void confirmPassword_GotFocus(object sender, RoutedEventArgs e)
        {
            lblComment.Text = string.Empty;
        }

        #region Implementation of IDialogControl

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        public void ShowControl()
        {
            // This blocks until DialogResult is set or the window is closed.
            ShowDialog();
        }

        /// <summary>
        /// Gets or sets the dialog result.
        /// </summary>
        /// <value>
        /// The control result.
        /// </value>
        public bool? ControlResult
        {
            get { return DialogResult; }
            set { DialogResult = value; }
        }

        /// <summary>
        /// Called when imports satisfied.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // ViewModel is still null in the constructor; MEF has filled it by the time this runs,
            // so bindings resolve against it.
            this.DataContext = this.ViewModel;
        }

        #endregion
    }
}
