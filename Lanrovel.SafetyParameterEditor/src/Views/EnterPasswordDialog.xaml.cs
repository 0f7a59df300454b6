using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Data;
using Lanrovel.Safety.Common;
using Lanrovel.Safety.Services;
using Lanrovel.SafetyParameterEditor.ViewModels;

namespace Lanrovel.SafetyParameterEditor.Views
{
    /// <summary>
    /// Interaction logic for EnterPasswordDialog.xaml
    /// </summary>
    [Export(typeof(IEnterPasswordDialog))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class EnterPasswordDialog : IEnterPasswordDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnterPasswordDialog"/> class.
        /// </summary>
        public EnterPasswordDialog()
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
        internal EnterPasswordViewModel ViewModel { get; set; }

       
        #region Implementation of IDialogControl

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        public void ShowControl()
        {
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

        #endregion

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void password_GotFocus(object sender, RoutedEventArgs e)
        {
            lblComment.Text = string.Empty;
        }

        /// <summary>
        /// Two-way by default, so changes made on the dialog side flow back to the view model's
        /// CheckDefaultPassword.
        /// </summary>
        private static DependencyProperty CheckDefaultPasswordProperty =
            DependencyProperty.RegisterAttached(
                "CheckDefaultPassword",
                typeof(bool),
                typeof(EnterPasswordDialog),
                new FrameworkPropertyMetadata
                {
                    BindsTwoWayByDefault = true,
                    PropertyChangedCallback = OnCheckDefaultPasswordChanged
                });

        private static void OnCheckDefaultPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dialog = d as EnterPasswordDialog;
            if (dialog != null && (bool)e.NewValue)
            {
                dialog.lblPassword.Content = Properties.Resources.DefaultPassword;
                dialog.Title = Properties.Resources.TitleDefaultPassword;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [check default password].
        /// </summary>
        /// <value>
        /// <c>true</c> if [check default password]; otherwise, <c>false</c>.
        /// </value>
        public bool CheckDefaultPassword
        {
            get
            {
                return (bool)GetValue(CheckDefaultPasswordProperty);
            }
            set
            {
                // A binding writes through SetValue and skips this block; the property changed
                // callback updates the label and title in that case. Setting false never
                // restores the previous label or title.
                if (value)
                {
                    lblPassword.Content = Properties.Resources.DefaultPassword;
                    this.Title = Properties.Resources.TitleDefaultPassword;
                }
                this.SetValue(CheckDefaultPasswordProperty, value);
            }
        }

        /// <summary>
        /// Called when imports satisfied.
        /// </summary>
        public void OnImportsSatisfied()
        {
            this.DataContext = ViewModel;
            // The source is the view model itself rather than the DataContext, so this binding
            // does not depend on DataContext staying unchanged. The view model must expose a
            // public CheckDefaultPassword property.
            var bindingImport = new Binding
             {
                 Path = new PropertyPath("CheckDefaultPassword"),
                 Source = ViewModel,
                 Mode = BindingMode.TwoWay
             };
            // This is done here, not in the constructor, because ViewModel is null until imports
            // are satisfied.
            this.SetBinding(CheckDefaultPasswordProperty, bindingImport);
        }
    }
}
