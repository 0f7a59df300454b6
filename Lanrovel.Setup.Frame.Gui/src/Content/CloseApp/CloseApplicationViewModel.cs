/*
 * Offers a close command that stays disabled until a setup progress event reports all work done,
 * and running it publishes the GUI closing event.
 */
namespace Lanrovel.Setup.Frame.Gui.Content.CloseApp
{
    using System;
    using System.Windows.Input;
    using Lanrovel.Setup.Frame.Gui.Common.Events;
    using Prism.Commands;
    using Prism.Events;
    using Prism.Mvvm;

    /// <summary>The close application view model.</summary>
    public class CloseApplicationViewModel : BindableBase
    {
        /// <summary>The close command.</summary>
        private readonly DelegateCommand closeCommand;

        /// <summary>Initializes a new instance of the <see cref="CloseApplicationViewModel" /> class.</summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        public CloseApplicationViewModel(IEventAggregator eventAggregator)
        {

            // Shared by the can-execute lambda and the progress handler; it starts false, so
            // closing is blocked until the first progress event with AllDone set.
            var canClose = false;
            this.closeCommand = new DelegateCommand(
                () =>
                    {
                        eventAggregator.GetEvent<GuiClosingEvent>()?.Publish();
                    }, () => canClose);

            eventAggregator?.GetEvent<SetupControllerProgressEvent>()?.Subscribe(
                e =>
                    {
                        // Each progress event overwrites the flag, so a later event with AllDone
                        // false disables closing again.
                        canClose = e.AllDone;
                        // Without this, bound controls keep the old enabled state because WPF only
                        // re-queries can-execute when notified.
                        this.closeCommand.RaiseCanExecuteChanged();
                    },
                eventAggregator.GetValidThreadOption());
        }

        /// <summary>Gets the close command.</summary>
        public ICommand CloseCommand => this.closeCommand;
    }
}
