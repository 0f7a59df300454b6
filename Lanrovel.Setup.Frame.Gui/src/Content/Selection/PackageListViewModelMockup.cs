/*
 * Design-time package list filled from a MockupBundle.
 */
using System.Linq;
using Lanrovel.Setup.Frame.Contracts.Mockup;

namespace Lanrovel.Setup.Frame.Gui.Content.Selection
{
    internal class PackageListViewModelMockup : PackageListViewModel
    {
        /// <summary>
        /// A null controller makes the base leave Packages null until the next line fills it.
        /// </summary>
        public PackageListViewModelMockup() : base(null)
        {
            Packages = new MockupBundle("").Packages.ToArray();
        }
    }
}
