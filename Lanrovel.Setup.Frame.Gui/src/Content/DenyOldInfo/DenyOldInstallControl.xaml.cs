namespace Lanrovel.Setup.Frame.Gui.Content.DenyOldInfo
{
    using System.Windows;

    using System.Windows.Controls;
    using System.Windows.Threading;

    /// <summary>
    /// Interaktionslogik für DenyOldInstallControl.xaml
    /// </summary>
    public partial class DenyOldInstallControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DenyOldInstallControl" /> class.
        /// </summary>
        public DenyOldInstallControl()
        {
            // Same order as the finish page: language after the tree is built.
            this.InitializeComponent();
            this.UpdateLanguage();
        }

        /// <inheritdoc />
        /// <summary>
        ///     Initializes a new instance of the <see cref="DenyOldInstallControl" /> class.
        /// </summary>
        /// <param name="viewModel">
        ///     The view model.
        /// </param>
        public DenyOldInstallControl(DenyOldInstallViewModel viewModel)
            : this()
        {
            // Header and SubHeader are evaluated from this view model when bindings read them.
            this.DataContext = viewModel;
        }

        #endregion
    }
}
