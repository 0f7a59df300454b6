using System.Windows.Controls;
using System.ComponentModel.Composition;

namespace Lanrovel.SafetyParameterEditor.Views
{
    #region Usings

    using System.Windows;
    using Safety.Common;
    using Safety.View;
    using ViewModels;

    #endregion
    
    /// <summary>
    /// Interaction logic for ParameterListImportWindow.xaml
    /// </summary>
    [Export(typeof(IParameterListImportWindow))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ParameterListImportWindow : SafetyWindowBase, IParameterListImportWindow
    {
      

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterListImportWindow"/> class.
        /// </summary>
        public ParameterListImportWindow()
        {
            InitializeComponent();
            this.SetOwner();
        }

        private void ButtonContinue_OnClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened by ShowDialog, and ShowWindow or
            // ShowDialog then returns true.
            this.DialogResult = true;
            this.Close();
        }

        private void ButtonCancel_OnClick(object sender, RoutedEventArgs e)
        {
            // ShowWindow or ShowDialog returns false when the user chooses Cancel.
            this.DialogResult = false;
            this.Close();
        }

        #region Implementation of IParameterListImportWindow
        /// <summary>
        /// Gets or sets the view model.
        /// </summary>
        /// <value>
        /// The view model.
        /// </value>
        [Import]
        public virtual ParameterListImportViewModel ViewModel
        {
            get 
            {
                // The view model is stored only as the DataContext. Any other DataContext makes
                // this return null.
                return this.DataContext as ParameterListImportViewModel;
            }
            set
            {
                // MEF's import assigns the DataContext directly, so bindings see the view model as
                // soon as it is imported.
                this.DataContext = value;                
            }
        }

        /// <summary>
        /// Shows the window.
        /// </summary>
        /// <returns>
        /// Null if the window is canceled, otherwise true.
        /// </returns>
        public virtual bool? ShowWindow()
        {            
            return this.ShowDialog();
        }

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <returns>
        /// Null if the window is canceled, otherwise true.
        /// </returns>
        public bool? ShowDialog(Window parent)
        {
            if (parent != null)
            {
                // A null parent keeps whatever Owner is already set.
                Owner = parent;
            }
            return this.ShowDialog();
        }
        #endregion

    }
}
