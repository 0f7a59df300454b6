namespace Lanrovel.Setup.Frame.Gui.Content.CloseApp
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaktionslogik für CloseApplicationControl.xaml
    /// </summary>
    public partial class CloseApplicationControl
    {
        /// <summary>Initializes a new instance of the <see cref="CloseApplicationControl" /> class.</summary>
        public CloseApplicationControl()
        {
            // The language is applied before InitializeComponent, as on the close process page.
            this.UpdateLanguage();
            this.InitializeComponent();
        }

        /// <inheritdoc />
        /// <summary>
        ///     Initializes a new instance of the <see cref="CloseApplicationControl" /> class.
        /// </summary>
        /// <param name="viewmodel">
        ///     The viewmodel.
        /// </param>
        public CloseApplicationControl(CloseApplicationViewModel viewmodel)
            : this()
        {
            // CloseCommand stays disabled until a progress event reports all work done.
            this.DataContext = viewmodel;
        }
    }
}
