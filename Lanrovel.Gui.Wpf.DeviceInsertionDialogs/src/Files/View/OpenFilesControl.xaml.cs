/*
 * Code-behind for the open-files user control, whose constructor only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;

#pragma warning disable CS1591

namespace Lanrovel.Gui.Wpf.DeviceInsertionDialogs.Files.View {
    /// <summary>
    /// Interaction logic for OpenFilesControl.xaml
    /// </summary>
    public partial class OpenFilesControl : UserControl {
        public OpenFilesControl() {
            InitializeComponent();
        }
    }
}
