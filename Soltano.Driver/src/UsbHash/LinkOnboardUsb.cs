namespace Soltano.Driver.UsbHash
{
    using Soltano.Driver.Common;
    using Soltano.Driver.Contracts;
    using Soltano.Logger.Contracts;
    using Soltano.Protocol.Gci;
    using MadWizard.WinUSBNet;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// GCI over USB 2.0 connection access.
    /// </summary>
    public class LinkOnboardUsb : LinkCommon
    {
        private const uint DataLength = 28;

        private const byte NumberOfBits = 16;

        /// <summary>
        /// 16 / 8 = 2 hash bytes are added to every transmitted frame.
        /// </summary>
        private const byte HashBytes = NumberOfBits / 8;

        private const string UsbGuid = "{40EEA1EB-EF67-4D6A-AB0B-8BB588598704}";

        private const uint ErrCommandAbortTimeout = 102449;

        private const uint ErrConnectionLost = 3722514699;

        private const uint ErrNoDevice = 3722510340;

        private const uint ErrTxTimeout = 3722510349;

        private const uint ErrRxTimeout = 3722510348;

        private const uint ErrException = 3722518272;

        private const uint ErrModuleCfgNotSupp = 3722514912;

        private readonly ProtocolGci _protocolGci;

        private readonly DriverUsb _driverParent;

        private USBPipe _readPipe = null;

        private USBPipe _writePipe = null;

        private USBDevice _usbDevice;

        private string _connectionUsb;

        private GciProperties _properties = new GciProperties();

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkOnboardUsb"/> class.
        /// </summary>
        /// <param name="driverParent">Usb driver object who creates this link object.</param>
        /// <param name="connection">USB connection specifier.</param>
        /// <param name="configData">Link configuration data (no keys at present).</param>
        /// <param name="logging">Reference to Logging implementation instance.</param>
        public LinkOnboardUsb(DriverUsb driverParent, string connection, Dictionary<string, string> configData, ISoltanoLog logging)
            : base(driverParent, configData, logging)
        {
            LogMask = LogCat.Soltano;
            // The connection string is kept as given and is used only to label log entries.
            Log.Neop("create", connection, LogMask);
            Id = "USB";
            this._driverParent = driverParent;
            this._connectionUsb = connection;
            // The protocol layer is given this link, so its frame requests come back through
            // TransmitRqstFrame and ReceiveRespFrame.
            this._protocolGci = new ProtocolGci(this, configData, logging, LogMask);

            Log.Neop("leave", LogMask);
        }

        #region Public methods

        /// <summary>
        /// Reads a given parameter form the device/bus.
        /// </summary>
        /// <param name="parameter">Parameter to read. Use Protocol.Contracts.Gci.IMap to retrieve required parameters.</param>
        /// <returns>Specified data value of success, error information otherwise.</returns>
        public override ReadParameterResult ReadParameter(Parameter parameter)
        {
            Log.Neop("enter", Id, parameter.Id, LogMask, LogCat.SoltanoApi);

            var result = _protocolGci.ReadParameter(parameter);

            if (!DisconnectPending)
            {
                // A failed call is repeated once, after a reconnect, and the second result is
                // returned as it is. No reconnect happens after Disconnect has set
                // DisconnectPending, so a read that fails during shutdown does not reopen the
                // device.
                if (result.ErrorCode == ErrCommandAbortTimeout ||
                    result.ErrorCode == ErrConnectionLost)
                {
                    // repeat once if empty RX or TX timeout due to USB data errors
                    Log.Error("empty RX: reconnect and repeat", "USB device", result.ErrorCode, LogMask, LogCat.SoltanoApi);
                    ReconnectBus();
                    result = _protocolGci.ReadParameter(parameter);
                }
            }

            if (result.Failed)
            {
                Log.Abort(Id, parameter.Id, result.ErrorCode, LogMask, LogCat.SoltanoApi);
            }
            else
            {
                Log.Neop("leave", Id, parameter.Id, result.Value, result.ErrorCode, LogMask, LogCat.SoltanoApi);
            }

            return result;
        }

        /// <summary>
        /// Writes a given parameter to the device/bus.
        /// </summary>
        /// <param name="parameter">Parameter to write. Use Protocol.Contracts.Gci.IMap to retrieve required parameters.</param>
        /// <param name="data">Data to write to the device/bus.</param>
        /// <returns>Driver result instance with data and error information on the outcome of the operation.</returns>
        public override WriteParameterResult WriteParameter(Parameter parameter, object data)
        {
            Log.Neop("enter", Id, parameter.Id, data, LogMask, LogCat.SoltanoApi);

            var result = _protocolGci.WriteParameter(parameter, data);

            // Repeated once after a reconnect, and the second result is final.
            if (result.ErrorCode == ErrCommandAbortTimeout ||
                result.ErrorCode == ErrConnectionLost)
            {
                // repeat once if empty RX or TX timeout due to USB data errors
                Log.Error("empty RX: reconnect and repeat", "USB device", result.ErrorCode, LogMask, LogCat.SoltanoApi);
                ReconnectBus();
                result = _protocolGci.WriteParameter(parameter, data);
            }

            if (result.Failed)
            {
                Log.Abort(Id, parameter.Id, result.ErrorCode, LogMask, LogCat.SoltanoApi);
            }
            else
            {
                Log.Std("leave", Id, parameter.Id, data, result.ErrorCode, LogMask, LogCat.SoltanoApi);
            }

            return result;
        }

        /// <summary>
        /// Reads a number of parameter from the device/bus.
        /// </summary>
        /// <param name="parameters">Parameters to read. Use Protocol.Contracts.Gci.IMap to retrieve required parameter.</param>
        /// <remarks>At present the parameter read operation is implemented as repeated single read. The reason is that there is no
        /// GCI service that allows requesting multiple parameters at the same time. Rest of the signature exists as space for
        /// optimisation e.g. updates to GCI to support reading more than one parameter.
        /// Multi-read is limited to I32.</remarks>
        /// <returns>Specified data values of success, error information otherwise.</returns>
        public override ReadParametersResult ReadParameters(IEnumerable<Parameter> parameters)
        {
            // The input is materialised once so that Count and the protocol call work on the same
            // items.
            IList<Parameter> parameterList = parameters as IList<Parameter> ?? parameters.ToList();
            Log.Neop("enter", Id, parameterList.Count, LogMask, LogCat.SoltanoApi);

            // The result is returned without the reconnect-and-repeat that the single and multiple
            // write paths use.
            var result = _protocolGci.ReadParameters(parameterList);
            if (result.Failed)
            {
                Log.Abort(Id, parameterList.Count, result.ErrorCode, LogMask, LogCat.SoltanoApi);
            }
            else
            {
                Log.Std("leave", Id, parameterList.Count, result.ErrorCode, LogMask, LogCat.SoltanoApi);
            }

            return result;
        }

        /// <summary>
        /// Writes a number of parameter to the device/bus.
        /// </summary>
        /// <param name="valuesPerParameter">Values to be written indexed per parameter to write. 
        /// Use Protocol.Contracts.Gci.IMap to retrieve required parameters.</param>
        /// <remarks>At present the parameter write operation is implemented as repeated single write. Reason is that there is no GCI
        /// service that allows requesting multiple parameter at the same time. Rest of the signature exists as space for optimisation,
        /// e.g. updates to GCI to support more than a single parameter to be written.
        /// Multi-write is limited to I32.</remarks>
        /// <returns>Driver result instance with error information on the outcome of the operation.</returns>
        public override WriteParametersResult WriteParameters(IDictionary<Parameter, object> valuesPerParameter)
        {
            Log.Neop("enter", Id, valuesPerParameter.Count, LogMask, LogCat.SoltanoApi);

            var result = _protocolGci.WriteParameters(valuesPerParameter);
            // The whole set of values is written again on the repeat, not just the part that
            // failed.
            if (result.ErrorCode == ErrCommandAbortTimeout ||
                result.ErrorCode == ErrConnectionLost)
            {
                // repeat once if empty RX or TX timeout due to USB data errors
                Log.Error("empty RX: reconnect and repeat", "USB device", result.ErrorCode, LogMask, LogCat.SoltanoApi);
                ReconnectBus();
                result = _protocolGci.WriteParameters(valuesPerParameter);
            }

            if (result.Failed)
            {
                Log.Abort(Id, valuesPerParameter.Count, result.ErrorCode, LogMask, LogCat.SoltanoApi);
            }
            else
            {
                Log.Std("leave", Id, valuesPerParameter.Count, result.ErrorCode, LogMask, LogCat.SoltanoApi);
            }

            return result;
        }

        /// <summary>Connect to a particular device on a bus.</summary>
        public override DriverResult Connect(bool extendSetup)
        {
            Log.Neop("enter", Id, LogMask);

            // This clears a flag left by an earlier Disconnect, so reads may reconnect again.
            DisconnectPending = false;
            DriverResult result = ConnectBus(extendSetup);
            if (result.Failed)
            {
                // The properties are reset so that a failed connect does not keep reporting the
                // segment size or services of the previous session.
                _properties = new GciProperties();
                Log.Abort("bus connect failed", Id, result.ErrorCode, LogMask);

                return result;
            }

            result = _protocolGci.Connect(Id);
            if (result.Failed)
            {
                _properties = new GciProperties();
                Log.Abort("GCI connect failed", Id, result.ErrorCode, LogMask);
                return result;
            }

            // The properties are only filled after both the bus connect and the GCI connect have
            // succeeded.
            _properties = new GciProperties(_protocolGci.SegmSize, _protocolGci.SuppSvc);

            Log.Neop("leave", Id, result.ErrorCode, LogMask);
            return result;
        }

        /// <summary>Disconnect from a particular device on a bus.</summary>
        public override DriverResult Disconnect()
        {
            Log.Neop("enter", Id, LogMask);

            // This is set before the bus is closed, so reads that fail from now on do not
            // reconnect.
            DisconnectPending = true;

            DriverResult result = DisconnectBus();

            Log.Neop("leave", Id, result.ErrorCode, LogMask);
            return result;
        }

        /// <summary>
        /// Return true if the error is indicative of an connection err.
        /// </summary>
        /// <param name="errCode">Error code to be interpreted.</param>
        /// <returns>True if connection err, false otherwise.</returns>
        public override bool IsConnectionError(uint errCode)
        {
            // These are the same two codes that trigger the reconnect-and-repeat in the read and
            // write paths.
            return
                errCode == ErrConnectionLost ||
                errCode == ErrCommandAbortTimeout;
        }

        /// <summary>
        /// Disposes of resources.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Sends a request frame over the connection.
        /// </summary>
        /// <param name="data">Data to be transmitted.</param>
        /// <param name="timeout">in [ms]</param>
        /// <returns>Attempt result.</returns>
        public override TransmitRqstFrameRes TransmitRqstFrame(byte[] data, int timeout)
        {
            Log.Neop("enter", Id, data.Length, timeout, LogMask, LogCat.SoltanoTraffic);

            // Each frame is sent as the payload followed by HashBytes (2) hash bytes. For example,
            // a 10-byte payload goes out as a 12-byte frame.
            byte[] sendData = new byte[data.Length + HashBytes];
            Buffer.BlockCopy(data, 0, sendData, 0, data.Length);
            // Only the first data.Length bytes are hashed. The hash is then written into the
            // trailing bytes that were left free.
            CreateHash(sendData, data.Length);

            Log.Std("TX", sendData, LogMask, LogCat.SoltanoTraffic);

            try
            {
                // The pipe write blocks, so it runs in a task so that Wait(timeout) can bound it.
                // Wait returns false on timeout, but the write itself keeps going.
                bool ret = Task.Run(() => _writePipe.Write(sendData)).Wait(timeout);

                if (ret == false)
                {
                    // Aborting the pipe ends the write that is still pending, so the background
                    // task finishes and the pipe can be used for the next frame.
                    _writePipe.Abort();
                    Log.Abort("TX timeout", Id, ErrTxTimeout, LogMask, LogCat.SoltanoTraffic);
                    return new TransmitRqstFrameRes(new SoltanoErrDrv(ErrTxTimeout));
                }
            }
            catch (Exception ex)
            {
                // Wait wraps exceptions from the task in an AggregateException. Only this HResult
                // is reported as a lost connection, which callers answer with a reconnect and a
                // repeat. Any other exception maps to ErrException, which does not trigger the
                // repeat.
                if(ex is AggregateException && ex.HResult == -2146233088)
                {
                    Log.Catch("ABORT: AggregateException", Id, ex.ToString(), ErrConnectionLost, LogMask, LogCat.SoltanoTraffic);
                    return new TransmitRqstFrameRes(new SoltanoErrDrv(ErrConnectionLost));
                }
                Log.Catch("ABORT: any Exception", Id, ex.ToString(), ErrException, LogMask, LogCat.SoltanoTraffic);
                return new TransmitRqstFrameRes(new SoltanoErrDrv(ErrException));
            }

            // The reported size counts the appended hash bytes as well as the payload.
            TransmitRqstFrameRes result = new TransmitRqstFrameRes((uint)sendData.Length);
            Log.Neop("leave", Id, data.Length, timeout, result.Size, LogMask, LogCat.SoltanoTraffic);

            return result;
        }

        /// <summary>
        /// Receives a response frame over the connection.
        /// </summary>
        /// <param name="bufferSize">Size of buffer for response.</param>
        /// <param name="timeout">in [ms]</param>
        public override ReceiveRespFrameRes ReceiveRespFrame(uint bufferSize, int timeout)
        {
            Log.Std("enter", Id, bufferSize, timeout, LogMask);

            const byte hashSize = 2;
            // The response carries 2 trailing hash bytes. The buffer is enlarged so the caller's
            // bufferSize still means payload size. For example, a request for 28 bytes reads up to
            // 30.
            bufferSize += hashSize;

            byte[] receive = new byte[bufferSize];

            int size;
            try
            {
                System.IAsyncResult asyncResult = _readPipe.BeginRead(receive, 0, (int)bufferSize, null, null);
                // WaitAll on a single handle returns false when the timeout expires. In that case
                // the read is left pending and EndRead is not called.
                if (WaitHandle.WaitAll(new WaitHandle[] { asyncResult.AsyncWaitHandle }, timeout))
                {
                    size = _readPipe.EndRead(asyncResult);
                }
                else
                {
                    Log.Abort("RX timeout", Id, ErrRxTimeout, LogMask, LogCat.SoltanoTraffic);
                    return new ReceiveRespFrameRes(new SoltanoErrDrv(ErrRxTimeout));
                }
            }
            catch (Exception ex)
            {
                Log.Catch("ABORT: on any Exception", Id, ex.ToString(), ErrException, LogMask, LogCat.SoltanoTraffic);
                return new ReceiveRespFrameRes(new SoltanoErrDrv(ErrException));
            }

            // The trailing hash bytes are dropped here and not checked. For example, 30 bytes read
            // give 28 bytes of data.
            int dataLength = size - hashSize;
            if (dataLength < 0)
            {
                Log.Abort("RX too short", Id, size, ErrException, LogMask, LogCat.SoltanoTraffic);
                return new ReceiveRespFrameRes(new SoltanoErrDrv(ErrException));
            }
            byte[] buffer = new byte[dataLength];
            Array.Copy(receive, 0, buffer, 0, dataLength);
            Log.Std("leave RX", Id, receive, 0, LogMask, LogCat.SoltanoTraffic);

            return new ReceiveRespFrameRes(buffer, dataLength);
        }

        /// <summary>Connects to a bus/connection to use.</summary>
        protected override DriverResult ConnectBus(bool extendSetup)
        {
            Log.Neop("enter", Id, LogMask);

            /* get all matching usb devices */
            USBDeviceInfo[] usbDevices;
            try
            {
                // Only devices that expose this interface GUID are listed.
                usbDevices = USBDevice.GetDevices(UsbGuid);
            }
            catch (USBException ex)
            {
                Log.Abort("No device", ex.ToString(), ErrNoDevice, LogMask);
                return new DriverResult(new SoltanoErrDrv(ErrNoDevice));
            }

            Log.Neop("device cnt", _connectionUsb, usbDevices.Length, LogMask);

            /* no device available => SOLTANO error */
            if (usbDevices.Length == 0)
            {
                Log.Abort("No device", ErrNoDevice, LogMask);
                return new DriverResult(new SoltanoErrDrv(ErrNoDevice));
            }

            /* for each device that matches the predefined USB GUID */
            foreach (USBDeviceInfo usbDevice in usbDevices)
            {
                /* try open the found device */
                USBDeviceDescriptor deviceDscr;
                try
                {
                    // The previously opened device is disposed before the next one is opened, so
                    // at most one device handle is held.
                    _usbDevice?.Dispose();
                    _usbDevice = new USBDevice(usbDevice);
                    // A missing descriptor or a different manufacturer ends the whole connect with
                    // an error. The loop does not move on to the next device.
                    deviceDscr = _usbDevice?.Descriptor;
                }
                catch (USBException ex)
                {
                    _usbDevice?.Dispose();
                    Log.Error("failed to retrieve usb device", ex.ToString(), ErrNoDevice, LogMask, LogCat.SoltanoBus);
                    return new DriverResult(new SoltanoErrDrv(ErrNoDevice));
                }

                /* => SOLTANO error if required because wrong manufacturer */
                if (deviceDscr == null || !deviceDscr.Manufacturer.Equals("Lanrovel"))
                {
                    Log.Error("connected device is not a Lanrovel device", deviceDscr?.Manufacturer, ErrModuleCfgNotSupp, LogMask, 
                        LogCat.SoltanoBus);
                    return new DriverResult(new SoltanoErrDrv(ErrModuleCfgNotSupp));
                }

                // The interfaces are only logged and do not affect pipe selection.
                foreach (USBInterface usbInterface in _usbDevice.Interfaces)
                {
                    Log.Neop("interface protocol", _connectionUsb, usbInterface.Protocol, LogMask, LogCat.SoltanoBus);
                }

                /* evaluate connected Pipes */
                foreach (USBPipe pipe in _usbDevice.Pipes)
                {
                    // Each matching pipe overwrites the earlier choice. With several devices or
                    // pipes, the last IN pipe and the last OUT pipe are the ones kept.
                    if (pipe.IsIn)
                    {
                        _readPipe = pipe;
                        int maxPacketSize = _readPipe.MaximumPacketSize;
                        Log.Neop("read pipe max packet size", _connectionUsb, maxPacketSize, LogMask, LogCat.SoltanoBus);
                        // The library-level transfer timeout of 5000 ms limits a read that the
                        // per-call wait leaves pending.
                        _readPipe.Policy.PipeTransferTimeout = 5000;
                    }
                    if (pipe.IsOut)
                    {
                        _writePipe = pipe;
                        int maxPacketSize = _writePipe.MaximumPacketSize;
                        Log.Neop("write pipe max packet size", _connectionUsb, maxPacketSize, LogMask, LogCat.SoltanoBus);
                    }
                }
            }

            // The earlier length check makes sure the loop ran, so this is reached only if no
            // device object was created.
            if (_usbDevice == null)
            {
                return new DriverResult(new SoltanoErrDrv(ErrNoDevice));
            }
            Log.Neop("leave", Id, LogMask);
            return new DriverResult();
        }

        /// <summary>Disconnects from a connection or bus.</summary>
        protected override DriverResult DisconnectBus()
        {
            Log.Neop("enter", Id, LogMask);
            try
            {
                // The pipes are aborted first, so pending transfers end before the device is
                // disposed. Errors here and in Dispose are only logged, and the disconnect still
                // reports success.
                _readPipe.Abort();
                _writePipe.Abort();
            }
            catch (Exception ex)
            {
                Log.Error("disconnect failed - failed to abort pipe", _connectionUsb, ex.ToString(), LogMask, LogCat.SoltanoBus);
            }

            try
            {
                _usbDevice.Dispose();
            }
            catch (Exception ex)
            {
                Log.Error("disconnect failed - failed to dispose usb device", _connectionUsb, ex.ToString(), LogMask, LogCat.SoltanoBus);
            }

            Log.Neop("leave", Id, LogMask);
            return new DriverResult();
        }

        #endregion

        #region Local helpers

        private static void CreateHash(byte[] sendData, int dataLength)
        {
            FnvHash hasher = new FnvHash();
            // The hash is requested with NumberOfBits (16) bits, which gives the HashBytes (2)
            // bytes copied in directly behind the payload.
            var hash = hasher.HashCore(sendData, (uint)dataLength, NumberOfBits);
            Buffer.BlockCopy(hash, 0, sendData, dataLength, hash.Length);
        }

        #endregion
    }
}
