/*
 * Builds the device's HTTP server URL from a template read at code 670 subcode 1 and the IP
 * address of the device's connection. GetHttpServerUrl checks Device and asks GetIpAddress for the
 * address. It then reads the template through the injected ParameterCommunication and inserts the
 * address. GetIpAddress goes from the connection manager service to the device's connection and
 * then to its display address path, and returns null as soon as one of these is missing. A missing
 * address, a read error or an exception all give an empty string.
 */
namespace Lanrovel.Engineering.StrategyLibrary
{
    using System;
    using System.Net;

    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.ConnectionManager;
    using Lanrovel.Strategies.Web;
    using Lanrovel.SystemFacade.Parameter;
    using Unity;

    [StrategyComponent]
    public class WebAccessC670 : IWebAccess
    {
        /// <summary>
        /// Created in the constructor and used here only to trace exceptions caught in
        /// GetHttpServerUrl.
        /// </summary>
        private readonly ITracing _tracing;

        public WebAccessC670()
        {
            _tracing = SystemManager.GetTracing(this);
        }
        [Dependency]
        public IParameterCommunication ParameterCommunication { get; set; }

        public IDevice Device { get; set; }

        /// <summary>
        /// Any failure, including an exception, gives an empty string, never null.
        /// </summary>
        public string GetHttpServerUrl()
        {
            try
            {
                if (this.Device == null)
                {
                    return string.Empty;
                }

                // The address is resolved before the parameter read, so a device without a usable
                // IP address is never asked for code 670.
                IPAddress ipAddress = GetIpAddress(this.Device);
                if (ipAddress == null)
                {
                    return string.Empty;
                }

                IResult<ParameterId, string> readResult = this.ParameterCommunication.ReadString(this.Device, new CodeId(670, 1));
                // Code 670 subcode 1 holds a URL template, and every "<IPAddress>" in it is
                // replaced by the connection address.
                return readResult.HasError ? string.Empty : readResult.ResultObject.Replace("<IPAddress>", ipAddress.ToString());
            }
            catch(Exception ex)
            {
                _tracing.Exception(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Only a display address path that parses as a plain IP address is used; any other address
        /// form gives null.
        /// </summary>
        private static IPAddress GetIpAddress(IDevice device)
        {
            if (device == null)
            {
                return null;
            }

            // The connection manager is fetched from SystemManager on every call instead of being
            // injected like ParameterCommunication.
            IConnectionManager connectionManager = SystemManager.GetService<IConnectionManager>();
            if (connectionManager == null)
            {
                return null;
            }

            Lanrovel.Model.Communication.IConnection connection = connectionManager.GetConnection(device);
            if (connection == null)
            {
                return null;
            }

            string addressPath = connectionManager.GetDisplayAddressPath(connection);
            if (string.IsNullOrEmpty(addressPath))
            {
                return null;
            }

            IPAddress ipAddress;

            // TryParse accepts plain IPv4 or IPv6 text, and the parsed address is later written
            // into the URL template through its ToString form.
            if (IPAddress.TryParse(addressPath, out ipAddress))
            {
                return ipAddress;
            }

            return null;
        }
    }
}
