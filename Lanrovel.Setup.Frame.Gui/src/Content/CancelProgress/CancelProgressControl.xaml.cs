namespace Lanrovel.Setup.Frame.Gui.Content.CancelProgress
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaktionslogik für CancelProgressControl.xaml
    /// </summary>
    public partial class CancelProgressControl
    {
        /// <summary>Initializes a new instance of the <see cref="CancelProgressControl" /> class.</summary>
        public CancelProgressControl()
        {
            // Language before InitializeComponent, the same order as the close pages.
            this.UpdateLanguage();
            this.InitializeComponent();
        }

        /// <inheritdoc />
        /// <summary>
        ///     Initializes a new instance of the <see cref="CancelProgressControl" /> class.
        /// </summary>
        /// <param name="viewmodel">
        ///     The viewmodel.
        /// </param>
        public CancelProgressControl(CancelProgressViewModel viewmodel)
            : this()
        {
            // Set after the tree is built so bindings resolve against this view model.
            this.DataContext = viewmodel;
        }
    }
}
