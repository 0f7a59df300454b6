/*
 * Modal window that asks for the muting password. Its view model is supplied by MEF and set as the
 * DataContext once imports are satisfied. ShowControl opens the window only when the view model's
 * Initialize returns true; otherwise it returns without showing anything.
 */
namespace Lanrovel.SafetyParameterEditor.Views
{
    using System.ComponentModel.Composition;
    using System.Windows;

    using Lanrovel.Safety.Common;
    using Lanrovel.Safety.Services;

    using Microsoft.Practices.Prism.MefExtensions.Modularity;

    using ViewModels;

    [Export(typeof(IVerifyMutingPasswordDialog))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class VerifyMutingPasswordDialog : Window, IVerifyMutingPasswordDialog, IPartImportsSatisfiedNotification
    {
        [Import]
        private VerifyMutingPasswordViewModel ViewModel;

        public VerifyMutingPasswordDialog()
        {
            InitializeComponent();
            WindowExtensions.SetOwner(this);
        }

        public void OnImportsSatisfied()
        {
            this.DataContext = ViewModel;
        }

        public void ShowControl()
        {
            if (!ViewModel.Initialize()) return;
            ShowDialog();
        }

        public bool? ControlResult
        {
            get { return DialogResult; }
            set { DialogResult = value; }
        }

        private void PasswordGotFocus(object sender, RoutedEventArgs e)
        {
            // Clears the label's text directly rather than through the view model.
            lblComment.Text = string.Empty;
        }

        private void CancelButtonClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to false closes the modal window and makes ControlResult report
            // false.
            DialogResult = false;
        }
    }
}
