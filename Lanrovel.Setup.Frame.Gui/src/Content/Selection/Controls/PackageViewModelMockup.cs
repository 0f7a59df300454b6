using System.Linq;
using Lanrovel.Setup.Frame.Contracts.Mockup;

namespace Lanrovel.Setup.Frame.Gui.Content.Selection.Controls
{
    internal class PackageViewModelMockup : PackageViewModel
    {
        #region properties
        public override CurrentStateType CurrentState => CurrentStateType.OlderVersionInstalled;
        public override string Description => "The long description text of the feature";
        /// <summary>
        /// Builds a new MockupPackage and a new array on every read.
        /// </summary>
        public override FeatureViewModel[] Features => new MockupPackage("").Features.Select(c=>new FeatureViewModel(c,null)).ToArray();
        public override bool IsNotRemovable => true;
        public override bool IsRemovable => true;
        public override string Title => "Package to install";
        public override string Version => "1.0.12.56789";
        #endregion
    }
}
