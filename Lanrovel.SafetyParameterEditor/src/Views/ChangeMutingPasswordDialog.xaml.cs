using System.ComponentModel.Composition;

namespace Lanrovel.SafetyParameterEditor.Views
{
    #region Usings

    using System.Windows;
    using Safety.Common;
    using Safety.Services;

    #endregion
    /// <summary>
    ///     Interaction logic for ChangeMutingPasswordDialog.xaml
    /// </summary>
    [Export(typeof(IChangeMutingPasswordDialog))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ChangeMutingPasswordDialog : IChangeMutingPasswordDialog
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ChangeMutingPasswordDialog" /> class.
        /// </summary>
        public ChangeMutingPasswordDialog()
        {
            // InitializeComponent creates lblComment and the named fields before any handler can
            // touch them.
            InitializeComponent();
            this.SetOwner();
        }

        /// <summary>
        ///     Gets or sets the view model.
        /// </summary>
        /// <value>The view model.</value>
        [Import]
        internal ViewModels.ChangeMutingPasswordViewModel ViewModel { get; set; }

        /// <summary>
        ///     Shows the dialog.
        /// </summary>
        public void ShowControl()
        {
            // The view model is prepared before ShowDialog because ShowDialog blocks until the
            // window closes.
            ViewModel.Initialize();
            ShowDialog();
        }

        /// <summary>
        ///     Gets or sets the dialog result.
        /// </summary>
        /// <value>The control result.</value>
        public bool? ControlResult
        {
            get { return DialogResult; }
            set { DialogResult = value; }
        }

        /// <summary>
        ///     Called when imports satisfied.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // MEF sets the imported ViewModel only after construction, so the binding context is
            // assigned here rather than in the constructor.
            DataContext = ViewModel;
        }

        #region Events

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the modal window, and ShowDialog returns false.
            DialogResult = false;
        }

        private void confirmNewPassword_GotFocus(object sender, RoutedEventArgs e)
        {
            // Each visible TextBox shares its PasswordBox's handler in XAML, so focusing either
            // field clears the previous message.
            lblComment.Text = string.Empty;
        }

        private void newPassword_GotFocus(object sender, RoutedEventArgs e)
        {
            lblComment.Text = string.Empty;
        }

        private void currentPassword_GotFocus(object sender, RoutedEventArgs e)
        {
            lblComment.Text = string.Empty;
        }

        #endregion
    }
}
