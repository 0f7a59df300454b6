namespace Lanrovel.Setup.Frame.Gui.Content.Finish
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaktionslogik für FinishControl.xaml
    /// </summary>
    public partial class FinishControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FinishControl" /> class.
        /// </summary>
        public FinishControl()
        {
            // UpdateLanguage runs after InitializeComponent here, so the loaded elements already
            // exist when the language is applied.
            this.InitializeComponent();
            this.UpdateLanguage();
        }

        /// <inheritdoc />
        /// <summary>
        ///     Initializes a new instance of the <see cref="FinishControl" /> class.
        /// </summary>
        /// <param name="viewModel">
        ///     The view model.
        /// </param>
        public FinishControl(FinishViewModel viewModel)
            : this()
        {
            // Set after the parameterless constructor has built the tree, so bindings resolve
            // against this view model.
            this.DataContext = viewModel;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The on loaded.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // A soft cast, so a missing or foreign DataContext skips the load step instead of
            // throwing.
            var eig = this.DataContext as FinishViewModel;
            eig?.OnLoaded();
        }

        #endregion
    }
}
