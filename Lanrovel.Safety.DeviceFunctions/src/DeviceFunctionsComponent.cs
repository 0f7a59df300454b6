/*
 * Exposes the safety device operations of IDeviceFunctions as a MEF export. Most calls go either
 * to a transfer strategy, chosen once from the current safety option description, or to per-device
 * address-confirmation and parameterset-release strategies matched by name. Parametersets travel
 * through in-memory streams: the parameterset manager serializes or parses them, and the transfer
 * strategy moves the bytes to or from the device. Parameterset transfers report completion through
 * a TransferCompletedEvent on the event aggregator. Many device calls turn an
 * OnlineCommunicationException into a failed OperationResult with the exception kept as
 * InnerException, while null arguments to the strategy methods still throw.
 */
using Lanrovel.Safety.Adapters;
using Lanrovel.Safety.DeviceFunctions.Verification;
using Lanrovel.Safety.Events;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;
using Microsoft.Practices.Prism.Events;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Lanrovel.Safety.DeviceFunctions
{
    /// <summary>
    /// MEF fills the [Import] and [ImportMany] properties after the importing constructor has run,
    /// so only the event aggregator is available inside the constructor.
    /// </summary>
    [Export(typeof(IDeviceFunctions))]
    internal class DeviceFunctionsComponent : IDeviceFunctions
    {
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Cache for the lazily chosen transfer strategy. Being internal, it can be assigned from
        /// within the assembly, and once it is non-null the DeviceTransfer getter returns it
        /// without consulting TransferManager.
        /// </summary>
        internal IDeviceTransfer deviceTransfer;

        /// <summary>
        /// Keys passed to the safety option description's GetStrategy; the Implementation of the
        /// returned entry is then compared with each imported strategy's Name.
        /// </summary>
        private const string AddressVerificationStrategyName = "AddressVerification";
        private const string ParametersetReleaseStrategyName = "ParametersetRelease";

        [Import]
        internal ITransferManager TransferManager { get; set; }

        [Import]
        internal IParametersetManager ParametersetManager { get; set; }

        [Import]
        internal IDeviceCommunication DeviceCommunication { get; set; }

        [Import]
        internal IDescriptionManager DescriptionManager { get; set; }

        [Import]
        internal ICommonSettings CommonSettings { get; set; }
        
        [Import]
        internal ISafetyParameterManager ParameterManager { get; set; }
        
        /// <summary>
        /// GetAddressConfirmationStrategy picks the first of these whose Name equals the
        /// description's Implementation, compared ordinally and case-sensitively.
        /// </summary>
        [ImportMany]
        internal IEnumerable<IAddressConfirmationStrategy> AddressVerificationStrategies { get; set; }
        
        [ImportMany]
        internal IEnumerable<IParametersetReleaseStrategy> ParametersetReleaseStrategies { get; set; }

        [ImportingConstructor]
        public DeviceFunctionsComponent(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Resolves the transfer strategy for DescriptionManager.SafetyOptionDescription on first
        /// use and caches it. While either manager is missing or the lookup yields null, every
        /// access tries again. Once a strategy is cached, later changes to the description do not
        /// replace it. Callers treat null here as "not ready" and answer Resource.InvalidInput.
        /// </summary>
        private IDeviceTransfer DeviceTransfer
        {
            get
            {
                if (null != this.TransferManager && null != DescriptionManager && null == deviceTransfer)
                {
                    this.deviceTransfer = this.TransferManager.GetTransferStrategy(DescriptionManager.SafetyOptionDescription);
                }

                return deviceTransfer;
            }
        }

        public OperationResult<Checksum> TransferParametersetToDevice(ReadOnlyCollection<IParameterValue> parameterset)
        {
            // A missing manager, a missing transfer strategy, or a null or empty parameterset
            // fails here, before the try block, so no TransferCompletedEvent is published.
            if ((null == ParametersetManager) || (null == DeviceTransfer) || (null == parameterset) || (0 == parameterset.Count))
            {
                return new OperationResult<Checksum>(false, null, Resource.InvalidInput);
            }

            OperationResult<Checksum> result = null;
            // Passed as the third TransferEventArgs argument; it is set only when the caught
            // exception has ExceptionType ParametersetError.
            bool passwordError = false;

            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // The parameterset is serialized into the memory stream first; if that fails,
                    // the save message is returned and nothing is sent to the device.
                    OperationResult saveResult = ParametersetManager.Save(memoryStream, parameterset);
                    if (saveResult.Success)
                    {
                        result = DeviceTransfer.DownloadParameterset(memoryStream);
                        // Starts as success, so when release is unsupported for the device, the
                        // enable check below depends on the download alone.
                        OperationResult releaseResult = new OperationResult(true);

                        if (result.Success)
                        {
                            // The release step uses the engineering device from the common
                            // settings, not one supplied by the caller.
                            var engineeringDevice = this.CommonSettings.DeviceInformation.EngineeringDevice;
                            if (this.IsParametersetReleaseSupported(engineeringDevice))
                            {
                                // Release parameters (serial number and checksum) are read before
                                // the release flow starts. StartReleaseParameterset gets no cancel
                                // callback, and only the ReleaseParameterset result feeds the
                                // enable decision.
                                IVerificationParameters releaseParams = this.GetParametersetReleaseParameters(engineeringDevice);
                                this.StartReleaseParameterset(engineeringDevice, null);
                                releaseResult = this.ReleaseParameterset(engineeringDevice, releaseParams);
                            }
                        }

                        // EnableParameterset runs only when the download succeeded and release
                        // did not fail.
                        if (result.Success && releaseResult.Success)
                        {
                            DeviceTransfer.EnableParameterset();
                        }
                    }
                    else
                    {
                        result = new OperationResult<Checksum>(false, null, saveResult.Message);
                    }
                }
            }
            catch (OnlineCommunicationException exception)
            {
                // Only OnlineCommunicationException is turned into a result here; other exceptions
                // propagate, but the finally block still publishes the event.
                Logger.Trace(exception.ToString());
                if (exception.ExceptionType == OnlineExceptionType.ParametersetError)
                {
                    passwordError = true;
                }

                // The device message becomes the result message, and the exception is attached so
                // callers can read its Code, SubCode or ExceptionType.
                result = new OperationResult<Checksum>(false, null, exception.Message) { InnerException = exception };
            }
            finally
            {
                // Runs on every path past the input check, including a propagating exception. In
                // that case result is still null, and result?.Success ?? false reports the
                // transfer as failed.
                eventAggregator.GetEvent<TransferCompletedEvent>().Publish(
                    new TransferEventArgs(result?.Success ?? false, TransferOperation.ToDevice, passwordError));
            }

            return result;
        }

        public OperationResult TransferParametersetFromDevice(IList<IParameterValue> parameterset)
        {
            if ((null == ParametersetManager) || (null == DeviceTransfer) || (null == parameterset))
            {
                return new OperationResult(false, Resource.InvalidInput);
            }

            OperationResult<IParametersetDump> loadResult = new OperationResult<IParametersetDump>(false, null);
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // The device bytes are uploaded into the memory stream and then parsed by
                // ParametersetManager.Load. An upload failure is returned as is, before any event
                // is published.
                OperationResult uploadResult = DeviceTransfer.UploadParameterset(memoryStream);
                if (uploadResult.Success)
                {
                    loadResult = ParametersetManager.Load(memoryStream);

                    if(loadResult.Success && (null != loadResult.ResultObject))
                    {
                        // Parsed values are appended to the caller's list; entries already in it
                        // are not removed.
                        foreach (IParameterValue value in loadResult.ResultObject.ParameterValues)
                        {
                            parameterset.Add(value);
                        }
                    }
                    else
                    {
                        // A failed load that still carries a dump keeps its own result. Any load
                        // without a dump, including one that reports success, becomes a failure
                        // whose message falls back to Resource.InvalidInput when Load gave none.
                        if (null == loadResult.ResultObject)
                        {
                            loadResult = new OperationResult<IParametersetDump>(false, null,
                                string.IsNullOrEmpty(loadResult.Message) ? Resource.InvalidInput : loadResult.Message);
                        }
                    }
                }
                else
                {
                    return uploadResult;
                }
            }

            // Published after both the success and the failure branch of the load, carrying the
            // final loadResult.Success.
            eventAggregator.GetEvent<TransferCompletedEvent>().Publish(new TransferEventArgs(loadResult.Success, TransferOperation.FromDevice));

            return loadResult;
        }

        public OperationResult<bool> VerifyParameterSetVersion(ReadOnlyCollection<IParameterValue> parameterSet)
        {
            // Same readiness and non-empty checks as TransferParametersetToDevice; a failed check
            // returns Success false with ResultObject false.
            if ((null == ParametersetManager) || (null == DeviceTransfer) || (null == parameterSet) || (0 == parameterSet.Count))
            {
                return new OperationResult<bool>(false, false, Resource.InvalidInput);
            }

            OperationResult<bool> result = null;
            OperationResult<bool> verifyResult = DeviceTransfer.VerifyParameterSetVersion(parameterSet);

            // There are three outcomes. A missing or failed verification gives (false, false) with
            // the strategy's message. A completed check that found a different version gives
            // Success true, ResultObject false and Resource.VersionMismatch. A match gives (true,
            // true). A mismatch is visible only in ResultObject.
            if (null == verifyResult || !verifyResult.Success)
            {
                result = new OperationResult<bool>(false, false, verifyResult?.Message);
            }
            else if (!verifyResult.ResultObject)
            {
                result = new OperationResult<bool>(true, false, Resource.VersionMismatch);
            }
            else
            {
                result = new OperationResult<bool>(true, true);
            }

            return result;
        }

        public OperationResult SetDownloadPassword(string password)
        {
            if (null == DeviceTransfer)
            {
                return new OperationResult(false, Resource.InvalidInput);
            }

            return DeviceTransfer.SetDownloadPassword(password);
        }

        public OperationResult VerifyDownloadPassword(string password, bool verifyDefaultPassword)
        {
            if (null == DeviceTransfer)
            {
                return new OperationResult(false, Resource.InvalidInput);
            }

            return DeviceTransfer.VerifyDownloadPassword(password, verifyDefaultPassword);
        }

        public OperationResult<ushort> ValidateModuleId(ushort parametersetModuleId)
        {
            if (null == DeviceTransfer)
            {
                return new OperationResult<ushort>(false, 0, Resource.InvalidInput);
            }

            OperationResult<ushort> result;

            // On a communication exception, the result carries module id 0 and keeps the exception
            // as InnerException; otherwise the strategy's result is returned unchanged.
            try
            {
                result = DeviceTransfer.ValidateSafetyOptionModuleId(parametersetModuleId);
            }
            catch (OnlineCommunicationException exception)
            {
                Logger.Trace(exception.ToString());
                return new OperationResult<ushort>(false, 0, exception.Message) { InnerException = exception };
            }

            return result;
        }

        public bool IsDownloadPasswordRequired
        {
            get
            {
                // False whenever no transfer strategy is available; otherwise it follows the
                // strategy's IsParametersetPersistent.
                return null != DeviceTransfer && DeviceTransfer.IsParametersetPersistent;
            }
        }

        public bool HasSafetyAddressValidation
        {
            get
            {
                return null != DeviceTransfer && DeviceTransfer.HasSafetyAddressValidation;
            }
        }

        public OperationResult ActivateOpticalTracking(object engineeringDevice)
        {
            // The adapter comes from the communication adapter controller, not from the transfer
            // strategy. Its Success and ErrorMessage are copied into a plain OperationResult.
            var adapter = DeviceCommunication.AdapterController.GetAdapter<ICommunicationAdapter>();
            if (null == adapter)
            {
                return new OperationResult(false, Resource.CommunicationAdapterNotAvailable);
            }
            var result = adapter.ActivateOpticalTracking(engineeringDevice);
            return new OperationResult(result.Success, result.ErrorMessage);
        }

        public OperationResult DeactivateOpticalTracking(object engineeringDevice)
        {
            // Same adapter lookup and result mapping as ActivateOpticalTracking.
            var adapter = DeviceCommunication.AdapterController.GetAdapter<ICommunicationAdapter>();
            if (null == adapter)
            {
                return new OperationResult(false, Resource.CommunicationAdapterNotAvailable);
            }
            var result = adapter.DeactivateOpticalTracking(engineeringDevice);
            return new OperationResult(result.Success, result.ErrorMessage);
        }

        public bool IsAddressConfirmationSupported(object engineeringDevice)
        {
            // True only when the device's safety option description names an address-verification
            // strategy and an imported strategy has exactly that Name.
            return null != GetAddressConfirmationStrategy(engineeringDevice);
        }

        public OperationResult StartSafetyAddressConfirmation(object engineeringDevice, Action cancelCallback)
        {
            // A null device throws, while an unsupported device comes back as a failed result.
            if (engineeringDevice == null)
            {
                throw new ArgumentNullException("engineeringDevice");
            }

            var strategy = GetAddressConfirmationStrategy(engineeringDevice);
            return (strategy == null)
                ? new OperationResult(false, Resource.AddressVerificationNotSupported)
                : strategy.StartSafetyAddressConfirmation(engineeringDevice, cancelCallback);
        }

        public OperationResult CancelSafetyAddressConfirmation(object engineeringDevice)
        {
            if (engineeringDevice == null)
            {
                throw new ArgumentNullException("engineeringDevice");
            }

            var strategy = GetAddressConfirmationStrategy(engineeringDevice);
            return (strategy == null)
                ? new OperationResult(false, Resource.AddressVerificationNotSupported)
                : strategy.CancelSafetyAddressConfirmation(engineeringDevice);
        }

        public OperationResult ConfirmSafetyAddress(object engineeringDevice, IVerificationParameters parameters)
        {
            if (engineeringDevice == null)
            {
                throw new ArgumentNullException("engineeringDevice");
            }

            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            // Checks run in order: null arguments throw, then a blank serial number or missing
            // safety address fails, then an offline connection fails. The strategy is called only
            // after all of these pass.
            if (string.IsNullOrWhiteSpace(parameters.SerialNumber) || !parameters.SafetyAddress.HasValue)
            {
                return new OperationResult(false, Resource.AddressVerificationArgumentFailure);
            }

            if (DeviceCommunication.GetConnectionState(engineeringDevice) != ConnectionState.Online)
            {
                return new OperationResult(false, Resource.ErrorConnectionStateOffline);
            }

            var strategy = GetAddressConfirmationStrategy(engineeringDevice);
            return (strategy == null)
                ? new OperationResult(false, Resource.AddressVerificationNotSupported)
                : strategy.ConfirmSafetyAddress(engineeringDevice, parameters.SerialNumber, parameters.SafetyAddress.Value);
        }

        public OperationResult<SafetyAddressPair> VerifySafetyAddressISeries()
        {
            if (null == DeviceTransfer)
            {
                return new OperationResult<SafetyAddressPair>(false, new SafetyAddressPair(0, 0), Resource.InvalidInput);
            }

            // Unlike the other device calls here, any exception is caught. Every failure,
            // including a missing transfer strategy, carries a SafetyAddressPair of (0, 0).
            try
            {
                return DeviceTransfer.ValidateSafetyAddress();
            }
            catch (Exception exception)
            {
                Logger.Trace(exception.ToString());
                return new OperationResult<SafetyAddressPair>(false, new SafetyAddressPair(0, 0), exception.Message) { InnerException = exception };
            }
        }

        public IVerificationParameters GetAddressVerificationParameters(object engineeringDevice)
        {
            if (null == engineeringDevice)
            {
                throw new ArgumentNullException("engineeringDevice");
            }

            IVerificationParameters parameters;
            var strategy = GetAddressConfirmationStrategy(engineeringDevice);

            // Without a strategy, the parameters come from project data: an empty serial number
            // and the safety address read by GetProjectSafetyAddress, which may itself be null.
            if (strategy == null)
            {
                var safetyAddress = GetProjectSafetyAddress();
                parameters = new VerificationParameters(string.Empty, null, safetyAddress);
            }
            else
            {
                parameters = strategy.GetAddressConfirmationParameters(engineeringDevice);
            }

            return parameters;
        }

        public bool IsParametersetReleaseSupported(object engineeringDevice)
        {
            return null != GetParametersetReleaseStrategy(engineeringDevice);
        }

        public OperationResult StartReleaseParameterset(object engineeringDevice, Action cancelCallback)
        {
            if (engineeringDevice == null)
            {
                throw new ArgumentNullException("engineeringDevice");
            }

            var strategy = GetParametersetReleaseStrategy(engineeringDevice);
            // When no release strategy matches, the message returned is
            // Resource.AddressVerificationNotSupported.
            return (strategy == null)
                ? new OperationResult(false, Resource.AddressVerificationNotSupported)
                : strategy.StartReleaseParameterset(engineeringDevice, cancelCallback);
        }

        public OperationResult CancelReleaseParameterset(object engineeringDevice)
        {
            if (engineeringDevice == null)
            {
                throw new ArgumentNullException("engineeringDevice");
            }

            var strategy = GetParametersetReleaseStrategy(engineeringDevice);
            return (strategy == null)
                ? new OperationResult(false, Resource.AddressVerificationNotSupported)
                : strategy.CancelReleaseParameterset(engineeringDevice);
        }

        public OperationResult ReleaseParameterset(object engineeringDevice, IVerificationParameters parameters)
        {
            if (engineeringDevice == null)
            {
                throw new ArgumentNullException("engineeringDevice");
            }

            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            // Release needs both a non-blank serial number and a non-null parameterset checksum;
            // after that, the device must be online before the strategy is used.
            if (string.IsNullOrWhiteSpace(parameters.SerialNumber) || (null == parameters.ParametersetChecksum))
            {
                return new OperationResult(false, Resource.ParametersetReleaseArgumentFailure);
            }

            if (DeviceCommunication.GetConnectionState(engineeringDevice) != ConnectionState.Online)
            {
                return new OperationResult(false, Resource.ErrorConnectionStateOffline);
            }

            var strategy = GetParametersetReleaseStrategy(engineeringDevice);
            return (strategy == null)
                ? new OperationResult(false, Resource.ParametersetReleaseArgumentFailure)
                : strategy.ReleaseParameterset(engineeringDevice, parameters.SerialNumber, parameters.ParametersetChecksum);
        }

        public IVerificationParameters GetParametersetReleaseParameters(object engineeringDevice)
        {
            if (engineeringDevice == null)
            {
                throw new ArgumentNullException("engineeringDevice");
            }

            var strategy = GetParametersetReleaseStrategy(engineeringDevice);
            IVerificationParameters parameters = null;
            if (null != strategy)
            {
                parameters = strategy.GetParametersetReleaseParameters(engineeringDevice);

                // Only the serial number and parameterset checksum are copied into a new
                // VerificationParameters, so other data from the strategy is not passed on. With
                // no strategy, the result is null.
                parameters = new VerificationParameters(parameters.SerialNumber, parameters.ParametersetChecksum);
            }

            return parameters;
        }

        public OperationResult<IEnumerable<SafetyError>> ReadErrorFile()
        {
            if (null == DeviceTransfer)
            {
                return new OperationResult<IEnumerable<SafetyError>>(false, new List<SafetyError>(), Resource.InvalidInput);
            }

            using (MemoryStream memoryStream = new MemoryStream())
            {
                // The field is read directly; the DeviceTransfer check above has already filled
                // it.
                return deviceTransfer.ReadErrorFile(memoryStream);
            }
        }

        public Checksum DecodeChecksum(Checksum checksum)
        {
            // Reads the cached field without the lazy lookup, so it depends on an earlier call
            // having resolved the transfer strategy.
            return deviceTransfer.DecodeChecksum(checksum);
        }

        public OperationResult FinalizeTransferToDevice(bool confirmDownload, bool retryRequestRejected)
        {
            if (null == DeviceTransfer)
            {
                return new OperationResult(false, Resource.InvalidInput);
            }

            try
            {
                // FinalizeDownload returns nothing, so success means neither
                // OnlineCommunicationException nor NotSupportedException was thrown. The trace
                // line appends the exception's Code, SubCode and Value.
                DeviceTransfer.FinalizeDownload(confirmDownload, retryRequestRejected);
            }
            catch (OnlineCommunicationException ex)
            {
                Logger.Trace(ex.ToString() + ex.Code + " " + ex.SubCode + " " + ex.Value);
                return new OperationResult(false, ex.Message) { InnerException = ex };
            }
            catch (NotSupportedException ex)
            {
                Logger.Trace(ex.StackTrace);
                return new OperationResult(false, ex.Message);
            }

            return new OperationResult(true);
        }

        public OperationResult VerifyDeviceServiceState(bool isDoubleAxis)
        {
            if (null == DeviceTransfer) 
            {
                return new OperationResult(false, Resource.InvalidInput);
            }

            bool stateParametersAccepted = false;
            try
            {
                // The strategy's boolean answer becomes the result's Success, with no message when
                // it is false.
                stateParametersAccepted = DeviceTransfer.VerifyDeviceServiceState(isDoubleAxis);
            }
            catch (OnlineCommunicationException ex)
            {
                Logger.Trace(ex.ToString() + ex.Code + " " + ex.SubCode + " " + ex.Value);
                return new OperationResult(false, ex.Message) { InnerException = ex };
            }
            catch (NotSupportedException ex)
            {
                Logger.Trace(ex.StackTrace);
                return new OperationResult(false, ex.Message) { InnerException = ex };
            }

            return new OperationResult(stateParametersAccepted);
        }

        public OperationResult SetDeviceIntoServiceState()
        {
            if (null == DeviceTransfer)
            {
                return new OperationResult(false, Resource.InvalidInput);
            }

            OperationResult result;

            // Only OnlineCommunicationException is converted to a failed result; otherwise the
            // strategy's own result passes through.
            try
            {
                result = DeviceTransfer.SetDeviceIntoServiceState();
            }
            catch (OnlineCommunicationException exception)
            {
                Logger.Trace(exception.ToString());
                return new OperationResult(false, exception.Message) { InnerException = exception };
            }

            return result;
        }

        public OperationResult SetDeviceState(bool state)
        {
            if (null == DeviceTransfer)
            {
                return new OperationResult(false, Resource.InvalidInput);
            }

            OperationResult result;

            // Same exception handling as SetDeviceIntoServiceState.
            try
            {
                result = DeviceTransfer.SetDeviceState(state);
            }
            catch (OnlineCommunicationException exception)
            {
                Logger.Trace(exception.ToString());
                return new OperationResult(false, exception.Message) { InnerException = exception };
            }

            return result;
        }

        public OperationResult ResetParameterset()
        {
            if (null == DeviceTransfer)
            {
                return new OperationResult(false, Resource.InvalidInput);
            }

            OperationResult result;

            // Same exception handling as SetDeviceIntoServiceState.
            try
            {
                result = DeviceTransfer.ResetParameterset();
            }
            catch (OnlineCommunicationException exception)
            {
                Logger.Trace(exception.ToString());
                return new OperationResult(false, exception.Message) { InnerException = exception };
            }

            return result;
        }
        
        public OperationResult StopBackgroundCommunication()
        {
            var communication = DeviceCommunication;
            // Passes this component to DeviceCommunication as the requester. A missing
            // communication service and a false Success both yield Resource.OperationFailed, and
            // the service's own message is not forwarded.
            return communication != null
                && Convert.ToBoolean(communication.StopBackgroundCommunication(this).Success)
                ? new OperationResult(true)
                : new OperationResult(false, Resource.OperationFailed);
        }

        public OperationResult RestartBackgroundCommunication()
        {
            var communication = DeviceCommunication;
            return communication != null
                && Convert.ToBoolean(communication.RestartBackgroundCommunication(this).Success)
                ? new OperationResult(true)
                : new OperationResult(false, Resource.OperationFailed);
        }

        /// <summary>
        /// Resolves per device: the description from DescriptionManager, then its
        /// AddressVerification strategy entry, then the first imported strategy whose Name equals
        /// that entry's Implementation. A null at any step gives null, which callers treat as
        /// unsupported.
        /// </summary>
        private IAddressConfirmationStrategy GetAddressConfirmationStrategy(object engineeringDevice)
        {
            IAddressConfirmationStrategy addressStrategy = null;
            var description = DescriptionManager.GetSafetyOptionDescription(engineeringDevice);
            if (description != null)
            {
                var strategyDescription = description.GetStrategy(AddressVerificationStrategyName);
                if (strategyDescription != null)
                {
                    addressStrategy =
                        AddressVerificationStrategies.FirstOrDefault(ts => strategyDescription.Implementation.Equals(ts.Name, StringComparison.Ordinal));
                }
            }

            return addressStrategy;
        }

        /// <summary>
        /// Same lookup as GetAddressConfirmationStrategy, keyed by ParametersetRelease and
        /// searching the release strategies.
        /// </summary>
        private IParametersetReleaseStrategy GetParametersetReleaseStrategy(object engineeringDevice)
        {
            IParametersetReleaseStrategy releaseStrategy = null;
            var description = DescriptionManager.GetSafetyOptionDescription(engineeringDevice);
            if (description != null)
            {
                var strategyDescription = description.GetStrategy(ParametersetReleaseStrategyName);
                if (strategyDescription != null)
                {
                    releaseStrategy =
                        ParametersetReleaseStrategies.FirstOrDefault(ts => strategyDescription.Implementation.Equals(ts.Name, StringComparison.Ordinal));
                }
            }

            return releaseStrategy;
        }

        /// <summary>
        /// Reads the project's safety address from the parameter whose id is "C15111", compared
        /// case-insensitively. For example, a value "42" gives 42, while "70000" overflows ushort
        /// and returns null. A non-numeric value, a missing parameter or a null ParameterValues
        /// also gives null.
        /// </summary>
        private ushort? GetProjectSafetyAddress()
        {
            if (ParameterManager.ParameterValues == null)
            {
                return null;
            }

            IParameterValue safetyAddress = null;
            foreach (IParameterValue value in ParameterManager.ParameterValues)
            {
                string safetyAddressParameterId = string.Format(
                    CultureInfo.InvariantCulture,
                    "C{0}",
                    15111);

                // The loop does not stop at a match, so if several values share the id, the last
                // one wins.
                if (value.Parameter.Id.Equals(safetyAddressParameterId, StringComparison.OrdinalIgnoreCase))
                {
                    safetyAddress = value;
                }
            }

            if (safetyAddress != null)
            {
                try
                {
                    return Convert.ToUInt16(safetyAddress.Value, CultureInfo.InvariantCulture);
                }
                catch
                {
                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Static NLog logger named "DeviceFunctions"; this component uses it only for Trace output
        /// of caught exceptions.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetLogger("DeviceFunctions");
    }
}
