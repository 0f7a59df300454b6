/*
 * Reads a device logbook through a Loader, passes loader states on to a subscriber and turns the
 * loaded items into a StrategyLogbook. It can also delete the logbook by resetting error memory.
 * Read attaches the handlers, runs LoadLogbook, and in finally detaches them and clears the
 * loader, so the returned Logbook holds new data only if completion was raised before LoadLogbook
 * returned; otherwise it keeps its previous value. Device must be set before Read or
 * DeleteLogbook.
 */
namespace Lanrovel.Engineering.Device.ControllerPlatform.StrategyLibrary.Logbook
{
    using System;
    using System.ComponentModel;
    using Properties;
    using Lanrovel.Engineering.Device.ControllerPlatform.Logbook;
    using Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.ServiceDataUpload;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Strategies.ServiceDataUpload;
    using Lanrovel.Strategies.Device;

    [StrategyComponent]
    internal class LogbookStrategyControllerPlatform : ILogbookStrategy, IDeviceStrategy
    {
        private readonly ITracing tracing;

        /// <summary>
        /// Both loader and subscriber exist only for the span of one Read call; the handlers below
        /// use them and the loader is cleared in finally.
        /// </summary>
        private Loader logbookLoader;
        private ILogbookReaderObserver logbookStrategySubscriber;

        public LogbookStrategyControllerPlatform()
        {
            tracing = SystemManager.GetTracing(this);
        }

        #region ILogbookStrategies implementation

        public StrategyLogbook Logbook { get; private set; }

        public IDevice Device { get; set; }

        public ILogbook Read(ILogbookReaderObserver subscriber)
        {
            try
            {
                logbookStrategySubscriber = subscriber;

                // A new loader per call picks up the current regional settings and language.
                logbookLoader = new Loader(Device, CultureSettings.RegionalSettings, CultureSettings.Language);
                logbookLoader.StateChanged += LogbookLoaderStateChanged;
                logbookLoader.RunWorkerCompleted += LogbookLoaderRunWorkerCompleted;

                logbookLoader.LoadLogbook();
            }
            catch (Exception exception)
            {
                // The subscriber is told of the failure here because the handlers may never have
                // run.
                subscriber.OnStateChanged(LogbookReaderState.Failed, Resources.ReadLogBookFailed);
                tracing.Exception(exception);
            }
            finally
            {
                // Detaching before clearing the field keeps a reused or late-signalling loader
                // from calling back into this instance.
                if (logbookLoader != null)
                {
                    logbookLoader.StateChanged -= LogbookLoaderStateChanged;
                    logbookLoader.RunWorkerCompleted -= LogbookLoaderRunWorkerCompleted;
                }
                logbookLoader = null;
            }

            return Logbook;
        }

        private void StartReadingLogbook()
        {
            logbookLoader?.RunWorkerAsync(0);
        }

        private void LogbookLoaderStateChanged(object sender, StateChangedEventArgs e)
        {
            // The logbook loader state will not changed when the logbook has been successfully loaded. 
            // This is performed separately inside LogbookLoaderRunWorkerCompleted
            if (e.State == LoaderState.Ready)
                return;

            LogbookReaderState state;
            // Loader states outside the listed ones are reported as Undefined.
            switch (e.State)
            {
                case LoaderState.Connecting:
                    state = LogbookReaderState.Connecting;
                    break;
                case LoaderState.Reading:
                    state = LogbookReaderState.Reading;
                    break;
                case LoaderState.Ready:
                    state = LogbookReaderState.Finished;
                    break;
                case LoaderState.Failed:
                    state = LogbookReaderState.Failed;
                    break;
                case LoaderState.Aborted:
                    state = LogbookReaderState.Aborted;
                    break;
                default:
                    state = LogbookReaderState.Undefined;
                    break;
            }

            // Relies on the subscriber stored by Read.
            logbookStrategySubscriber.OnStateChanged(state, e.Message);
        }

        private void LogbookLoaderRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // With no loaded logbook, progress is completed but no Finished state is sent and
            // Logbook is left unchanged.
            if (logbookLoader?.Logbook == null)
            {
                logbookStrategySubscriber.OnProgressChanged(100, 100);
                return;
            }

            // One parser, which uses Device to describe errors, is shared by every item created
            // below.
            var logbookItemParser = new LogbookItemParser(new ErrorDescriptionProvider(Device), CultureSettings.RegionalSettings);
            // File version and checksum are copied from the loaded logbook before its items are
            // wrapped.
            Logbook = new StrategyLogbook(logbookLoader.Logbook.LogbookFileVersion)
            {
                Checksum = logbookLoader.Logbook.Checksum
            };

            foreach (var entry in logbookLoader.Logbook.Items)
            {
                Logbook.AddItem(new StrategyLogbookItem(Logbook, entry, logbookItemParser));
            }

            logbookStrategySubscriber.OnProgressChanged(100, 100);
            // Finished is reported only after progress reaches 100.
            logbookStrategySubscriber.OnStateChanged(LogbookReaderState.Finished, string.Empty);
        }

        #endregion

        #region IServiceDataUploadStrategy implementation

        /// <summary>
        /// The column set comes from a fresh instance, so it matches the columns that every
        /// StrategyLogbook exposes.
        /// </summary>
        public ReadOnlyCollection<LogbookColumn> LogbookColumns => new StrategyLogbook().Columns;

        public void Abort()
        {
            logbookLoader?.CancelAsync();
        }

        public ILogbookItem ConvertToLogbookItem(object data)
        {
            // Conversion from raw objects is not supported; items are only produced by Read.
            throw new NotSupportedException();
        }

        public bool CanDeleteLogbook => true;

        /// <summary>
        /// Writes 0 and then 1 to parameter 10305 subindex 0, stopping with the error at the first
        /// failed write. If the device has no such parameter, it reports success without writing.
        /// Exceptions yield false with the exception message.
        /// </summary>
        public IResult<bool> DeleteLogbook()
        {
            // reset error memories
            var parameterManager = SystemManager.GetService<IParameterManager>();
            try
            {
                var parameter = parameterManager.GetParameter(Device, new IndexId(10305, 0));
                if (parameter != null)
                {
                    var parameterValue = parameterManager.CreateParameterValue(parameter, (byte)0);
                    var parameterResult = parameterManager.Write(parameterValue);
                    if (parameterResult.HasError)
                    {
                        tracing.Error(parameterResult.Error.ToString());
                        return new Result<bool>(false, parameterResult.Error);
                    }

                    parameterValue = parameterManager.CreateParameterValue(parameter, (byte)1);
                    parameterResult = parameterManager.Write(parameterValue);
                    if (parameterResult.HasError)
                    {
                        tracing.Error(parameterResult.Error.ToString());
                        return new Result<bool>(false, parameterResult.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                tracing.Exception("Reset error failed", ex);
                return new Result<bool>(false, ex.Message);
            }

            return new Result<bool>(true);
        }

        #endregion
    }
}
