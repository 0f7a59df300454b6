using System.Windows;
using System.Windows.Controls;

namespace Lanrovel.Setup.Frame.Gui.Content.License
{
    /// <summary>
    /// Interaction logic for LicenseControl.xaml
    /// </summary>
    public partial class LicenseControl : UserControl
    {
        public LicenseControl()
        {
            // Call UpdateLanguage as early as possible so the texts are already set.
            Extensions.UpdateLanguage(this);
            InitializeComponent();
        }

        /// <summary>
        /// The parameterless constructor runs first, so the language texts and components exist
        /// before the DataContext is set.
        /// </summary>
        public LicenseControl(LicenseViewModel viewModel) : this()
        {
            DataContext = viewModel;
        }

        /// <summary>
        /// Loaded runs again each time the control re-enters the visual tree, so the texts are
        /// refreshed on every return to this page.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as LicenseViewModel)?.OnLoaded();
        }
    }
}
