using System;
using Lanrovel.Engineering;
using Lanrovel.Gui.DeviceInsertionControls;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.Device;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.ParameterFileManager;
using Lanrovel.Services.ParameterSetTransfer;
using Lanrovel.Services.WpfDialogService;


namespace Lanrovel.EASYStarter.Commands
{
    /// <summary>
    /// Base class for online commands.
    /// </summary>
    public abstract class OnlineCommandBase : CommandBase
    {
        /// <summary>
        /// Dependency of controller state service of the device.
        /// </summary>
        [Unity.Dependency]
        public IControllerState ControllerState { get; set; }

        /// <summary>
        /// Dependency of the application state service of the device.
        /// </summary>
        [Unity.Dependency]
        public IApplicationState ApplicationState { get; set; }

        /// <summary>
        /// Sets controller state of the target devices.
        /// </summary>
        /// <param name="controllerState">Controller state to be set</param>
        protected void SetControllerState(ControllerState controllerState)
        {
            // Starts false so that a selection where every device already has the target state, or
            // reports None, never prompts and never writes.
            bool showDialog = false;
            if (ControllerState == null)
            {
                return;
            }

            // One device that differs is enough to ask; the loop stops at the first such device.
            foreach (IDevice device in Navigator.SelectedOnlineDevices)
            {
                // Blocks on the asynchronous query, so this runs synchronously on the calling
                // thread for each selected device.
                ControllerState deviceState = ControllerState.GetControllerState(device, false).Result;

                // A device reporting None does not count as a pending change and cannot trigger
                // the confirmation on its own.
                if ((deviceState != controllerState) && (deviceState != Lanrovel.Model.Device.ControllerState.None))
                {
                    showDialog = true;
                    break;
                }
            }

            if (showDialog)
            {
                IDialogService dialogService = SystemManager.GetService<IDialogService>();

                // The single or multiple wording depends on the whole selection count, not on how
                // many devices actually differ.
                DialogResources dialogResources = new DialogResources(controllerState: controllerState, 
                    isSingleDevice: (Navigator.SelectedOnlineDevices.Count == 1));

                if (dialogService != null)
                {
                    MessageBoxResult dialogResult = dialogService.ShowModalMessage(
                        dialogResources.Message,
                        dialogResources.Title,
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Question,
                        MessageBoxResult.No);

                    if (MessageBoxResult.Yes == dialogResult)
                    {
                        // After confirmation the state is written to every selected device that
                        // has a controller state, including those already in the target state.
                        SetStateInController(controllerState);
                    }
                }
            }
        }

        /// <summary>
        /// Sets application state of the target devices.
        /// </summary>
        /// <param name="applicationState">Application state to be set</param>
        protected void SetApplicationState(ApplicationState applicationState)
        {
            if (ApplicationState == null)
            {
                return;
            }

            // Unlike SetControllerState, the dependency check comes first, before the flag is
            // declared.
            bool showDialog = false;
            foreach (IDevice device in Navigator.SelectedOnlineDevices)
            {
                ApplicationState deviceState = ApplicationState.GetApplicationState(device, false).Result;

                // Devices reporting None or NotAvailable are ignored when deciding whether to ask.
                if ((deviceState != applicationState) && 
                    (deviceState != Lanrovel.Model.Device.ApplicationState.None) && 
                    (deviceState != Lanrovel.Model.Device.ApplicationState.NotAvailable))
                {
                    showDialog = true;
                    break;
                }
            }

            if (showDialog)
            {
                IDialogService dialogService = SystemManager.GetService<IDialogService>();

                DialogResources dialogResources = new DialogResources(applicationState: applicationState, 
                    isSingleDevice: (Navigator.SelectedOnlineDevices.Count == 1));

                if (dialogService != null)
                {
                    MessageBoxResult dialogResult = dialogService.ShowModalMessage(
                        dialogResources.Message,
                        dialogResources.Title,
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Question,
                        MessageBoxResult.No);

                    if (MessageBoxResult.Yes == dialogResult)
                    {
                        // Stopping first inhibits the controller on all selected devices, then
                        // stops the applications; starting leaves the controller state unchanged.
                        if (applicationState.Equals(Lanrovel.Model.Device.ApplicationState.Stopped))
                        {
                            // inhibit the controller before stopping the application
                            SetStateInController(Lanrovel.Model.Device.ControllerState.Inhibited);
                        }
                        foreach (IDevice device in Navigator.SelectedOnlineDevices)
                        {
                            // Only devices whose access is Yes are written; the others in the
                            // selection are skipped.
                            if (ApplicationState.HasApplicationState(device) == 
                                ApplicationStateAccess.Yes)
                            {
                                ApplicationState.SetApplicationState(device, applicationState);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Check that atleast one device exists in SelectedOnlineDevices that can be set an application state
        /// </summary>
        protected bool CanExecuteApplicationStateCommands()
        {
            // A view-only session never allows application state changes, whatever the selection
            // holds.
            if (IsViewOnly)
            {
                return false;
            }
            bool bCanExecute = false;
            foreach (IDevice device in Navigator.SelectedOnlineDevices)
            {
                // An empty selection leaves the result false, so the command is disabled.
                if (ApplicationState.HasApplicationState(device)==ApplicationStateAccess.Yes)
                {
                    bCanExecute = true;
                    break;
                }
            }

            return bCanExecute;
        }

        /// <summary>
        /// Sets the state in the controller.
        /// </summary>
        /// <param name="controllerState">Controller state to be set</param>
        private void SetStateInController(ControllerState controllerState)
        {
            foreach (IDevice device in Navigator.SelectedOnlineDevices)
            {
                // Devices without a controller state are skipped instead of being written.
                if (ControllerState.HasControllerState(device))
                {
                    ControllerState.SetControllerState(device, controllerState);
                }
            }
        }
    }

    /// <summary>
    /// Stores the property values for the MessageBox to be displayed.
    /// </summary>
    internal class DialogResources
    {
        public string Title { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// Stores the property values according to <paramref name="controllerState"/>.
        /// </summary>
        /// <param name="controllerState">Is used to populate the MessgesBox properties</param>
        /// <param name="isSingleDevice">Is used to check whether single or multiple devices are selected</param>
        internal DialogResources(ControllerState controllerState, bool isSingleDevice)
        {
            // Any state other than Active, including None, gets the inhibit wording.
            if (controllerState == ControllerState.Active)
            {
                Title = Properties.Resources.Title_EnableController;
                Message = isSingleDevice ? Properties.Resources.EnableSingleController : Properties.Resources.EnableMultipleController;
            }
            else
            {
                Title = Properties.Resources.Title_InhibitController;
                Message = isSingleDevice ? Properties.Resources.InhibitSingleController : Properties.Resources.InhibitMultipleController;
            }
        }

        /// <summary>
        /// Stores the property values according to <paramref name="applicationState"/>.
        /// </summary>
        /// <param name="applicationState">Is used to populate the MessgesBox properties</param>
        /// <param name="isSingleDevice">Is used to check whether single or multiple devices are selected</param>
        internal DialogResources(ApplicationState applicationState, bool isSingleDevice)
        {
            // Any state other than Running gets the stop wording.
            if (applicationState == ApplicationState.Running)
            {
                Title = Properties.Resources.Title_StartApplication;
                Message = isSingleDevice ? Properties.Resources.StartApplicationSingle : Properties.Resources.StartApplicationMultiple;
            }
            else
            {
                Title = Properties.Resources.Title_StopApplication;
                Message = isSingleDevice ? Properties.Resources.StopApplicationSingle : Properties.Resources.StopApplicationMultiple;
            }
        }
    }
}
