/*
 * Runs a device reset as an ordered series of optional steps taken from ResetOptionSelections:
 * controller inhibit, loading all or application defaults, saving the parameter set, deleting the
 * logbook and enabling the controller. Execute stores the ITransferMessageHandler it is given in
 * MessageHandler, so the NotifyProgress, NotifyError and NotifyLogMessage callbacks used by the
 * save strategy can forward to it. Online default loads write 1 to a subindex of index 0x2022 and
 * poll until the device reads it back as 0, while offline loads write the verified default values
 * of parameters in one batch. The first failing step sets State to Error and returns, otherwise
 * State ends as Completed. Device and ResetOptionSelections must be set before Execute runs.
 */
namespace Lanrovel.AddIn.Devicei900.FunctionExtensions.FactorySettings
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Threading;

    using Lanrovel.AddIn.DeviceI900;
    using Lanrovel.Engineering;
    using Lanrovel.Model.DataTransferManager;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Model.ParameterMenu;
    using Lanrovel.Services.Device;
    using Lanrovel.SystemFacade.FactorySettings;
    using Lanrovel.Services.Parameter;
    using Lanrovel.SystemFacade.ParameterSetTransfer;

    using Unity;
    using Lanrovel.Strategies.ParameterSetTransfer;
    using Lanrovel.Services.ParameterSetTransfer;

    /// <summary> 
    /// Factory settings transfer for i900. 
    /// </summary>
    public class FactorySettingsTransferi900 : Lanrovel.Model.FactorySettings.IFactorySettingsTransfer,
                                               Lanrovel.SystemFacade.FactorySettings.IFactorySettingsNotification,
                                               IParameterSetTransferNotification
    {
        #region IFactorySettingsTransfer Members

        /// <summary>
        /// Filled by injection through the ControllerState setter; Execute fetches IControllerState
        /// itself into a local of the same name, which shadows this field inside that method.
        /// </summary>
        private IControllerState controllerState;

        private IDeviceStrategyManager deviceStrategyManager;

        /// <summary>
        /// [Dependency] marks the property for Unity setter injection; the getter calls
        /// SystemManager.InjectServices on this instance while the field is still null, so the
        /// first read can populate it lazily, and each read repeats that call as long as it stays
        /// null.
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

        /// <summary>
        /// device strategyelement
        /// </summary>
        [Dependency]
        public IDeviceStrategyManager DeviceStrategyManager
        {
            get
            {
                // Same lazy injection as ControllerState; Execute reads this property only when
                // SaveUserData is selected, so that is the point where injection first happens if
                // nothing was set before.
                if (deviceStrategyManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return deviceStrategyManager;
            }
            set { deviceStrategyManager = value; }
        }

        /// <summary>
        /// Gets the transfer message handler.
        /// </summary>
        public ITransferMessageHandler MessageHandler { get; private set; }

        /// <summary>
        /// Gets the current transfer state.
        /// </summary>
        public TransferState State { get; private set; }

        /// <summary>
        /// Gets a value indicating whether transfer is processed sequentially. 
        /// </summary>
        public bool IsSequential
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets the device.
        /// </summary>
        public IDevice Device { get; set; }

        /// <summary>
        /// Gets or sets the reset option selections.
        /// </summary>
        public ResetOptionSelectioni900 ResetOptionSelections { get; set; }

        /// <summary>
        /// Executes the transfer and notifies its process, errors and other message information using the specified message handler.
        /// </summary>
        /// <param name="messageHandler">Handler to notify the transfer process.</param>
        public void Execute(ITransferMessageHandler messageHandler)
        {
            // State stays Running until a failed step sets Error and returns, or the end of the
            // method sets Completed.
            this.State = TransferState.Running;
            MessageHandler = messageHandler;

            // Counts the selected steps so each gets an equal share of 100; the online flag counts
            // as the inhibit step even when no controller state is found later and that step is
            // skipped.
            int steps = 0;

            bool isOnline = ResetOptionSelections.AppliedOnlineState == OnlineState.Online;

            if (isOnline)
            {
                steps++;
            }

            if (ResetOptionSelections.LoadDefaultSetting)
            {
                steps++;
            }

            if (ResetOptionSelections.ApplicationLoadFactorySetting)
            {
                steps++;
            }

            if (ResetOptionSelections.SaveUserData)
            {
                steps++;
            }

            if (ResetOptionSelections.DeleteLogbook)
            {
                steps++;
            }

            if (ResetOptionSelections.EnableInverter)
            {
                steps++;
            }

            // Integer division: with 4 selected steps each adds 25, with 3 each adds 33 so the
            // reported values are 0, 33 and 66 and the closing call at the end jumps to 100. With
            // 0 steps there is no division.
            if (steps == 0)
            {
                steps = 0;
            }
            else
            {
                steps = 100 / steps;
            }

            int currentProgress = 0;

            // A fresh service lookup into a local that shadows the controllerState field; a null
            // service skips both the inhibit and the enable step without an error.
            var controllerState = SystemManager.GetService<IControllerState>();

            // Set controller inhibit
            if (isOnline && controllerState != null && controllerState.HasControllerState(Device))
            {
                // Progress is reported before this step's share is added, so each step shows the
                // progress already done before it, 0 for the first.
                messageHandler.NotifyMessage(this, Strings.SetInhibit);
                messageHandler.NotifyProgress(this, currentProgress, 100, Strings.SetInhibit);
                currentProgress += steps;
                controllerState.SetControllerState(Device, Lanrovel.Model.Device.ControllerState.Inhibit);
            }

            // load default settings
            if (ResetOptionSelections.LoadDefaultSetting)
            {
                // Online this writes 1 to 0x2022/0x01 and waits for the device to clear it;
                // offline the verified defaults of all parameters are written instead, and that
                // branch sends no message or progress.
                if (ResetOptionSelections.AppliedOnlineState == OnlineState.Online)
                {
                    if (WriteParameter(0x2022, 0x01))
                    {
                        // The message and progress follow only a successful WriteParameter, which
                        // means the device has already read back 0, whereas the save step reports
                        // before it runs.
                        messageHandler.NotifyMessage(this, Strings.LoadDefaultSettings);
                        messageHandler.NotifyProgress(this, currentProgress, 100, Strings.LoadDefaultSettings);
                        currentProgress += steps;
                    }
                    else
                    {
                        // WriteParameter has already sent the error text to the handler, so only
                        // the state is set here.
                        this.State = TransferState.Error;
                        return;
                    }
                }
                else
                {
                    // Also false when no parameter manager service exists, and in that case no
                    // error message is sent.
                    if (!SetAllParameterToDefaultSettings())
                    {
                        this.State = TransferState.Error;
                        return;
                    }
                }
            }

            // load application default settings
            if (ResetOptionSelections.ApplicationLoadFactorySetting)
            {
                // Same pattern as the default load, with subindex 0x27 online and the application
                // parameter group offline.
                if (ResetOptionSelections.AppliedOnlineState == OnlineState.Online)
                {
                    if (WriteParameter(0x2022, 0x27))
                    {
                        messageHandler.NotifyMessage(this, Strings.ApplicationLoadFactorySetting);
                        messageHandler.NotifyProgress(this, currentProgress, 100, Strings.ApplicationLoadFactorySetting);
                        currentProgress += steps;
                    }
                    else
                    {
                        this.State = TransferState.Error;
                        return;
                    }
                }
                else
                {
                    // That method returns false when any write of the batch fails.
                    if (!SetApplicationParameterToDefaultSettings())
                    {
                        this.State = TransferState.Error;
                        return;
                    }
                }
            }

            // save user data
            if (ResetOptionSelections.SaveUserData)
            {
                // A missing strategy, a strategy that cannot save or a save that returns false ends
                // the transfer with an error.
                var saveParameterSetStrategy = DeviceStrategyManager.GetStrategy<Lanrovel.Strategies.ParameterSetTransfer.ISaveParameterSet>(Device);
                if (saveParameterSetStrategy != null)
                {
                    if (saveParameterSetStrategy.CanSaveParameterSet)
                    {
                        // Reported before SaveParameterSet runs, so progress advances even if the
                        // save then fails.
                        messageHandler.NotifyMessage(this, Strings.SaveParameterSet);
                        messageHandler.NotifyProgress(this, currentProgress, 100, Strings.SaveParameterSet);
                        currentProgress += steps;

                        // The transfer passes itself, so the strategy reports progress and errors
                        // through the notification members below, which forward to MessageHandler.
                        if (saveParameterSetStrategy.SaveParameterSet(this))
                        {
                            // The finished notification goes out only after a successful save and
                            // only when the service is registered; the 2000 ms pause runs only
                            // after that notification.
                            var saveParameterSetService = SystemManager.GetService<Lanrovel.Services.ParameterSetTransfer.ISaveParameterSet>();
                            if (saveParameterSetService != null)
                            {
                                saveParameterSetService.OnSaveParameterSetFinished(Device, true);
                                Thread.Sleep(2000);
                            }
                        }
                        else
                        {
                            this.State = TransferState.Error;
                            return;
                        }
                    }
                    else
                    {
                        this.State = TransferState.Error;
                        return;
                    }
                }
                else
                {
                    this.State = TransferState.Error;
                    return;
                }
            }

            // delete logbook
            if (ResetOptionSelections.DeleteLogbook)
            {
                // Uses the variant that waits a fixed 4000 ms instead of polling, and it sends no
                // error message itself when the write fails.
                if (WriteParameterToDeleteLogbook(0x2022, 0x0F))
                {
                    messageHandler.NotifyMessage(this, Strings.DeleteLogbook);
                    messageHandler.NotifyProgress(this, currentProgress, 100, Strings.DeleteLogbook);
                    currentProgress += steps;
                }
                else
                {
                    this.State = TransferState.Error;
                    return;
                }
            }

            // Enable
            if (ResetOptionSelections.EnableInverter && controllerState != null && controllerState.HasControllerState(Device))
            {
                // Enable runs last and only when the controller state service knows this device;
                // otherwise it is skipped without an error and its share of progress is never
                // reported.
                MessageHandler.NotifyMessage(this, Strings.Enable);
                MessageHandler.NotifyProgress(this, currentProgress, 100, Strings.Enable);
                currentProgress += steps;
                controllerState.SetControllerState(Device, Lanrovel.Model.Device.ControllerState.Run);
            }

            // The closing 100 of 100 is sent only on the success path; error returns above leave
            // the last reported value in place.
            messageHandler.NotifyProgress(this, 100, 100, String.Empty);
            this.State = TransferState.Completed;
        }

        /// <summary>
        /// Aborts the transfer.
        /// </summary>
        public void Abort()
        {
        }

        #endregion

        #region IFactorySettingsNotification Members

        /// <summary>
        /// Gets the message displayed when transfer is completed.
        /// </summary>
        public string EndingMessage
        {
            get { return null; }
        }

        /// <summary>
        /// Notifies the transfer progress.
        /// </summary>
        /// <param name="current">Currently transferred amount of data.</param>
        /// <param name="max">The amount of data to be transferred.</param>
        /// <param name="message">Message to be displayed to the user.</param>
        public void NotifyProgress(int current, int max, string message)
        {
            // Forwards to the handler stored by Execute, so it needs Execute to have run first.
            this.MessageHandler.NotifyProgress(this, current, max, message);
        }

        /// <summary>
        /// Notifies the transfer error.
        /// </summary>
        /// <param name="transferError">Error to be displayed to the user.</param>
        public void NotifyError(object transferError)
        {
            // A null error still produces a notification, with an empty message.
            string errorMessage = "";
            if (transferError != null)
            {
                errorMessage = transferError.ToString();
            }
            MessageHandler.NotifyError(this, errorMessage);
        }

        /// <summary>
        /// Notifies a parameter transfer error.
        /// </summary>
        /// <param name="parameterResult">The parameter result.</param>
        public void NotifyError(IParameterResult parameterResult)
        {
            var error = parameterResult.Error;
            if (error == null)
            {
                return;
            }
            MessageHandler.NotifyError(
                this,
                string.Format(
                    CultureSettings.RegionalSettings, "{0} - {1}", parameterResult.Parameter.Id, error.ToString()));
        }

        /// <summary>
        /// Notifies the additional information, e.g. addditional information on current tranfer state.
        /// </summary>
        /// <param name="message"></param>
        public void NotifyLogMessage(string message)
        {
            // Log messages use the same NotifyMessage channel as the step messages.
            MessageHandler.NotifyMessage(this, message);
        }

        #endregion

        #region

        /// <summary>
        /// Writes 1, converted to the parameter's own data type, and then always waits 4000 ms
        /// before looking at the write result, so a failed write also costs four seconds. The
        /// parameter manager and the parameter for the index must both exist.
        /// </summary>
        private bool WriteParameterToDeleteLogbook(int index, int subIndex)
        {
            // Execute logbook delete
            var parameterManager = SystemManager.GetService<IIndexParameterManager>();
            var parameter = parameterManager.GetIndexParameter(Device, index, subIndex);

            var value1 = Convert.ChangeType(1, parameter.ValueDataType, CultureInfo.InvariantCulture);
            var parameterValue = parameterManager.CreateParameterValue(parameter, null, value1);
            var writeResult = parameterManager.Write(parameterValue);

            Thread.Sleep(4000);

            if (!writeResult.HasError)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes 1, converted to the parameter's data type, then polls the same parameter until it
        /// reads 0. Write errors, read errors and the timeout each send a message and return false.
        /// </summary>
        private bool WriteParameter(int index, int subIndex)
        {
            // Execute default setting
            var parameterManager = SystemManager.GetService<IIndexParameterManager>();
            var parameter = parameterManager.GetIndexParameter(Device, index, subIndex);

            var value1 = Convert.ChangeType(1, parameter.ValueDataType, CultureInfo.InvariantCulture);
            var parameterValue = parameterManager.CreateParameterValue(parameter, null, value1);
            var writeResult = parameterManager.Write(parameterValue);
            if (writeResult.HasError)
            {
                MessageHandler.NotifyError(this, writeResult.Error.ToString());
                return false;
            }

            // Each pass sleeps 500 ms before reading, so the first read comes half a second after
            // the write; a device that clears the value after 2.2 s is seen on the fifth read at
            // about 2.5 s, and the 30 s limit can be passed by up to one sleep plus one read.
            var end = DateTime.Now.AddSeconds(30);
            while (DateTime.Now < end)
            {
                Thread.Sleep(500);
                var readResult = parameterManager.Read(parameter);
                if (readResult.HasError)
                {
                    MessageHandler.NotifyError(this, readResult.Error.ToString());
                    return false;
                }

                // The value is converted to an unsigned 32-bit number, so any nonzero value keeps
                // the loop waiting.
                if (Convert.ToUInt32(readResult.ParameterValue.Value, CultureInfo.InvariantCulture) == 0)
                {
                    return true;
                }
            }

            MessageHandler.NotifyError(this, @"Timeout");
            return false;
        }

        /// <summary>
        /// Read-modify-write of one bit: reads the current value, ORs in value shifted left by
        /// bitIndex and writes it back, e.g. current 0x04, bitIndex 1, value 1 gives 0x06. Bits
        /// already set stay set. A missing parameter or a failed read returns false without a
        /// message; a failed write sends one.
        /// </summary>
        private bool WriteParameter(int index, int subIndex, int bitIndex, int value)
        {
            // Set the bit
            var parameterManager = SystemManager.GetService<IIndexParameterManager>();
            var parameter = parameterManager.GetIndexParameter(Device, index, subIndex);
            if (parameter != null)
            {
                var readResult = parameterManager.Read(parameter);
                if (readResult.HasError)
                {
                    return false;
                }

                int value1 = Convert.ToInt32(readResult.ParameterValue.Value);
                int value2 = (value << bitIndex);
                value1 |= value2;

                var parameterValue = parameterManager.CreateParameterValue(parameter, null, value1);
                var writeResult = parameterManager.Write(parameterValue);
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
        /// Returns the whole read value, not only the bit, when bit bitIndex is set, and 0 when it
        /// is clear, the parameter is missing or the read fails; for value 0x06, bitIndex 2 returns
        /// 6 and bitIndex 0 returns 0.
        /// </summary>
        private int ReadParameter(int index, int subIndex, int bitIndex)
        {
            var parameterManager = SystemManager.GetService<IIndexParameterManager>();
            var parameter = parameterManager.GetIndexParameter(Device, index, subIndex);

            if (parameter != null)
            {
                var readResult = parameterManager.Read(parameter);
                if (readResult.HasError)
                {
                    return 0;
                }

                int value = Convert.ToInt32(readResult.ParameterValue.Value);
                if ((value & (0x01 << bitIndex)) != 0)
                {
                    return value;
                }
            }

            return 0;
        }

        /// <summary>
        /// Collects every device parameter whose default is verified and writes them in one batch.
        /// Returns false when no parameter manager service is available or any write fails.
        /// </summary>
        private bool SetAllParameterToDefaultSettings()
        {
            var success = false;

            var parameterManager = SystemManager.GetService<IIndexParameterManager>();
            if (parameterManager != null)
            {
                // Default Setting
                var parameters = parameterManager.GetParameters(Device);
                var parameterValues = new List<IParameterValue>();

                foreach (var parameter in parameters)
                {
                    // Parameters whose default is not verified are left out of the batch and keep
                    // their current device value.
                    if (parameter.DefaultValue.IsVerified)
                    {
                        var parameterValue = parameterManager.CreateParameterValue(parameter, null, parameter.DefaultValue.DeviceValue);
                        parameterValues.Add(parameterValue);
                    }
                }

                success = WriteAndNotifyErrors(parameterManager, parameterValues);
            }

            return success;
        }

        /// <summary>
        /// Writes the verified defaults of the application parameter group in one batch and returns
        /// false when any write fails.
        /// </summary>
        private bool SetApplicationParameterToDefaultSettings()
        {
            // Application settings
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            // The description manager, the mediator, the parameter manager and the device
            // description must all be available; none of these lookups is checked for null.
            var parameterDescriptionMediator = SystemManager.GetService<IParameterDescriptionMediator>();
            var deviceDescription = descriptionManager.GetDescription(Device);

            // Ids come from the device description's parameter group "Has_TA_Default"; only the
            // members with a verified default are written.
            var applicationDefaultIds = parameterDescriptionMediator.GetParameterGroupMemberIds(deviceDescription, "Has_TA_Default");
            
            var parameterManager = SystemManager.GetService<IIndexParameterManager>();
            var parameterValues = new List<IParameterValue>();

            foreach (ParameterId applicationDefaultId in applicationDefaultIds)
            {
                var parameter = parameterManager.GetParameter(Device, applicationDefaultId);
                if (parameter.DefaultValue.IsVerified)
                {
                    var parameterValue = parameterManager.CreateParameterValue(parameter, null, parameter.DefaultValue.DeviceValue);
                    parameterValues.Add(parameterValue);
                }
            }

            return WriteAndNotifyErrors(parameterManager, parameterValues);
        }

        /// <summary>
        /// Writes the values in one batch and reports each failed write. Returns false when any
        /// write fails.
        /// </summary>
        private bool WriteAndNotifyErrors(IIndexParameterManager parameterManager, IEnumerable<IParameterValue> parameterValues)
        {
            // Starts true, so a batch that yields no results counts as success; every failed
            // result is reported, not just the first, before false is returned.
            var success = true;
            foreach (var writeResult in parameterManager.Write(parameterValues))
            {
                if (writeResult.Error != null)
                {
                    NotifyError(writeResult);
                    success = false;
                }
            }

            return success;
        }

        /// <summary>
        /// Depth-first, pre-order search for the first menu whose Text equals menuText exactly; for
        /// root A with children B (which holds C) and D the order tested is A, B, C, D. A null menu
        /// returns null.
        /// </summary>
        private IMenuDescription FindMenu(IMenuDescription menu, string menuText)
        {
            if (menu == null)
            {
                return null;
            }

            if (menu.Text == menuText)
            {
                return menu;
            }

            foreach (var item in menu.SubMenus)
            {
                var found = FindMenu(item, menuText);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
        #endregion
    }
}
