/*
 * Routes a safety editor's device-neutral communication calls onto the host's parameter,
 * file-transfer, connection and tracing services. Each device argument arrives as a plain object
 * and is cast to IDevice. Parameter reads and writes first require the mapped connection state to
 * be Online, then look the parameter up by code id and fall back to index id. File operations use
 * a GCI connection fetched on each call. The constructor subscribes to the connection manager's
 * state events and re-raises those for DeviceContext as ConnectionStateChanged, and Dispose must
 * be called to remove that subscription.
 */
#region --- using directives ---

using System;
using System.IO;

using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Safety.Adapters;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Communication;
using Lanrovel.Services.GciManager;
using Lanrovel.Services.Parameter;

#endregion

namespace Lanrovel.Implementations.SafetyEditorController.Adapters
{
    public class CommunicationAdapter : ICommunicationAdapter, IDisposable
    {
        #region --- fields ---

        /// <summary>
        /// These services are resolved once in the constructor and shared by all calls, while the
        /// optical tracking and communication services are looked up again on each call.
        /// </summary>
        private readonly IGciManager gciManager;
        private readonly IParameterManager parameterManager;
        private readonly IConnectionManager connectionManager;
        private readonly ITracing tracing;

        #endregion

        #region --- constructors ---

        /// <summary>
        /// deviceContext only filters connection-state events, and the parameter and file methods
        /// act on whichever device they are passed.
        /// </summary>
        public CommunicationAdapter(IDevice deviceContext)
        {
            this.DeviceContext = deviceContext;

            // Setup services.
            this.gciManager = SystemManager.GetService<IGciManager>();
            this.parameterManager = SystemManager.GetService<IParameterManager>();
            this.connectionManager = SystemManager.GetService<IConnectionManager>();
            
            // This subscription keeps the adapter reachable from the connection manager until
            // Dispose removes it.
            this.connectionManager.ConnectionStateChanged += OnConnectionStateChanged;

            this.tracing = SystemManager.GetTracing(this);
        }

        #endregion

        #region --- properties ---

        /// <summary>
        /// The handler compares against the current value on each event, so reassigning this
        /// changes which device's events are forwarded.
        /// </summary>
        public IDevice DeviceContext { get; set; }

        #endregion

        #region --- event handlers ---

        private void OnConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            this.tracing.EnterMethod(sender, e);

            // Interface operands are compared by reference, so the event must carry the same
            // IDevice instance as DeviceContext to be forwarded.
            if (e.Device != this.DeviceContext) return;

            // The host state is mapped through GetConnectionState so subscribers receive the
            // editor's Online, Offline or Busy values rather than the connection manager's.
            var connectionState = this.GetConnectionState(e.Device);
            this.FireConnectionStateChanged(new ConnectionStateEventArgs(e.Device, connectionState));

            this.tracing.LeaveMethod();
        }

        #endregion

        #region --- methods ---

        /// <summary>
        /// A non-IDevice argument or a device that is not Online yields a failed result with a null
        /// value and an empty message, and nothing is read.
        /// </summary>
        public CommunicationResult ReadParameter(object engineeringDevice, int parameterAddress, int parameterSubaddress)
        {
            this.tracing.EnterMethod(engineeringDevice, parameterAddress, parameterSubaddress);

            var device = engineeringDevice as IDevice;
            if (device == null) 
            {
                var result1 = new CommunicationResult(false, null, string.Empty);
                this.tracing.LeaveMethod(result1);
                return result1;
            }

            if (this.GetConnectionState(device) != ConnectionState.Online)
            {
                this.tracing.Warn("ReadParameter: Device is not online");

                var result = new CommunicationResult(false, null, string.Empty);
                this.tracing.LeaveMethod(result);
                return result;
            }

            this.tracing.Debug($"Reading parameter {parameterAddress}:{parameterSubaddress}");
            // The address pair is tried first as a CodeId and, only if the manager returns null,
            // as an IndexId; for example address 5 and subaddress 2 become CodeId(5, 2) and then
            // IndexId(5, 2).
            var parameter = this.parameterManager.GetParameter(device, new CodeId(parameterAddress, parameterSubaddress)) 
                ?? this.parameterManager.GetParameter(device, new IndexId(parameterAddress, parameterSubaddress));
            var parameterResult = this.parameterManager.Read(parameter);

            if (parameterResult.HasError)
            {
                this.tracing.Error($"Parameter read failed ({parameterAddress}:{parameterSubaddress}");
                // Formatting an empty string yields an empty string, so a failed read reports no
                // error text to the editor.
                var result = new CommunicationResult(false, null, string.Format(CultureSettings.RegionalSettings, string.Empty));
                this.tracing.LeaveMethod(result);
                return result;
            }
            else
            {
                this.tracing.Debug($"Parameter value: {parameterResult.ParameterValue.Value}");
                // The value is passed on exactly as the parameter manager returned it, with no
                // conversion.
                var result = new CommunicationResult(true, parameterResult.ParameterValue.Value, string.Empty);
                this.tracing.LeaveMethod(result);
                return result;
            }
        }

        /// <summary>
        /// Applies the same device and Online checks as ReadParameter, and value is handed to the
        /// parameter manager as given.
        /// </summary>
        public CommunicationResult WriteParameter(object engineeringDevice, int parameterAddress, int parameterSubaddress, object value, Type type)
        {
            this.tracing.EnterMethod(engineeringDevice, parameterAddress, parameterSubaddress, value, type);

            var device = engineeringDevice as IDevice;
            if (device == null) 
            {
                var result1 = new CommunicationResult(false, null, string.Empty);
                this.tracing.LeaveMethod(result1);
                return result1;
            }

            if (this.GetConnectionState(device) != ConnectionState.Online)
            {
                var result = new CommunicationResult(false, null, string.Empty);
                this.tracing.LeaveMethod(result);
                return result;
            }

            var parameter = this.parameterManager.GetParameter(device, new CodeId(parameterAddress, parameterSubaddress)) 
                ?? this.parameterManager.GetParameter(device, new IndexId(parameterAddress, parameterSubaddress));
            // A parameter found under neither id produces a failed result before any value is
            // created or written.
            if (parameter == null) return new CommunicationResult(false, null, string.Empty);

            this.tracing.Debug($"Writing parameter {parameterAddress}:{parameterSubaddress} value: {value}");
            var newParameterValue = this.parameterManager.CreateParameterValue(parameter, value, null);
            var writeResult = this.parameterManager.Write(newParameterValue);
            if (!writeResult.HasError)
            {
                // The value returned to the editor comes from the write result, not from the value
                // argument.
                var commResult = new CommunicationResult(true, writeResult.ParameterValue.Value, string.Empty);
                this.tracing.Debug("Parameter wrote successfully");
                this.tracing.LeaveMethod(commResult);
                return commResult;
            }

            var result2 = new CommunicationResult(false, null, string.Empty);
            this.tracing.LeaveMethod(result2);
            return result2;
        }

        /// <summary>
        /// Sends length bytes from reader to filePath on the device; the cast to uint is unchecked
        /// by default, so a length of -1 would be passed as 4294967295.
        /// </summary>
        public CommunicationResult DownloadFile(object engineeringDevice, string filePath, BinaryReader reader, int length)
        {
            this.tracing.EnterMethod(engineeringDevice, filePath, reader, length);

            // A non-IDevice argument reaches GetGciConnection as null, and the outcome then
            // depends on the GCI manager.
            var connection = this.gciManager.GetGciConnection(engineeringDevice as IDevice);
            var success = this.gciManager.WriteFile(connection, filePath, reader, (uint)length);

            // Only this file method supplies an error text on failure; upload and delete return an
            // empty message either way.
            var result = new CommunicationResult(success, null, success ? string.Empty : "Failed to download file on device.");
            this.tracing.LeaveMethod(result);
            return result;
        }

        public CommunicationResult UploadFile(object engineeringDevice, string filePath, BinaryWriter writer)
        {
            this.tracing.EnterMethod(engineeringDevice, filePath, writer);

            var connection = this.gciManager.GetGciConnection(engineeringDevice as IDevice);
            // Success is whatever the GCI manager reports after copying the device file into
            // writer.
            var success = this.gciManager.ReadFile(connection, filePath, writer);

            var result = new CommunicationResult(success, null, string.Empty);
            this.tracing.LeaveMethod(result);
            return result;
        }

        public CommunicationResult DeleteFile(object engineeringDevice, string filePath)
        {
            this.tracing.EnterMethod(engineeringDevice, filePath);

            var connection = this.gciManager.GetGciConnection(engineeringDevice as IDevice);
            var success = this.gciManager.DeleteFile(connection, filePath);

            var result = new CommunicationResult(success, null, string.Empty);
            this.tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Maps the connection manager's state onto the editor's: Offline stays Offline, Locked
        /// becomes Busy, and every other value counts as Online.
        /// </summary>
        public ConnectionState GetConnectionState(object engineeringDevice)
        {
            this.tracing.EnterMethod(engineeringDevice);

            var device = engineeringDevice as IDevice;
            if (device == null)
            {
                // Treating a non-device as Offline also makes ReadParameter and WriteParameter
                // fail for it at their Online check.
                return ConnectionState.Offline;
            }

            var result = this.connectionManager.GetConnectionState(device);

            var editorState = ConnectionState.Online;

            switch (result)
            {
                case Lanrovel.Model.ConnectionManager.ConnectionState.Offline:
                    editorState = ConnectionState.Offline;
                    break;

                case Lanrovel.Model.ConnectionManager.ConnectionState.Locked:
                    editorState = ConnectionState.Busy;
                    break;
            }

            this.tracing.LeaveMethod(editorState);
            return editorState;
        }

        /// <summary>
        /// Tracking starts only when the service exists, the argument is an IDevice and the service
        /// reports tracking support; success here carries a null message while every failure
        /// carries an empty string.
        /// </summary>
        public CommunicationResult ActivateOpticalTracking(object engineeringDevice)
        {
            var opticalTracking = SystemManager.GetService<IOpticalTracking>();
            if (opticalTracking == null) return new CommunicationResult(false, null, string.Empty);

            var device = engineeringDevice as IDevice;
            if (device == null) return new CommunicationResult(false, null, string.Empty);

            if (!opticalTracking.HasOpticalTracking(device)) return new CommunicationResult(false, null, string.Empty);

            opticalTracking.StartOpticalTracking(device, 60);
            return new CommunicationResult(true, null, null);
        }

        /// <summary>
        /// Applies the same three checks as ActivateOpticalTracking before stopping.
        /// </summary>
        public CommunicationResult DeactivateOpticalTracking(object engineeringDevice)
        {
            var opticalTracking = SystemManager.GetService<IOpticalTracking>();
            if (opticalTracking == null) return new CommunicationResult(false, null, string.Empty);

            var device = engineeringDevice as IDevice;
            if (device == null) return new CommunicationResult(false, null, string.Empty);

            if (!opticalTracking.HasOpticalTracking(device)) return new CommunicationResult(false, null, string.Empty);

            opticalTracking.StopOpticalTracking(device);
            return new CommunicationResult(true, null, null);
        }

        /// <inheritdoc />
        public CommunicationResult StopBackgroundCommunication(object engineeringDevice, object client)
        {
            // Suspension applies to the communication service as a whole rather than one device;
            // neither argument is consulted, and success is always reported.
            var communicationService = SystemManager.GetService<ICommunication>();
            communicationService.SuspendDataChange(); 

            return new CommunicationResult(true, null, null);
        }

        /// <inheritdoc />
        public CommunicationResult RestartBackgroundCommunication(object engineeringDevice, object client)
        {
            // Pairs with StopBackgroundCommunication; nothing here counts stops, so one restart
            // resumes data change however many stops came before.
            var communicationService = SystemManager.GetService<ICommunication>();
            communicationService.ResumeDataChange(false); // don't force auto refresh

            return new CommunicationResult(true, null, null);
        }

        #endregion

        #region --- events ---

        /// <summary>
        /// This event indicates that the connection state has changed.
        /// </summary>
        public event EventHandler<ConnectionStateEventArgs> ConnectionStateChanged;

        /// <summary>
        /// Raises the <see cref="ConnectionStateChanged" /> event.
        /// </summary>
        protected virtual void FireConnectionStateChanged(ConnectionStateEventArgs e)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // check and the call cannot cause a null invocation.
            var handler = ConnectionStateChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        #region --- Implementation of IDisposable ---

        /// <summary>
        /// Release all resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the connection-manager subscription is released; with disposing false there
                // is nothing to do.
                this.connectionManager.ConnectionStateChanged -= this.OnConnectionStateChanged;
            }
        }

        #endregion
    }

    /// <summary>
    /// Event data that pairs an online flag with the device object, both fixed at construction.
    /// </summary>
    public class CommunicationEventArgs : EventArgs
    {
        public CommunicationEventArgs(bool isOnline, object engineeringDevice)
        {
            this.IsOnline = isOnline;
            this.EngineeringDevice = engineeringDevice;
        }

        public bool IsOnline { get; private set; }

        public object EngineeringDevice { get; private set; }
    }
}
