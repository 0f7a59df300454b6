namespace Lanrovel.AddIn.Devicei400.FunctionExtensions.FactorySettings
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.DataTransferManager;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.FactorySettings;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Services.ParameterSetTransfer;
    using Lanrovel.Strategies.ParameterSetTransfer;
    using Lanrovel.SystemFacade.FactorySettings;
    using Lanrovel.SystemFacade.ParameterSetTransfer;
    using System;
    using System.Globalization;
    using System.Threading;

    /// <summary>
    /// FactorySettings transfer for the documents to transfer
    /// </summary>    
    public class FactorySettingsTransferi400 : IFactorySettingsTransfer, IFactorySettingsNotification, IParameterSetTransferNotification
    {
        private IControllerState controllerState;
        private IDeviceStrategyManager deviceStrategyManager;

        /// <summary>
        /// Gets the MessageHandler
        /// </summary>
        public ITransferMessageHandler MessageHandler { get; private set; }

        /// <summary>
        /// Gets or sets the <see cref="IControllerState"/> instance
        /// </summary>
        [Unity.Dependency]
        public IControllerState ControllerState
        {
            get
            {
                if (controllerState == null)
                {
                    // Lazy injection covers instances created with object initialisers, where the
                    // Unity dependency attributes were never applied.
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
        /// Gets or sets the <see cref="IDeviceStrategyManager"/> instance
        /// </summary>
        [Unity.Dependency]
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

        /// <summary>
        /// Gets the <see cref="TransferState"/>
        /// </summary>
        public TransferState State { get; private set; }


        /// <summary>
        /// Gets a value indicating whether this instance is sequential.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is sequential; otherwise, <c>false</c>.
        /// </value>
        public bool IsSequential => false;

        /// <summary>
        /// Gets or sets the device for which factory settings will get transfer.
        /// </summary>
        public IDevice Device { get; set; }

        /// <summary>
        /// Gets or sets the selection of the reset options.
        /// </summary>
        public ResetOptionSelectioni400 ResetOptionSelections { get; set; }

        /// <summary>
        /// Executes the factory settings data transfer process
        /// </summary>
        /// <param name="messageHandler">a message handler instance</param>
        public void Execute(ITransferMessageHandler messageHandler)
        {
            // Execute runs synchronously and sets State to Running, then Error on the first
            // failing step or Done at the end.
            State = TransferState.Running;
            MessageHandler = messageHandler;
            var progressSteps = 0;
            // The first step is always counted for setting inhibit, so the divisor below is never
            // zero.
            progressSteps += 1;

            if (ResetOptionSelections.LoadSavedParameterSet)
            {
                progressSteps += 1;
            }

            if (ResetOptionSelections.LoadOemParameterSet)
            {
                progressSteps += 1;
            }

            if (ResetOptionSelections.LoadFactorySetting)
            {
                progressSteps += 1;
            }

            if (ResetOptionSelections.DeleteLogbook)
            {
                progressSteps += 1;
            }

            if (ResetOptionSelections.Enable)
            {
                progressSteps += 1;
            }

            // Integer share of 100 per step; e.g. inhibit plus three options gives 4 steps and 25
            // each, while 3 steps give 33 and the final call still reports 100.
            progressSteps = 100 / progressSteps;
            var progress = 0;

			//set inhibit
			var controllerService = SystemManager.GetService<IControllerState>();
            // Inhibit is set before any parameter set is loaded and only when the device reports a
            // controller state.
            if (controllerService != null && controllerService.HasControllerState(Device))
            {
                messageHandler.NotifyMessage(this, Strings.SetInhibit);
                messageHandler.NotifyProgress(this, progress, 100, Strings.SetInhibit);
                progress = progress + progressSteps;
                controllerService.SetControllerState(Device, Model.Device.ControllerState.Inhibit);
            }

            if (ResetOptionSelections.LoadSavedParameterSet)
            {
                // All three load options write subindices of 0x2022 and run in this fixed order:
                // saved set (4), OEM set (5), factory setting (1); a later load overrides an
                // earlier one.
                if (WriteParameter(0x2022, 4))
                {
                    messageHandler.NotifyMessage(this, Strings.LoadSavedParameterSet);
                    messageHandler.NotifyProgress(this, progress, 100, Strings.LoadSavedParameterSet);
                    progress = progress + progressSteps;
                }
                else
                {
                    // A failed step stops the sequence, so later steps, including enable, do not
                    // run and the drive stays inhibited.
                    this.State = TransferState.Error;
                    return;
                }
            }

            // Load Oem Parameterset
            if (ResetOptionSelections.LoadOemParameterSet)
            {
                if (WriteParameter(0x2022, 5))
                {
                    messageHandler.NotifyMessage(this, Strings.LoadOemParameterSet);
                    messageHandler.NotifyProgress(this, progress, 100, Strings.LoadOemParameterSet);
                    progress = progress + progressSteps;
                }
                else
                {
                    this.State = TransferState.Error;
                    return;
                }
            }
            // Load Factory Setting
            if (ResetOptionSelections.LoadFactorySetting)
            {
                if (WriteParameter(0x2022, 1))
                {
                    messageHandler.NotifyMessage(this, Strings.LoadFactorySetting);
                    messageHandler.NotifyProgress(this, progress, 100, Strings.LoadFactorySetting);
                    progress = progress + progressSteps;
                }
                else
                {
                    this.State = TransferState.Error;
                    return;
                }
            }

            // Save the parameter in device
            if (ResetOptionSelections.SaveParameterSetAfterLoading)
            {
                // The save step is not counted in progressSteps, so its increment can push
                // progress past the share computed above.
                var saveParameterSetStrategy = DeviceStrategyManager.GetStrategy<Strategies.ParameterSetTransfer.ISaveParameterSet>(this.Device);

                if (saveParameterSetStrategy != null)
                {
                    if (saveParameterSetStrategy.CanSaveParameterSet)
                    {
                        messageHandler.NotifyMessage(this, Strings.SaveParameterSet);
                        messageHandler.NotifyProgress(this, progress, 100, Strings.SaveParameterSet);
                        progress = progress + progressSteps;
                        // Save parameterset in device after factory settings
                        bool parameterSetSaveSuccess = saveParameterSetStrategy.SaveParameterSet(this);
                        if (parameterSetSaveSuccess)
                        {
                            var saveParameter = SystemManager.GetService<Services.ParameterSetTransfer.ISaveParameterSet>();
                            if (saveParameter != null)
                            {
                                saveParameter.OnSaveParameterSetFinished(this.Device, true);
                                //To avoid the exception with control parameterset dlg.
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
                    // A missing strategy, a strategy that cannot save or a failed save is an
                    // error.
                    this.State = TransferState.Error;
                    return;
                }
            }

            // Delete Logbook
            if (ResetOptionSelections.DeleteLogbook)
            {
                // Logbook deletion writes 0 to 0x2006 subindex 3, unlike the load steps which
                // write 1.
                if (WriteParameterToDeleteLogbook(0x2006, 3))
                {
                    messageHandler.NotifyMessage(this, Strings.DeleteLogbook);
                    messageHandler.NotifyProgress(this, progress, 100, Strings.DeleteLogbook);
                }
                else
                {
                    this.State = TransferState.Error;
                    return;
                }
            }

            // De-Inhibit
            if (ResetOptionSelections.Enable)
            {
                // Enable is skipped without error if the device has no controller state.
                if (controllerService != null && controllerService.HasControllerState(Device))
                {
                    messageHandler.NotifyMessage(this, Strings.Enable);
                    messageHandler.NotifyProgress(this, progress, 100, Strings.Enable);
                    progress = progress + progressSteps;
                    controllerService.SetControllerState(Device, Model.Device.ControllerState.Enable);
                }
            }

            // Completion is always reported as 100 regardless of the rounded per-step increments.
            messageHandler.NotifyProgress(this, 100, 100, string.Empty);

            State = TransferState.Done;
        }
        /// <summary>
        /// Aborts this instance.
        /// </summary>
        public void Abort()
        {
        }

        /// <summary>
        /// Gets the ending message.
        /// </summary>
        /// <value>
        /// The ending message.
        /// </value>
        public string EndingMessage => null;
        /// <summary>
        /// Notifies the progress.
        /// </summary>
        /// <param name="current">The current.</param>
        /// <param name="max">The maximum.</param>
        /// <param name="message">The message.</param>        
        public void NotifyProgress(int current, int max, string message)
        {
            // MessageHandler is set only in Execute, so these notification callbacks must not be
            // used before it runs.
            MessageHandler.NotifyProgress(this, current, max, message);
        }
        /// <summary>
        /// Notifies the error.
        /// </summary>
        /// <param name="transferError">The error.</param>
        public void NotifyError(object transferError)
        {
            var message = transferError != null ? transferError.ToString() : string.Empty;
            MessageHandler.NotifyError(this, message);
        }

        /// <summary>
        /// Notifies the error.
        /// </summary>
        /// <param name="parameterResult">The parameter result.</param>
        public void NotifyError(IParameterResult parameterResult)
        {
            object e = parameterResult.Error;
            // A result without an error produces no notification.
            if (e == null) return;
            MessageHandler.NotifyError(this, string.Format(CultureSettings.RegionalSettings, "{0} - {1}", parameterResult.Parameter.Id, e));
        }

        /// <summary>
        /// Notifies the log message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void NotifyLogMessage(string message)
        {
            MessageHandler.NotifyMessage(this, message);
        }

        /// <summary>
        /// Writes the parameter to delete logbook.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="subIndex">the sub index.</param>
        /// <returns>Return true on success if not then false</returns>
        private bool WriteParameterToDeleteLogbook(int index, int subIndex)
        {
            var indexParameterManager = SystemManager.GetService<IIndexParameterManager>();

            // parameter to be factory set with the default value
            var parameter = indexParameterManager.GetIndexParameter(this.Device, index, subIndex);

            // parameter value
            var assignFromValue = Convert.ChangeType(0, parameter.ValueDataType, CultureInfo.InvariantCulture);

            IParameterValue parameterValue = indexParameterManager.CreateParameterValue(parameter, null, assignFromValue);
            IParameterResult result = indexParameterManager.Write(parameterValue);
            // A fixed 4 s wait follows the write; success depends only on the write result, with
            // no read-back.
            Thread.Sleep(4000);
            if (!result.HasError)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes the parameter.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="subIndex">The sub-index</param>
        /// <returns>Return true on success if not then false</returns>
        private bool WriteParameter(int index, int subIndex)
        {
            var indexParameterManager = SystemManager.GetService<IIndexParameterManager>();

            // parameter to be factory set with the default value
            var parameter = indexParameterManager.GetIndexParameter(this.Device, index, subIndex);

            // parameter value
            var assignFromValue = Convert.ChangeType(1, parameter.ValueDataType, CultureInfo.InvariantCulture);

            IParameterValue parameterValue = indexParameterManager.CreateParameterValue(parameter, null, assignFromValue);
            IParameterResult result = indexParameterManager.Write(parameterValue);

            if (result.HasError)
            {
                // Write errors are reported here, unlike in WriteParameterToDeleteLogbook, which
                // returns false silently.
                MessageHandler.NotifyError(this, result.Error.ToString());
                return false;
            }

            // The device is polled every 500 ms for up to 30 s, about 60 reads, until the
            // parameter reads back 0.
            var timeOut = DateTime.Now.AddSeconds(30);

            while (DateTime.Now < timeOut)
            {
                Thread.Sleep(500);
                IParameterResult test = indexParameterManager.Read(parameter);

                if (test.HasError)
                {
                    MessageHandler.NotifyError(this, test.Error.ToString());
                    return false;
                }

                // A read-back of 0 is taken as the command finished; any other value keeps
                // polling.
                if (Convert.ToUInt32(test.ParameterValue.Value, CultureInfo.InvariantCulture) == 0)
                {
                    return true;
                }
            }

            // Reaching the deadline without a 0 read-back counts as failure.
            MessageHandler.NotifyError(this, "Timeout");
            return false;
        }
    }
}
