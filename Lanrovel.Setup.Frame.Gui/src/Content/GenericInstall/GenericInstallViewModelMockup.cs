/*
 * Design-time view model built with null dependencies and fixed texts; both license properties
 * report true.
 */
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Contracts.Gui;
using Lanrovel.Setup.Frame.Gui.Content;

namespace Lanrovel.Setup.Frame.Gui.Content.GenericInstall
{
    internal class GenericInstallViewModelMockup : GenericInstallViewModel
    {
        /// <summary>
        /// With a null aggregator the base constructor returns before subscribing to events.
        /// </summary>
        public GenericInstallViewModelMockup() : base(null, null, null, null)
        {
        }

        public override string ButtonText => "Subset 1";

        public override string Description => "A subset of packages";

        public override bool IsLicenseInsufficient => true;

        public override bool IsLicenseSufficient => true;
    }
}
