/*
 * Install group covering every package of the controller's content, with id 0, the Default group
 * type and texts from TextData resources.
 */
using System.Collections.Generic;
using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Gui.Content.GenericInstall
{
    internal class InstallAllGroup : IInstallGroup
    {
        private readonly ISetupController controller;

        public InstallAllGroup(ISetupController controller)
        {
            this.controller = controller;
        }

        public string Description => TextData.TextInstall;

        public InstallGroupType GroupType => InstallGroupType.Default;

        public int Id => 0;

        public bool IsSelected { get; set; }

        public string Name => TextData.ButtonInstall;

        /// <summary>
        /// Read from the controller on each access. It is null when the controller or its content
        /// is null, which keeps the start command disabled.
        /// </summary>
        public IEnumerable<IPackage> Packages => controller?.Content?.Packages;
    }
}
