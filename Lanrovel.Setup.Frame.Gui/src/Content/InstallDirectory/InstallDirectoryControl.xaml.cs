using System.Windows;
using System.Windows.Controls;

namespace Lanrovel.Setup.Frame.Gui.Content.InstallDirectory
{
    /// <summary>
    /// Interaction logic for InstallDirectoryControl.xaml
    /// </summary>
    public partial class InstallDirectoryControl : UserControl
    {
        public InstallDirectoryControl()
        {
            // Call UpdateLanguage as early as possible so the texts are already set.
            Extensions.UpdateLanguage(this);
            InitializeComponent();
        }

        public InstallDirectoryControl(InstallDirectoryViewModel viewmodel) : this()
        {
            // The parameterless constructor runs first, so the language texts and components exist
            // before the DataContext is set.
            DataContext = viewmodel;
        }

        /// <summary>
        /// This cast throws if DataContext is not an InstallDirectoryViewModel, unlike the
        /// null-tolerant cast on the license page.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ((InstallDirectoryViewModel)DataContext).CalculateDiskSpace();
        }
    }
}
