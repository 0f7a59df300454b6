/*
 * Builds the repair page's product line from the controller's title and the middle part of the
 * version helper's display version.
 */
namespace Lanrovel.Setup.Frame.Gui.Content.RepairInfo
{
    using Lanrovel.Setup.Frame.Contracts;

    using Prism.Mvvm;

    public class RepairInfoViewModel : BindableBase
    {
        private readonly ISetupController controller;
        private readonly IVersionHelper versionHelper;

        public RepairInfoViewModel(ISetupController controller, IVersionHelper versionHelper)
        {
            this.controller = controller;
            this.versionHelper = versionHelper;
        }

        /// <summary>
        /// Virtual so the design-time mockup can return fixed text; with no version helper the
        /// result is just the title followed by a space.
        /// </summary>
        public virtual string Product => $"{controller?.Messages?.ProductTitle} {versionHelper?.GetDisplayVersion(controller).Middle}";
    }
}
