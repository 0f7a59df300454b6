using System;
using System.Windows;
using Lanrovel.Safety.Services;

using Microsoft.Practices.Prism.Events;

namespace Lanrovel.SafetyParameterEditor.ViewModels.Command
{
    /// <summary>
    /// Opens the muting dialog, which runs modeless; while it is open the editor leaves the device
    /// functions' enabled state to the muting procedure.
    /// </summary>
    internal class StartMutingProcedureCommand : DeviceCommand
    {
        private readonly IDialogFactory dialogFactory;
        private readonly bool canExecute;

        public StartMutingProcedureCommand(
              IDeviceCommunication deviceCommunication, IDialogFactory dialogFactory, IEventAggregator eventAggregator, bool canExecute)
            : base(deviceCommunication)
        {
            this.dialogFactory = dialogFactory;
            this.canExecute = canExecute;
        }

        public bool IsMutingDialogOpened { get; private set; }

        protected override void Execute()
        {
            var mutingDialog = this.dialogFactory?.GetDialogControl(DialogType.MutingDialog);
            if (mutingDialog == null)
            {
                return;
            }

            this.IsMutingDialogOpened = true;
            if (mutingDialog is Window window)
            {
                window.Closed += this.OnMutingDialogClosed;
            }

            this.InvokeCanExecuteChanged();
            mutingDialog.ShowControl();
        }

        /// <summary>Available while connected, when muting is supported and no muting dialog is open.</summary>
        protected override bool CanExecute()
        {
            return this.canExecute && this.IsConnected && !this.IsMutingDialogOpened;
        }

        private void OnMutingDialogClosed(object sender, EventArgs e)
        {
            ((Window)sender).Closed -= this.OnMutingDialogClosed;
            this.IsMutingDialogOpened = false;
            this.InvokeCanExecuteChanged();
        }
    }
}
