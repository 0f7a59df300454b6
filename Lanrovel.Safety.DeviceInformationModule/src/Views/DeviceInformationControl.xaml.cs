/*
 * Code-behind for the device information view: MEF injects the view model through the ViewModel
 * import, and it becomes the DataContext that the XAML bindings read.
 */
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Lanrovel.Safety.DeviceInformationModule.ViewModels;

namespace Lanrovel.Safety.DeviceInformationModule.Views
{
    /// <summary>
    /// Interaktionslogik für DeviceInformationControl.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Export]
    public partial class DeviceInformationControl : UserControl
    {
        public DeviceInformationControl()
        {
            this.InitializeComponent();
        }

        [Import]
        public DeviceInformationViewModel ViewModel
        {
            // Returns null if the DataContext holds anything other than this view model.
            get { return this.DataContext as DeviceInformationViewModel; }
            set { this.DataContext = value; }
        }
    }
}
