/*
 * Decides whether parameter communication with a drive works over an IConnection. Reading
 * ParameterCommunicationPossible opens the connection if needed, checks reachability and records
 * the outcome in ParameterCommunicationEstablished. The constructor parses an IP address from the
 * connection id once. When an address is found, a ping decides; otherwise a read of the check item
 * over the connection's channel does.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;

using Lanrovel.Model.Communication;
using Lanrovel.Services.Communication;
using Lanrovel.Engineering;

namespace Lanrovel.DriveServer
{
    internal class ExtendedConnection
    {
        private ICommunication Communication { get; }
        public IConnection BaseConnection { get; }
        private IItemDefinition CheckItem { get; }

        /// <summary>
        /// Each read runs the full check, including a possible open, ping or read, so it costs
        /// network time and can change ParameterCommunicationEstablished.
        /// </summary>
        public bool ParameterCommunicationPossible
        {
            get
            {
                return CheckParameterCommunication();
            }
        }

        public bool ParameterCommunicationEstablished { get; internal set; }
        private string Ip { get; }

        public ExtendedConnection(ICommunication communication, IConnection connection, IItemDefinition item)
        {
            Communication = communication;
            BaseConnection = connection;
            CheckItem = item;
            Ip = GetIpAddress(connection);
        }

        private bool CheckParameterCommunication()
        {
            // These early returns leave ParameterCommunicationEstablished at its previous value;
            // only the ping or the read updates it.
            if(Communication == null)
            {
                return false;
            }

            if (BaseConnection == null)
            {
                return false;
            }
            if (CheckItem == null)
            {
                return false;
            }

            // The braces belong to the inner if: an already open connection skips opening, and a
            // failed open returns false.
            if(!BaseConnection.IsOpen)
                if(Communication.Open(BaseConnection).HasError)
            {
                return false;
            }

            // A parsed IP takes precedence: the ping result alone is returned and CheckItem is
            // never read.
            if (!string.IsNullOrEmpty(Ip))
            {
                bool result = PingHost(Ip);
                ParameterCommunicationEstablished = result;
                return result;
            }

            IResult<IItemDefinition, object> result1 = Communication.Read(BaseConnection.Channel, CheckItem);
            ParameterCommunicationEstablished = !result1.HasError;
            return !result1.HasError;
        }

        /// <summary>
        /// Pings the specified name or address.
        /// </summary>
        /// <param name="nameOrAddress">Name or address which should be pinged</param>
        public static bool PingHost(string nameOrAddress)
        {
            bool pingable = false;
            Ping pinger = null;

            try
            {
                pinger = new Ping();
                // Send uses the Ping class's default timeout; any reply status other than Success
                // counts as unreachable.
                PingReply reply = pinger.Send(nameOrAddress);
                pingable = reply.Status == IPStatus.Success;
            }
            catch (PingException)
            {
                // Discard PingExceptions and return false;
            }
            finally
            {
                if (pinger != null)
                {
                    pinger.Dispose();
                }
            }

            return pingable;
        }

        /// <summary>
        /// Parse the IP-address from the connection ID
        /// </summary>
        private string GetIpAddress(IConnection connectionId)
        {
            if(connectionId == null)
            {
                return String.Empty;
            }
            // Only ids on this one channel that start with EPL:/ (in any case) yield an address.
            // For example, EPL:/1_2_3_4/ loses its five-character prefix, its underscores become
            // dots and its trailing slash is trimmed, giving 1.2.3.4.
            if(connectionId.Channel.Id == "85736b62-990e-445e-925b-95d98d357f99" && connectionId.Id.StartsWith("EPL:/", StringComparison.OrdinalIgnoreCase))
            {
                // remove prefix
                return connectionId.Id.Substring(5, connectionId.Id.Length - 5).Replace('_', '.').TrimEnd(new char[] { '/' }); ;
            }
            return String.Empty;
        }
    }
}
