/*
 * Runs a reset sequence on Device as a transfer. Execute reads the flags in ResetOptionSelections
 * and works through them in a fixed order: inhibit the controller, remove write protection,
 * trigger parameter-set loads through index 8226, load defaults online or offline, save the
 * parameter set, clear the logbook and re-enable the controller. Each step reports a message and
 * progress to the ITransferMessageHandler passed to Execute. That handler is kept in
 * MessageHandler so the notification callbacks and private helpers can forward errors to it. The
 * helpers reach the device through the IIndexParameterManager service, and a failed step sets
 * State to Aborted and returns at once, leaving later steps undone.
 */
using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.FactorySettings;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.SystemFacade.FactorySettings;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Lanrovel.Strategies.ParameterSetTransfer;
using Unity;

namespace Lanrovel.AddIn.Devicei500.FunctionExtensions.FactorySettings
{
    /// <summary>
    /// Besides being the transfer, the class implements the notification interfaces, so Execute can
    /// pass itself to the save strategy and receive that strategy's progress, errors and log
    /// messages.
    /// </summary>
    public class FactorySettingsTransferi500 : IFactorySettingsTransfer, ITransfer, IFactorySettingsNotification, IParameterSetTransferNotification
    {
        /// <summary>
        /// Backing fields are filled by Unity property injection through the setters below, or
        /// lazily by the getters when still null.
        /// </summary>
        private IControllerState controllerState;
        private IDeviceStrategyManager deviceStrategyManager;

        public ITransferMessageHandler MessageHandler { get; private set; }

        /// <summary>
        /// The getter calls SystemManager.InjectServices on this instance when the field is null,
        /// so the property also works on an instance that was created without going through the
        /// container.
        /// </summary>
        [Dependency]
        public IControllerState ControllerState
        {
            get
            {
                if (controllerState == null)
                {
                    SystemManager.InjectServices(this);
                }
                return controllerState;
            }
            set
            {
                controllerState = value;
            }
        }

        [Dependency]
        public IDeviceStrategyManager DeviceStrategyManager
        {
            get
            {
                if (deviceStrategyManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return deviceStrategyManager;
            }
            set
            {
                deviceStrategyManager = value;
            }
        }


        public TransferState State
        {
            get;
            private set;
        }

        public bool IsSequential
        {
            get
            {
                return false;
            }
        }

        public IDevice Device { get; set; }

        /// <summary>
        /// Must be set before Execute runs, because Execute reads its flags without a null check
        /// and would throw on the first one.
        /// </summary>
        public ResetOptionSelectioni500 ResetOptionSelections { get; set; }

        public void Execute(ITransferMessageHandler messageHandler)
        {
            // MessageHandler is stored before any step runs, because the helpers and the Notify
            // methods report errors through it.
            State = TransferState.Working;
            MessageHandler = messageHandler;

            // calculate the number of subtasks
            // one subtask for each selected option plus one
            int numSubtasks = 0;
            // The base subtask is always counted, so numSubtasks is at least 1. For example, with
            // RemoveProtection and DeleteLogbook selected the count is 3, giving progressStep 33.
            numSubtasks++;
            if (ResetOptionSelections.RemoveProtection) numSubtasks++;
            if (ResetOptionSelections.LoadSavedParameterSet) numSubtasks++;
            if (ResetOptionSelections.LoadOemParameterSet) numSubtasks++;
            if (ResetOptionSelections.LoadFactorySetting) numSubtasks++;
            if (ResetOptionSelections.LoadFactorySettingWithoutCommunication) numSubtasks++;
            if (ResetOptionSelections.DeleteLogbook) numSubtasks++;
            if (ResetOptionSelections.Enable) numSubtasks++;

            // Integer division, so the steps rarely reach 100 exactly. With all seven counted
            // options the count is 8 and each step is 12. The final report at the end of Execute
            // jumps to 100 regardless.
            int progressStep = 100 / numSubtasks;

            int numDone = 0;

            // Resolved directly from SystemManager here. If it is null, both the inhibit step and
            // the enable step are skipped, and the transfer is not aborted.
            IControllerState controllerStateService = SystemManager.GetService<IControllerState>();
            // The controller is only set to Inhibit when the reset is applied online and the
            // service reports a controller state for this device.
            if (ResetOptionSelections.AppliedOnlineState == OnlineState.Online && controllerStateService != null && controllerStateService.HasControllerState(Device))
            {
                messageHandler.NotifyMessage(this, Strings.SetInhibit);
                // Progress is reported with the count before this step is added, so the first
                // notification shows 0.
                messageHandler.NotifyProgress(this, numDone, 100, Strings.SetInhibit);
                numDone += progressStep;
                controllerStateService.SetControllerState(Device, Lanrovel.Model.Device.ControllerState.Inhibit);
            }

            // remove protection
            if (ResetOptionSelections.RemoveProtection)
            {
                Lanrovel.Services.WriteAccessProtection.IWriteAccessProtectionManager iWriteAccessProtectionManager = SystemManager.GetService<Lanrovel.Services.WriteAccessProtection.IWriteAccessProtectionManager>();
                // Without a protection manager this step is skipped silently rather than aborting
                // the transfer.
                if (iWriteAccessProtectionManager != null)
                {
                    messageHandler.NotifyMessage(this, Strings.RemoveProtection);
                    messageHandler.NotifyProgress(this, numDone, 100, Strings.RemoveProtection);
                    numDone += progressStep;
                    iWriteAccessProtectionManager.RemoveProtection(Device);
                }
            }

            if (ResetOptionSelections.LoadSavedParameterSet)
            {
                // Writes 1 to subindex 4 of index 8226 and waits until the device reads back 0.
                // The message is only reported once that succeeds, and a false result aborts the
                // transfer.
                if (WriteParameter(8226, 4))
                {
                    messageHandler.NotifyMessage(this, Strings.LoadSavedParameterSet);
                    messageHandler.NotifyProgress(this, numDone, 100, Strings.LoadSavedParameterSet);
                    numDone += progressStep;
                }
                else
                {
                    State = TransferState.Aborted;
                    return;
                }
            }

            if (ResetOptionSelections.LoadOemParameterSet)
            {
                if (WriteParameter(8226, 5))
                {
                    messageHandler.NotifyMessage(this, Strings.LoadOemParameterSet);
                    messageHandler.NotifyProgress(this, numDone, 100, Strings.LoadOemParameterSet);
                    numDone += progressStep;
                }
                else
                {
                    State = TransferState.Aborted;
                    return;
                }
            }

            // Both default-loading options share this block. Bit 0 of index 8228 subindex 1 is
            // read first so it can be restored once loading is done.
            if (ResetOptionSelections.LoadFactorySettingWithoutCommunication || ResetOptionSelections.LoadFactorySetting)
            {
                // ReadParameter also returns false when the parameter is missing or the read
                // fails, so the later restore would then clear the bit.
                var valueToSet = ReadParameter(8228, 1, 0);
                if (ResetOptionSelections.AppliedOnlineState == OnlineState.Online)
                {
                    if (ResetOptionSelections.LoadFactorySettingWithoutCommunication)
                    {
                        // Bit 0 is set before the load trigger on subindex 1. The result of this
                        // bit write is not checked.
                        WriteParameter(8228, 1, 0, true);
                        if (WriteParameter(8226, 1))
                        {
                            messageHandler.NotifyMessage(this, Strings.LoadFactorySettingWithoutCommunication);
                            messageHandler.NotifyProgress(this, numDone, 100, Strings.LoadFactorySettingWithoutCommunication);
                            numDone += progressStep;
                        }
                        else
                        {
                            State = TransferState.Aborted;
                            return;
                        }
                    }
                    else
                    {
                        // When only LoadFactorySetting is selected online, bit 0 is cleared before
                        // the trigger below.
                        WriteParameter(8228, 1, 0, false);
                    }
                }
                // If both options are selected online, the trigger on subindex 1 runs twice: once
                // inside the branch above with bit 0 set, and again here with the bit still set.
                if (ResetOptionSelections.LoadFactorySetting)
                {
                    if (ResetOptionSelections.AppliedOnlineState == OnlineState.Online)
                    {
                        if (WriteParameter(8226, 1))
                        {
                            messageHandler.NotifyMessage(this, Strings.LoadFactorySetting);
                            messageHandler.NotifyProgress(this, numDone, 100, Strings.LoadFactorySetting);
                            numDone += progressStep;
                        }
                        else
                        {
                            State = TransferState.Aborted;
                            return;
                        }
                    }
                    else
                    {
                        // Offline there is no device trigger. Defaults are written through the
                        // parameter manager instead, and no progress message is sent for this
                        // step.
                        if (!SetAllParameterToDefaultSettings())
                        {
                            State = TransferState.Aborted;
                            return;
                        }
                    }
                }
                // Writes back the bit 0 value read before loading. This only happens online, which
                // matches the only cases where the bit was changed.
                if (ResetOptionSelections.AppliedOnlineState == OnlineState.Online)
                {
                    WriteParameter(8228, 1, 0, valueToSet);
                }
            }

            if (ResetOptionSelections.SaveParameterSetAfterLoading)
            {
                // A missing save strategy, a strategy that cannot save or a save that fails aborts
                // the transfer.
                ISaveParameterSet saveParameterSetStrategy = DeviceStrategyManager.GetStrategy<ISaveParameterSet>(Device);
                if (saveParameterSetStrategy != null)
                {
                    if (saveParameterSetStrategy.CanSaveParameterSet)
                    {
                        messageHandler.NotifyMessage(this, Strings.SaveParameterSet);
                        messageHandler.NotifyProgress(this, numDone, 100, Strings.SaveParameterSet);
                        numDone += progressStep;

                        // Passing this lets the strategy report through NotifyProgress,
                        // NotifyError and NotifyLogMessage, which all forward to MessageHandler.
                        if (saveParameterSetStrategy.SaveParameterSet(this))
                        {
                            Lanrovel.Services.ParameterSetTransfer.ISaveParameterSet saveParameterSet = SystemManager.GetService<Lanrovel.Services.ParameterSetTransfer.ISaveParameterSet>();
                            // If the service is missing, the finished notice and the 2 second wait
                            // are skipped, but the save still counts as successful.
                            if (saveParameterSet != null)
                            {
                                saveParameterSet.OnSaveParameterSetFinished(Device, true);
                                // wait some time so that internal process in the device is finished 
                                System.Threading.Thread.Sleep(2000);
                            }
                        }
                        else
                        {
                            State = TransferState.Aborted;
                            return;
                        }
                    }
                    else
                    {
                        State = TransferState.Aborted;
                        return;
                    }
                }
                else
                {
                    State = TransferState.Aborted;
                    return;
                }
            }

            if (ResetOptionSelections.DeleteLogbook)
            {
                // Writes 0 to subindex 3 of index 8198. The helper always waits 4 seconds before
                // checking the write result.
                if (WriteParameterToDeleteLogbook(8198, 3))
                {
                    messageHandler.NotifyMessage(this, Strings.DeleteLogbook);
                    messageHandler.NotifyProgress(this, numDone, 100, Strings.DeleteLogbook);
                }
                else
                {
                    State = TransferState.Aborted;
                    return;
                }
            }

            // The conditions match the inhibit step except that the online state is not checked
            // here.
            if (ResetOptionSelections.Enable && controllerStateService != null && controllerStateService.HasControllerState(Device))
            {
                messageHandler.NotifyMessage(this, Strings.Enable);
                messageHandler.NotifyProgress(this, numDone, 100, Strings.Enable);
                numDone += progressStep;
                controllerStateService.SetControllerState(Device, Lanrovel.Model.Device.ControllerState.Ready);
            }

            // The final report always states 100 of 100, whatever numDone has reached.
            messageHandler.NotifyProgress(this, 100, 100, string.Empty);
            State = TransferState.Completed;
        }

        /// <summary>
        /// Returns false when no parameter manager is available or any write fails. Parameters whose
        /// DefaultValue is not verified are left untouched. All other values go out in one batched
        /// Write.
        /// </summary>
        private bool SetAllParameterToDefaultSettings()
        {
            bool status = false;

            IIndexParameterManager manager = SystemManager.GetService<Services.Parameter.IIndexParameterManager>();
            if (manager != null)
            {
                ReadOnlyCollection<IParameter> parameters = manager.GetParameters(Device);
                List<IParameterValue> parameterValues = new List<IParameterValue>();
                foreach (IParameter parameter in parameters)
                {
                    // Only parameters whose default is verified get a value. The rest keep their
                    // current device value.
                    if (parameter.DefaultValue.IsVerified)
                    {
                        IParameterValue parameterValue = manager.CreateParameterValue(parameter, null, parameter.DefaultValue.DeviceValue);
                        parameterValues.Add(parameterValue);
                    }
                }
                // Status is set to true before the results are checked, so an empty parameter list
                // counts as success.
                status = true;
                foreach (IParameterResult writeResult in manager.Write(parameterValues))
                {
                    if (writeResult.Error != null)
                    {
                        // The loop continues after an error, so every failing parameter is
                        // reported, not just the first.
                        NotifyError(writeResult);
                        status = false;
                    }
                }
            }
            return status;
        }

        public void Abort()
        {
        }

        public string EndingMessage
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Forwards progress from the save strategy to the handler stored by Execute.
        /// </summary>
        public void NotifyProgress(int current, int max, string message)
        {
            MessageHandler.NotifyProgress(this, current, max, message);
        }

        /// <summary>
        /// A null error object is reported as an empty string rather than being skipped.
        /// </summary>
        public void NotifyError(object transferError)
        {
            string error = "";
            if (transferError != null)
            {
                error = transferError.ToString();
            }
            MessageHandler.NotifyError(this, error);
        }

        /// <summary>
        /// Reports nothing when Error is null. Otherwise it sends the parameter id and the error
        /// joined by " - ", formatted with the regional culture settings.
        /// </summary>
        public void NotifyError(IParameterResult parameterResult)
        {
            object error = parameterResult.Error;
            if (error != null)
            {
                MessageHandler.NotifyError(this, string.Format(CultureSettings.RegionalSettings, "{0} - {1}", parameterResult.Parameter.Id, error));
            }
        }

        /// <summary>
        /// Log messages from the save strategy reach the handler as ordinary messages.
        /// </summary>
        public void NotifyLogMessage(string message)
        {
            MessageHandler.NotifyMessage(this, message);
        }

        /// <summary>
        /// Converts 0 to the parameter's own data type before writing. The fixed 4 second sleep
        /// comes before the result check, so a failed write is also delayed.
        /// </summary>
        private bool WriteParameterToDeleteLogbook(int index, int subIndex)
        {
            IIndexParameterManager manager = SystemManager.GetService<Services.Parameter.IIndexParameterManager>();
            IIndexParameter parameter = manager.GetIndexParameter(Device, index, subIndex);
            object value = Convert.ChangeType(0, parameter.ValueDataType, System.Globalization.CultureInfo.InvariantCulture);
            IParameterValue parameterValue = manager.CreateParameterValue(parameter, null, value);
            IParameterResult parameterResult = manager.Write(parameterValue);
            System.Threading.Thread.Sleep(4000);
            if (!parameterResult.HasError)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes 1 in the parameter's data type, then polls every 500 ms for up to 30 seconds
        /// until the value reads back 0. For example, if the device clears the value after 1.2
        /// seconds, the third read at about 1.5 seconds returns true. A write or read error is
        /// reported and returns false, and so does running out of time, which reports "Timeout".
        /// </summary>
        private bool WriteParameter(int index, int subIndex)
        {
            IIndexParameterManager manager = SystemManager.GetService<Services.Parameter.IIndexParameterManager>();
            IIndexParameter parameter = manager.GetIndexParameter(Device, index, subIndex);
            object value = Convert.ChangeType(1, parameter.ValueDataType, System.Globalization.CultureInfo.InvariantCulture);
            IParameterValue paraValue = manager.CreateParameterValue(parameter, null, value);
            IParameterResult writeResult = manager.Write(paraValue);
            if (writeResult.HasError)
            {
                MessageHandler.NotifyError(this, writeResult.Error.ToString());
                return false;
            }
            else
            {
                DateTime waitTime = DateTime.Now.AddSeconds(30);
                while (DateTime.Now < waitTime)
                {
                    System.Threading.Thread.Sleep(500);
                    IParameterResult readResult = manager.Read(parameter);
                    if (readResult.HasError)
                    {
                        MessageHandler.NotifyError(this, readResult.Error.ToString());
                        return false;
                    }
                    else
                    {
                        // Any nonzero value keeps the loop polling until the deadline.
                        var val = Convert.ToUInt32(readResult.ParameterValue.Value, System.Globalization.CultureInfo.InvariantCulture);
                        if (val == 0)
                        {
                            return true;
                        }

                    }
                }
                MessageHandler.NotifyError(this, "Timeout");
                return false;
            }
        }

        /// <summary>
        /// Read-modify-write of a single bit. For example, a value of 6 with bitIndex 0 and value
        /// true becomes 7, and 7 with value false becomes 6. A missing parameter or a failed read
        /// returns false without reporting anything, while a failed write is reported.
        /// </summary>
        private bool WriteParameter(int index, int subIndex, int bitIndex, bool value)
        {
            IIndexParameterManager manager = SystemManager.GetService<Services.Parameter.IIndexParameterManager>();
            IIndexParameter parameter = manager.GetIndexParameter(Device, index, subIndex);
            if (parameter != null)
            {
                IParameterResult readResult = manager.Read(parameter);
                if (readResult.HasError)
                {
                    return false;
                }
                // Converted without an explicit culture, unlike the InvariantCulture conversions
                // in the other helpers.
                int result = Convert.ToInt32(readResult.ParameterValue.Value);
                int x = 1;
                x = x << bitIndex;
                if (value)
                {
                    result |= x;
                }
                else
                {
                    result &= ~x;
                }
                IParameterValue paraValue = manager.CreateParameterValue(parameter, null, result);
                IParameterResult writeResult = manager.Write(paraValue);
                if (writeResult.HasError)
                {
                    MessageHandler.NotifyError(this, writeResult.Error.ToString());
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the masked value equals 1. With bitIndex 0, as Execute uses it, a
        /// value of 5 gives true and 4 gives false. A missing parameter or a failed read gives
        /// false.
        /// </summary>
        private bool ReadParameter(int index, int subIndex, int bitIndex)
        {
            IIndexParameterManager manager = SystemManager.GetService<Services.Parameter.IIndexParameterManager>();
            IIndexParameter parameter = manager.GetIndexParameter(Device, index, subIndex);
            if (parameter != null)
            {
                IParameterResult readResult = manager.Read(parameter);
                if (readResult.HasError)
                {
                    return false;
                }
                int val = Convert.ToInt32(readResult.ParameterValue.Value);
                int x = 1;
                if (((val & (x << bitIndex)) == 1))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
