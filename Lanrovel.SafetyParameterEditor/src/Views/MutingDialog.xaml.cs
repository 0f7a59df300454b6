using System.ComponentModel.Composition;

namespace Lanrovel.SafetyParameterEditor.Views
{
    #region Usings

    using System;
    using System.ComponentModel;
    using System.Windows;
    using Safety.Common;
    using Safety.Services;

    #endregion

    /// <summary>
    /// Interaction logic for MutingDialog.xaml
    /// </summary>
    [Export(typeof(IMutingDialog))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class MutingDialog : IMutingDialog
    {
        bool disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="MutingDialog"/> class.
        /// </summary>
        public MutingDialog()
        {
            this.InitializeComponent();
            this.SetOwner();
        }

        /// <summary>
        /// Gets or sets the view model.
        /// </summary>
        /// <value>
        /// The view model.
        /// </value>
        [Import]
        internal ViewModels.MutingViewModel ViewModel { get; set; }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        public void ShowControl()
        {
            // Show is modeless and returns at once. Unlike the other dialogs, the caller continues
            // while this window stays open.
            this.ViewModel.Initialize();

            this.Show();
        }

        /// <summary>
        /// Gets or sets the dialog result.
        /// </summary>
        /// <value>
        /// The control result.
        /// </value>
        public bool? ControlResult
        {
            // The window is shown with Show, not ShowDialog, so DialogResult stays null. WPF
            // throws InvalidOperationException when it is set on a window not opened by
            // ShowDialog.
            get { return DialogResult; }
            set { DialogResult = value; }
        }

        public void OnImportsSatisfied()
        {
            this.DataContext = this.ViewModel;

        }

        #region Overrides

        protected override void OnClosing(CancelEventArgs e)
        {
            // After Dispose, closing skips the view model's veto so that Dispose can always close
            // the window.
            if (disposed)
            {
                return;
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            // The view model can refuse any close request, whether from the Close button or the
            // title bar.
            if (!this.ViewModel.CanClose())
                e.Cancel = true;
        }

        #endregion

        #region Dispose

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // The flag is set before Close so that OnClosing sees it and lets the close
                    // through.
                    this.disposed = true;
                    this.Close();
                }
            }
        }
        #endregion
    }
}
