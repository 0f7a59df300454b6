/*
 * Supplies the header with product name, version strings and the internal-test flag, all read from
 * the controller. The display version is resolved once, on first access. The close command only
 * publishes GuiClosingEvent through the aggregator.
 */
using System;
using System.Windows.Input;
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Gui.Common.Events;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;

namespace Lanrovel.Setup.Frame.Gui.Content.Header
{
    public class HeaderViewModel : BindableBase
    {
        private readonly DelegateCommand closeCommand;

        private readonly ISetupController controller;

        private readonly IEventAggregator eventAggregator;

        private readonly Lazy<LanrovelVersion> version;

        public HeaderViewModel(IEventAggregator eventAggregator, ISetupController controller, IVersionHelper versionHelper)
        {
            this.controller = controller;
            this.eventAggregator = eventAggregator;
            closeCommand = new DelegateCommand(OnExecuteClose);

            // Lazy so the version is resolved only on first display. A missing helper, or a null
            // result, falls back to LanrovelVersion.Empty.
            version = new Lazy<LanrovelVersion>(() =>
                versionHelper?.GetDisplayVersion(controller) ?? LanrovelVersion.Empty);
        }

        public ICommand CloseCommand => closeCommand;

        public virtual string ProductName => controller?.Content?.SetupTitle;

        /// <summary>
        /// Both version properties read the same Lazy, so the version helper is queried at most
        /// once.
        /// </summary>
        public virtual string ProductVersionLong => version.Value.Middle;

        public virtual string ProductVersionShort => version.Value.Short;

        /// <summary>
        /// False when there is no controller.
        /// </summary>
        public virtual bool ShowInternalTestState => controller?.ReleaseState == ReleaseStateType.InternalTest;

        /// <summary>
        /// Does nothing without an aggregator.
        /// </summary>
        private void OnExecuteClose()
        {
            eventAggregator?.GetEvent<GuiClosingEvent>()?.Publish();
        }
    }
}
