namespace Lanrovel.StrategyLibrary.Device8400.LogbookBaseLine
{
    using System;

    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Model.ServiceDataUpload;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Strategies.Device;
    using Lanrovel.Strategies.ServiceDataUpload;
    using Lanrovel.SystemFacade.Parameter;

    using Lanrovel.StrategyLibrary.Device8400.Logbook;

    using DorsaVo;

    using Unity;

    /// <summary>
    /// The logbook reader.
    /// </summary>
    [StrategyComponent]
    public class LogbookReaderDevice8400BaseLine : ILogbookStrategy, IDeviceStrategy
    {
        // ----------------------------------------------------------
        #region Variables
        // ----------------------------------------------------------

        private readonly object logbookLock = new object();

        private bool abortPending;
        private LogbookReaderState currentState = LogbookReaderState.Idle;
        private LogBookSetting logBookSetting;
        private LXDErrorList lxdErrorList;
        private ILxdDescriptionManager lxdDescriptionManager;
        private IParameterManager parameterManager;

        #endregion

        // ----------------------------------------------------------
        #region Constructors and destructor
        // ----------------------------------------------------------
        #endregion

        // ----------------------------------------------------------
        #region Property implementation
        // ----------------------------------------------------------

        /// <summary>
        /// Gets or sets the parameter communication.
        /// </summary>
        [Dependency]
        public IParameterCommunication ParameterCommunication
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the LXD description services.
        /// </summary>
        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager
        {
            get
            {
                if (this.lxdDescriptionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.lxdDescriptionManager;
            }

            set
            {
                this.lxdDescriptionManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the parameter manager.
        /// </summary>
        [Dependency]
        public IParameterManager ParameterManager
        {
            get
            {
                if (this.parameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.parameterManager;
            }

            set
            {
                this.parameterManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the device.
        /// </summary>
        /// <Returns>Get the device object the DeviceAssistant is connected to.</Returns>
        public IDevice Device
        {
            get;
            set;
        }

        /// <summary>
        /// Reads the logbook.
        /// </summary>
        /// <param name="subscriber">
        /// The subscriber.
        /// </param>
        /// <returns>
        /// The logbook container.
        /// </returns>
        public ILogbook Read(ILogbookReaderObserver subscriber)
        {
            // allow up to MaxRingBufferItems simultaniously acting different failures in a device
            // more error messages from application functional blocks will only get a value via direct function call of FB_Diag
            uint index = 0;

            // Flag informing that the last read item is a doublette
            bool lastItemwasDoublette = false;

            // Create the logbook container and start reading the items.
            LogbookDevice8400BaseLine logbook = new LogbookDevice8400BaseLine();
            // Initializing is sent straight to the observer without changing currentState, so
            // SetState's Working transition still fires.
            subscriber.OnStateChanged(LogbookReaderState.Initializing, null, null);
            SetState(LogbookReaderState.Working, subscriber);

            byte[] lastItem = null;
            // The loop ends only through one of the break states, each of which first moves
            // currentState away from Working.
            while (this.currentState == LogbookReaderState.Working)
            {
                // Test if the current process is aborted.
                if (this.abortPending)
                {
                    this.abortPending = false;
                    SetState(LogbookReaderState.Aborted, subscriber);
                    break;
                }

                if (lastItemwasDoublette)
                {
                    lastItemwasDoublette = false;
                }

                // This uses the fixed limit of 8 below, not LogBookSetting.MaxRingBufferItems.
                if (index >= MaxRingBufferItems)
                {
                    // Index out of range, no more values to read.
                    SetState(LogbookReaderState.Completed, subscriber);
                    break;
                }

                // Read one Item
                LogbookItemDevice8400BaseLine item = this.ReadValue(index++);
                if (item == null)
                {
                    // Reading value went wrong, aborting.
                    SetState(LogbookReaderState.Error, subscriber);
                    break;
                }

                // An entry with id 0 and time 0 marks an unused slot and ends the read.
                if (item.ErrorId == 0x00 && item.Time == 0)
                {
                    // Error id and time stamp are zero, thus invalid -> reading completed
                    SetState(LogbookReaderState.Completed, subscriber);
                    break;
                }

                // Two identical consecutive raw buffers mean the device repeats an entry, so
                // reading stops.
                if (item.EqualRawData(lastItem))
                {
                    // invalid error telegram again !
                    SetState(LogbookReaderState.Completed, subscriber);
                    break;
                }

                // store last data and compare with new read data
                lastItem = item.RawData;

                // -----------------------------------------
                // Only add items that were not read already
                // Otherwise, an endless loop could result in the diagnostic log if:
                // * Last item read != Parameter TopDescriptionIdx
                // * idx++ jumps back to first items, that have been added before
                // * items are added again
                // * ..
                if (logbook.Contains(item))
                {
                    // A duplicate is skipped, and the loop moves on to the next slot.
                    lastItemwasDoublette = true;
                    continue;
                }

                lock (this.logbookLock)
                {
                    // append value to logbook
                    logbook.AddItem(item);
                }

                subscriber.OnItemRead(item);
                #pragma warning disable 612
                // The total of 400 is a fixed value that does not follow the actual limit.
                subscriber.OnProgressChanged(400, Convert.ToInt32(index));
                #pragma warning restore 612
            }

            subscriber.OnProgressChanged(Convert.ToInt32(index), Convert.ToInt32(index));
            return logbook;
        }

        /// <summary>
        /// Gets the logbook columns.
        /// </summary>
        /// <value>
        /// The logbook columns.
        /// </value>
        public ReadOnlyCollection<LogbookColumn> LogbookColumns
        {
            get 
            {
                // The columns come from the other logbook type, not from the baseline container
                // used by Read.
                LogbookDevice8400 logDevice8400 = new LogbookDevice8400();
                return logDevice8400.Columns; 
            }
        }

        #endregion

        #region ILogbookStrategy implementation
        /// <summary>
        /// Abort the diagnostics logbook reader.
        /// </summary>
        public void Abort()
        {
            this.abortPending = true;
        }

        /// <summary>
        /// Converts an objet to a log book item.
        /// </summary>
        /// <param name="data">The data to convert</param>
        /// <returns>
        /// Converted LogbookItem.
        /// </returns>
        public ILogbookItem ConvertToLogbookItem(object data)
        {
            return null;
        }

        /// <summary>
        /// Gets a value indicating whether [can delete logbook].
        /// </summary>
        /// <value>
        /// <c>true</c> if [can delete logbook]; otherwise, <c>false</c>.
        /// </value>
        public bool CanDeleteLogbook
        {
            get { return true; }
        }

        /// <summary>
        /// Deletes the logbook.
        /// </summary>
        /// <returns>Result.</returns>
        public IResult<bool> DeleteLogbook()
        {
            IResult<bool> result = new Result<bool>(false, null);

            // Writing 1 to code 2/21 requests the clear; only the write's error state is checked.
            IResult<ParameterId, bool> writeResult = this.ParameterCommunication.WriteByte(this.Device, new CodeId(2, 21), 0x01);
            if (writeResult.HasError == false)
            {
                result = new Result<bool>(true, null);
            }
            else
            {
                // On failure the write result itself is returned, carrying its error.
                result = writeResult;
            }

            return result;
        }
        #endregion

        // ----------------------------------------------------------
        #region private Methods
        // ----------------------------------------------------------

        private LogBookSetting LogBookSetting
        {
            get
            {
                // Read settings from catalog.
                if (this.logBookSetting == null)
                {
                    // The setting is built once per reader instance, and a changed Device does not
                    // refresh it.
                    LXDDevice lxdDevice = this.LxdDescriptionManager.GetLxd(this.Device);
                    this.logBookSetting = new LogBookSetting(this.Device, lxdDevice, this.ParameterManager);
                }

                return this.logBookSetting;
            }
        }

        private LXDErrorList LxdErrorList
        {
            get
            {
                if (this.lxdErrorList == null)
                {
                    LXDDevice lxdDevice = this.LxdDescriptionManager.GetLxd(this.Device);
                    // This throws NullReferenceException if no description is found; during
                    // ReadValue that is caught and the read ends with an Error state.
                    this.lxdErrorList = lxdDevice.ErrorList;
                }

                return this.lxdErrorList;
            }
        }

        /// <summary>
        /// Sets the current logbook reader state.
        /// </summary>
        /// <param name="value">
        /// The state to set.
        /// </param>
        /// <param name="observer">
        /// The observer.
        /// </param>
        private void SetState(LogbookReaderState value, ILogbookReaderObserver observer)
        {
            // Repeating the same state notifies no one.
            if (this.currentState != value)
            {
                this.currentState = value;
                observer.OnStateChanged(this.currentState, null, null);
            }
        }

        /// <summary>
        /// Reads the value.
        /// </summary>
        /// <param name="line">
        /// The line to read.
        /// </param>
        /// <returns>
        /// The item at the defined line.
        /// </returns>
        private LogbookItemDevice8400BaseLine ReadValue(uint line)
        {
            try {
                // Activate sequential access..
                IResult<ParameterId, bool> resultWrite = this.ParameterCommunication.WriteByte(this.Device, new CodeId(171, 0), (byte)line);

                if (resultWrite.HasError == false)
                {
                    // Read the access array
                    IResult<ParameterId, byte[]> resultRead = this.ParameterCommunication.ReadByteArray(this.Device, new CodeId(167, 0));

                    if (resultRead.HasError == false)
                    {
                        byte[] buffer = resultRead.ResultObject;
                        return new LogbookItemDevice8400BaseLine(line, this.LxdErrorList, buffer);
                    }
                }
            }
            catch (NullReferenceException)
            {
                // return null if value is not readable.
                return null;
            }
            catch
            {
                throw;
            }

            // A failed write or read returns null, which the caller treats as an error.
            return null;
        }

        #endregion

        /// <summary>
        /// Gets the max ring buffer items.
        /// </summary>
        /// <value>
        /// The max ring buffer items.
        /// </value>
        private static int MaxRingBufferItems
        {
            get { return 8; }
        }
    }
}
