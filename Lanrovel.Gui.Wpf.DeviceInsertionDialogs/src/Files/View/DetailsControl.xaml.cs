/*
 * Code-behind for the details user control; its constructor only loads the XAML-defined content
 * through InitializeComponent.
 */
using Unity;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using Lanrovel.Gui.Wpf.DeviceInsertionDialogs.Files.ViewModel;
#pragma warning disable CS1591

namespace Lanrovel.Gui.Wpf.DeviceInsertionDialogs.Files.View {
    /// <summary>
    /// Interaction logic for DetailsControl.xaml
    /// </summary>
    public partial class DetailsControl : UserControl {
        public DetailsControl() {
            InitializeComponent();
        }
    }
}
