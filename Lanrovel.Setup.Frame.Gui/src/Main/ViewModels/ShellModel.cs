/*
 * View model for the main window that owns the title and the close and error handling of the setup
 * GUI. Its constructor subscribes to the closing, load-complete and controller-error events, and
 * to the application dispatcher's unhandled exceptions. Errors and close requests meet in one
 * path: an end-of-setup exception becomes a close request with its own caption and reason, any
 * other error is shown in an error dialog, and a close request ends with the controller quitting,
 * using a result that depends on how far setup has come.
 */
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Contracts.EventArguments;
using Lanrovel.Setup.Frame.Contracts.Exceptions;
using Lanrovel.Setup.Frame.Contracts.Gui;
using Lanrovel.Setup.Frame.Gui.Main.Resources;
using Lanrovel.Setup.Frame.Gui.Common.Events;
using Prism.Events;
using Prism.Mvvm;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace Lanrovel.Setup.Frame.Gui.Main.ViewModels;

public class ShellModel : BindableBase
{
    private readonly IDialogService dialogService;
    private readonly ISetupController setupController;

    private string applicationTitle;

    public ShellModel(ISetupController controller, IEventAggregator eventAggregator,
        IDialogService dialogService)
    {
        setupController = controller;
        this.dialogService = dialogService;

        // Used for the load-complete and error subscriptions; the closing subscription keeps
        // Prism's default publisher thread.
        ThreadOption threadOption = eventAggregator.GetValidThreadOption();

        //ask for app exit
        eventAggregator?.GetEvent<GuiClosingEvent>()
            .Subscribe(OnCloseApplicationRequest, true);

        //gui is up and running
        eventAggregator?.GetEvent<GuiLoadCompleteEvent>()
            ?.Subscribe(OnGuiLoadComplete, threadOption);

        eventAggregator?.GetEvent<SetupControllerErrorEvent>()
            .Subscribe(OnError, threadOption, true);

        // Without a WPF application dispatcher the constructor stops here, so the
        // unhandled-exception handler is not attached and the title stays unset until loading
        // completes.
        Dispatcher dispatcher = Application.Current?.Dispatcher;
        if (dispatcher == null)
        {
            return;
        }

        dispatcher.UnhandledException += OnUnhandledException;

        applicationTitle = TextData.TitleFallback;
    }

    public string ApplicationTitle
    {
        get => applicationTitle;
        private set => SetProperty(ref applicationTitle, value);
    }

    private async Task HandleException(Exception error)
    {
        if (error is EndOfSetupException eos)
        {
            await OnCloseApplicationRequest(eos.Caption, eos.Reason);
        }
        else
        {
            await dialogService.ShowErrorAsync(error);
        }
    }

    private async void OnCloseApplicationRequest()
    {
        await OnCloseApplicationRequest("", "");
    }

    private async Task OnCloseApplicationRequest(string title, string closingReason)
    {
        if (setupController == null)
        {
            return;
        }

        // no question in emergency cases (loading config during setup process
        // or loading config in final phase successful)
        if (setupController.State == ControllerState.QuitApplication)
        {
            setupController.QuitApplication();
            return;
        }

        // Only a request with no caption and no reason asks the user, and any answer other than No
        // continues. A request that carries a reason, such as one from an end-of-setup exception,
        // just informs the user with a single Yes button and then quits.
        if (string.IsNullOrWhiteSpace(closingReason) && string.IsNullOrEmpty(title))
        {
            DialogResult res = await dialogService.ShowConfirmationAsync(
                TextData.MsbCaptionCloseRequest,
                TextData.MsbBodyCloseRequest);

            if (res == DialogResult.No)
            {
                return;
            }
        }
        else
        {
            await dialogService.ShowConfirmationAsync(title, closingReason,
                DialogIcon.Warning, DialogButtons.Yes);
        }

        // dialog answer was - yes --> close
        ActionResultType reason = ActionResultType.AbortedByUser;

        //progress is done and cancel is not possible anymore
        //abort = means only we have done NOTHING
        if (setupController.State is ControllerState.FinishInstallation or ControllerState.FinalizeInstallation or ControllerState.CancelSetupProcess)
        {
            reason = ActionResultType.BackendError; //backend error means somthing evil was there to abort, but we did not know
        }

        setupController.QuitApplication(reason);
    }

    private async void OnError(ControllerErrorEventArgs e)
    {
        await HandleException(e.Error);
    }

    private void OnGuiLoadComplete()
    {
        ApplicationTitle = setupController?.Content?.SetupTitle ?? TextData.TitleFallback;
    }

    private async void OnUnhandledException(
        object sender, DispatcherUnhandledExceptionEventArgs e)
    {
        // Marked handled before the first await because the dispatcher reads the flag as soon as
        // this handler returns synchronously; setting it after the await would be too late to keep
        // the exception from ending the application.
        e.Handled = true;
        await HandleException(e.Exception);
    }
}
