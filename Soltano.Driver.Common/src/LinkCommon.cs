namespace Soltano.Driver.Common
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.NetworkInformation;
    using Soltano.Driver.Contracts;
    using Soltano.Logger.Contracts;

    /// <summary>
    /// Represents a SOLTANO link to a device.
    /// </summary>
    public abstract class LinkCommon : ILinkCommon, IDisposable
    {
        /// <summary>
        /// Constant default Lanrovel vendor number.
        /// </summary>
        protected const ushort LanrovelVendorId = 59;

        /// <summary>
        /// Constant of the default setting of whether checking a link using ping.
        /// </summary>
        protected const int UsePingDefault = 1;

        /// <summary>
        /// Constant of the default for ping timeout in millisec.
        /// </summary>
        protected const int PingTimeoutDefault = 4000;

        /// <summary>
        /// Constant of the default setting of whether the driver will use the IpSetup functionality.
        /// </summary>
        protected const int UseIpConnMgrDefault = 1;

        #region External method calls
        /// <summary>
        /// Method that reads a parameter.
        /// </summary>
        /// <param name="parameter">The Parameter.</param>
        /// <returns>Returns a read parameter result.</returns>
        public abstract ReadParameterResult ReadParameter(Parameter parameter);

        /// <summary>
        /// Method that writes a parameter.
        /// </summary>
        /// <param name="parameter">The Parameter.</param>
        /// <param name="data">The data to write.</param>
        /// <returns>Returns a write parameter result.</returns>
        public abstract WriteParameterResult WriteParameter(Parameter parameter, object data);

        /// <summary>
        /// Method that reads multiple parameters.
        /// </summary>
        /// <param name="parameters">A <see cref="IEnumerable{Parameter}"/> to read.</param>
        /// <returns>Returns the operation result.</returns>
        public abstract ReadParametersResult ReadParameters(IEnumerable<Parameter> parameters);

        /// <summary>
        /// Method that tries to write multiple parameters.
        /// </summary>
        /// <param name="valuesPerParameter">Dictionary containing a <see cref="Parameter"/> and its value to write.</param>
        /// <returns>Returns the operation result.</returns>
        public abstract WriteParametersResult WriteParameters(IDictionary<Parameter, object> valuesPerParameter);

        /// <summary>
        /// Connect to adapter.
        /// </summary>
        /// <param name="extendSetup">Shall the setup be extended, if an address setup already has been done?</param>
        /// <returns>Returns an error code.</returns>
        public abstract DriverResult Connect(bool extendSetup);

        /// <summary>
        /// Disconnect from adapter.
        /// </summary>
        /// <returns>Returns an error code.</returns>
        public abstract DriverResult Disconnect();

        /// <summary>
        /// Connect to adapter.
        /// </summary>
        /// <param name="extendSetup">Shall the setup be extended, if an address setup already has been done?</param>
        /// <returns>Returns an error code.</returns>
        protected abstract DriverResult ConnectBus(bool extendSetup);

        /// <summary>
        /// Disconnect from adapter.
        /// </summary>
        /// <returns>Returns an error code.</returns>
        protected abstract DriverResult DisconnectBus();

        /// <summary>
        /// Checks whether the given error code denotes a connection error.
        /// </summary>
        /// <param name="errCode">The error code.</param>
        /// <returns><see langword="true" />, if it is a connection error, otherwise <see langword="false" />.</returns>
        public abstract bool IsConnectionError(uint errCode);

        /// <summary>
        /// Transmits a request frame.
        /// </summary>
        /// <param name="data">The frame data.</param>
        /// <param name="timeout">The timeout.</param>
        /// <returns>Returns the transmit result.</returns>
        public abstract TransmitRqstFrameRes TransmitRqstFrame(byte[] data, int timeout);

        /// <summary>
        /// Receives a response frame.
        /// </summary>
        /// <param name="bufferSize">The receive buffer size.</param>
        /// <param name="timeout">The timeout.</param>
        /// <returns>Returns the receive result.</returns>
        public abstract ReceiveRespFrameRes ReceiveRespFrame(uint bufferSize, int timeout);
        #endregion

        #region Link information
        /// <summary>
        /// Gets the logger.
        /// </summary>
        protected ISoltanoLog Log { get; set; }

        /// <summary>
        /// Gets or sets the disconnect mask. If the log event category bit is set, logging this category will be suppressed.
        /// </summary>
        protected LogCat LogMask { get; set; }

        /// <summary>
        /// Gets or sets the link Id.
        /// </summary>
        protected string Id { get; set; }

        /// <summary>
        /// Gets the configuration values.
        /// </summary>
        protected Dictionary<string, string> ConfigData { get; }

        /// <summary>
        /// Gets the parent driver.
        /// </summary>
        protected DriverCommon DriverParent { get; }

        /// <summary>
        /// Gets or sets the refcounter.
        /// </summary>
        public uint ReferenceCnt { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a disconnect is pending.
        /// </summary>
        protected bool DisconnectPending { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether 
        /// there was lost the connection to the clients
        /// since the last connect.
        /// </summary>
        protected bool LostConnection { get; set; } = true;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkCommon"/> class.
        /// </summary>
        /// <param name="driverParent"> The parent driver.
        /// Communicating with the driver can be only made through a driver.
        /// Each link instance always has a parent driver assigned.</param>
        /// <param name="configData">The configuration data dictionary.</param>
        /// <param name="log">The logger.</param>
        protected LinkCommon(DriverCommon driverParent, Dictionary<string, string> configData, ISoltanoLog log)
        {
            this.DriverParent = driverParent;
            ConfigData = configData;
            // A new link starts with one reference, held by its creator. Whoever takes further
            // references increments this count, and releases must not take it below the creator's
            // share.
            ReferenceCnt = 1; // creating the LINK increments the reference counter
            Log = log;
        }

        /// <summary>
        /// Dispose the Link.
        /// </summary>
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Disconnects the Bus and connects it again.
        /// </summary>
        /// <returns>Returns a OLED SOLTANO specific driver error.</returns>
        public DriverResult ReconnectBus()
        {
            // Id identifies the link in every log line of the reconnect sequence.
            Log.Std("enter", Id, LogMask);

            // Disconnects the Bus 
            DriverResult result = DisconnectBus();
            // If disconnecting fails, no connect is attempted. The link is left in whatever state
            // DisconnectBus produced, and its error is returned unchanged.
            if (result.Failed)
            {
                Log.Abort("Disconnect failed", Id, result.ErrorCode, LogMask);
                return result;
            }

            // and connects it again.
            result = ConnectBus(false);
            // Passing false means any existing address setup is not extended again during the
            // reconnect.
            if (result.Failed)
            {
                // If the connect fails, the bus has already been disconnected, so the caller
                // receives a link that is down.
                Log.Abort("Connect failed", Id, result.ErrorCode, LogMask);
                return result;
            }

            Log.Std("leave", Id, LogMask);
            return result;
        }

        /// <summary>
        /// Checks for availability of a certain IP address. That means,
        /// if the configuration setting for ping is enabled, then a ping call
        /// for the given address is applied. If a ping communication to the
        /// given address could not be established, then a corresponding exception
        /// will be triggered using the corresponding SOLTANO error code (<see cref="Soltano.Driver.Common.SoltanoErrDrv.PingFailed"/>).
        /// </summary>
        /// <param name="ip">The IP-address that availability has to be checked.</param>
        /// <param name="checkPingRelease">If set to <see langword="true" />,
        /// then the execution of ping will be done only,
        /// when <see cref="UsePingDefault"/> has the value <see langword="true" />,
        /// ignoring the configuration setting. Otherwise the parameter
        /// <paramref name="checkPingRelease"/> will be ignored another than that the
        /// configuration value of <see cref="UsePingDefault"/> will be taken into account.</param>
        /// <returns><see langword="true" />, if ping is disabled by configuration or the test has been
        /// completed with success, otherwise <see langword="false" />.</returns>
        protected bool CheckByPing(string ip, bool checkPingRelease = true)
        {
            // The IP string serves as the log context for the whole ping check.
            Log.Neop("enter", ip, LogMask);

            // first of all be sure that the application selection has not
            // disabled the execution of pringing.
            if (checkPingRelease && (int)DriverHelper.GetConfigValue(ConfigData, "UsePing", UsePingDefault, typeof(int), Log, LogMask) == 0)
            {
                // When pinging is disabled by configuration, a reachable target is assumed. The
                // method returns success without sending a request.
                Log.Abort("ping disabled", ip, true, this.LogMask);
                return true;
            }

            // A new Ping instance is created for each call and is not disposed here.
            Ping pingSender = new Ping();

            // Send the ping request.
            PingReply pingReply;
            try
            {
                // The timeout comes from the "PingTimeout" configuration value, in milliseconds,
                // and defaults to 4000. An unset value therefore blocks for up to 4 s on an
                // unreachable host.
                pingReply = pingSender.Send(
                    ip,
                    (int)DriverHelper.GetConfigValue(ConfigData, "PingTimeout", PingTimeoutDefault, typeof(int), Log, LogMask));
            }
            catch (Exception ex)
            {
                // Exceptions from Send, such as an unresolvable host or a bad argument, are
                // reported as unreachable instead of being propagated.
                Log.Catch("ABORT: ping", ip, ex.ToString(), false, LogMask);
                return false;
            }

            // Only Success counts as reachable. A timeout, an unreachable destination or any other
            // status leads to false.
            if (pingReply != null && pingReply.Status == IPStatus.Success)
            {
                Log.Neop("leave", ip, pingReply.RoundtripTime, true, LogMask);
                return true;
            }

            Log.Abort("ping failed", ip, false, LogMask);
            return false;
        }

        /// <summary>
        /// Setup the local address via IP-ConnectionManager with taking into
        /// account the recent setup only.
        /// </summary>
        /// <param name="targetIp">The IP-address of the Controller,
        /// the local client address is wished to be fitted for.</param>
        /// <param name="localIp">The local IP-address that eventually has been setup.
        /// The parameter will have unchanged address value when the method does not
        /// fail.</param>
        /// <returns><see langword="True" />, if no problem occurred, otherwise <see langword="false" />.</returns>
        protected bool ExtendLocalIpSetup(IPAddress targetIp, ref IPAddress localIp)
        {
            // targetIp must not be null; it is dereferenced before the try block.
            Log.Neop("enter", targetIp.ToString(), LogMask);
            try
            {
                // WARNING !! SOLTANO executes only one automatic full/initial setup call (*fullExclusive).
                // But for SOLTANO reset and when USB is plugged and local addresses are changed, one initial setup is needed.
                // Some relevant changes are done in IpConnectionManager and firmware of USB master.
                if ((uint)NativeMethods.IpSetup_RegisterIpPerDwordWithoutPing(
                            BitConverter.ToUInt32(targetIp.GetAddressBytes(), 0),
                            0u) == SoltanoErrDrv.IpConnMgrIpAddrAvailable)
                {
                    // The local address list is refreshed first, so the following lookup sees
                    // addresses that the setup call just added.
                    DriverParent.FindIpAddresses();
                    // The lookup result is not checked. localIp is passed by ref and updated only
                    // as IsAdressableByRecentIpSetup decides, and true is returned either way.
                    DriverParent.IsAdressableByRecentIpSetup(targetIp, ref localIp);

                    Log.Std("leave, Ip setup extended", this.LogMask);
                    return true;
                }
            }
            catch (DllNotFoundException)
            {
                // A missing IpConnectionManager native library is logged as an error and treated
                // as a plain failure, not rethrown.
                Log.Error("IpConnectionManager not available", this.LogMask);
            }
            catch (Exception ex)
            {
                // Any other exception, including one from the parent driver's lookups, is logged
                // and turned into false.
                Log.Catch("ABORT", ex.ToString(), this.LogMask);
            }

            return false;
        }
    }
}
