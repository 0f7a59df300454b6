/*
 * Bindable base type shared by the warnings shown in the details view.
 */
using Lanrovel.Engineering.WpfInfrastructure;

namespace Lanrovel.Gui.Wpf.DeviceInsertionDialogs.Files.ViewModel {
    public abstract class WarningBase : BindableObject {        
    }
}
