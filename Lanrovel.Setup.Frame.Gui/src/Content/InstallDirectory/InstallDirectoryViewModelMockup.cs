/*
 * Design-time directory view model with null dependencies that never reports a full disk.
 */
using Lanrovel.Setup.Frame.Contracts.Gui;

namespace Lanrovel.Setup.Frame.Gui.Content.InstallDirectory
{
    internal class InstallDirectoryViewModelMockup : InstallDirectoryViewModel
    {
        public InstallDirectoryViewModelMockup() : base(null, null)
        {
        }

        public override bool IsDiskFull => false;
    }
}
