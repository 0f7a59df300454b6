/*
 * Feeds the progress page from setup controller events published through the Prism event
 * aggregator. Progress events set the total progress value and, when a package name is given, the
 * step name. They then recompute the header from the requested and current states of the main
 * packages. Log events flagged as steps also replace the step name, so the label shows whichever
 * of the two arrived last.
 */
namespace Lanrovel.Setup.Frame.Gui.Content.Progress
{
    using System.Linq;

    using Lanrovel.Setup.Frame.Contracts;
    using Lanrovel.Setup.Frame.Contracts.EventArguments;
    using Lanrovel.Setup.Frame.Gui.Common.Events;

    using Prism.Events;
    using Prism.Mvvm;

    public class ProgressViewModel : BindableBase
    {
        private readonly ISetupController controller;
        private string header;

        private int progressTotal;
        private string stepName;

        public ProgressViewModel(IEventAggregator eventAggregator, ISetupController controller)
        {
            this.controller = controller;
            // Both subscriptions share the thread option this extension returns.
            var thread = eventAggregator.GetValidThreadOption();
            eventAggregator?.GetEvent<SetupControllerProgressEvent>()?.Subscribe(this.OnControllerProgress, thread);
            eventAggregator?.GetEvent<SetupControllerLogEvent>()?.Subscribe(this.OnLog, thread);

            this.header = TextData.HeaderMixed;
            this.stepName = TextData.LabelStepnameStart;
        }

        public string Header { get => this.header; protected set => this.SetProperty(ref this.header, value); }

        public int ProgressTotal { get => this.progressTotal; protected set => this.SetProperty(ref this.progressTotal, value); }

        public string StepName { get => this.stepName; private set => this.SetProperty(ref this.stepName, value); }

        private void OnControllerProgress(ProgressEventArgs e)
        {
            // A blank package name keeps the previous step name instead of clearing the label.
            if (!string.IsNullOrWhiteSpace(e.CurrentPackageName))
            {
                this.StepName = e.CurrentPackageName;
            }

            this.ProgressTotal = e.TotalProgress;

            this.SetHeaderText();
        }

        private void OnLog(LogEventArgs e)
        {
            if (!e.Entry.ShowAsStep || string.IsNullOrWhiteSpace(e.Entry.Message))
            {
                return;
            }

            this.StepName = e.Entry.Message;
        }

        private void SetHeaderText()
        {
            // Only main packages with a requested action count; if there are none, every check
            // below fails and the mixed header is used.
            var main = this.controller.Content.Packages.Where(c => c.RequestedState != RequestStateType.None && c.IsMainPackage()).Select(c => new { req = c.RequestedState, cur = c.CurrentState }).ToArray();

            // Checks run in priority order: pending install, then repair, then removal of an
            // installed package. For example, one package requesting Present while already
            // installed plus another requesting Absent while installed yields the remove header.
            if (main.Any(c => c.req == RequestStateType.Present && c.cur != PackageStateType.Installed))
            {
                this.Header = TextData.HeaderInstall;
            }
            else if (main.Any(c => c.req == RequestStateType.Repair))
            {
                this.Header = TextData.HeaderRepair;
            }
            else if (main.Any(c => c.req == RequestStateType.Absent && c.cur == PackageStateType.Installed))
            {
                this.Header = TextData.HeaderRemove;
            }
            else
            {
                this.Header = TextData.HeaderMixed;
            }
        }
    }
}
