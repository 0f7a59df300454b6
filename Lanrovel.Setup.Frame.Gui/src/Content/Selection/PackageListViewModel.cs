/*
 * Lists the controller's packages that the user is allowed to select, reading them once when the
 * view model is built.
 */
using Prism.Mvvm;
using System.Linq;
using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Gui.Content.Selection
{
    public class PackageListViewModel : BindableBase
    {
        public PackageListViewModel(ISetupController controller)
        {
            // A null controller, content or package list leaves Packages null, and packages
            // without Settings are dropped because the comparison with true fails.
            Packages = controller?.Content?.Packages?.Where(c => c.Settings?.Mode.HasFlag(PackageModeFlags.UserSelectable) == true).ToArray();
        }

        #region properties
        public IPackage[] Packages
        {
            get;
            // The setter is protected so that a derived class can replace the list.
            protected set;
        }
        #endregion
    }
}
