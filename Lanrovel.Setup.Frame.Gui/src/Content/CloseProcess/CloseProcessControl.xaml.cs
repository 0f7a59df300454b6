namespace Lanrovel.Setup.Frame.Gui.Content.CloseProcess
{
    using System.Windows;

    using System.Windows.Controls;

    /// <summary>
    /// Interaktionslogik für CloseProcessControl.xaml
    /// </summary>
    public partial class CloseProcessControl
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="CloseProcessControl" /> class.
        /// </summary>
        public CloseProcessControl()
        {
            // Here the language is applied before InitializeComponent, the opposite order from the
            // finish and deny pages.
            this.UpdateLanguage();
            this.InitializeComponent();
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="CloseProcessControl" /> class.
        /// </summary>
        /// <param name="viewmodel">
        ///     The viewmodel.
        /// </param>
        public CloseProcessControl(CloseProcessModel viewmodel)
            : this()
        {
            // ViewModel casts DataContext directly, so any other DataContext type throws on load
            // and unload.
            this.DataContext = viewmodel;
        }

        #endregion

        /// <summary>
        /// Gets the view model.
        /// </summary>
        private CloseProcessModel ViewModel => (CloseProcessModel)this.DataContext;

        /// <summary>
        /// The user control_ loaded.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The timer starts only while the page is loaded and stops again on unload, so it
            // never polls from a hidden page.
            this.ViewModel?.OnLoaded();
        }

        /// <summary>
        /// The user control_ unloaded.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unloaded can fire without a later Loaded, so the timer stays stopped until the page
            // is shown again.
            this.ViewModel?.OnUnloaded();
        }
    }
}
