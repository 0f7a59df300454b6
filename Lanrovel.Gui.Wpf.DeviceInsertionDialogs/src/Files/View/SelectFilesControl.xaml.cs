using System.Windows;
using System.Windows.Controls;
using Lanrovel.Gui.Wpf.DeviceInsertionDialogs.Files.ViewModel;
using System.Runtime.CompilerServices;

#pragma warning disable CS1591

namespace Lanrovel.Gui.Wpf.DeviceInsertionDialogs.Files.View {
    /// <summary>
    /// This control allows the selection of device files.
    /// </summary>
    public partial class SelectFilesControl : UserControl {
        /// <summary>
        /// Initialization of the control
        /// </summary>
        public SelectFilesControl() {
            // Must stay the first call; named elements from the XAML are null until it runs.
            InitializeComponent();
        }
    }
}
