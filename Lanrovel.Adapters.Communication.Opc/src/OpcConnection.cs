using System;
using System.Collections.Generic;

using Lanrovel.Model.Communication;

namespace Lanrovel.Adapters.Communication.Opc
{
    /// <summary>
    /// Provides the functionality of an OPC connection.
    /// </summary>
    public class OpcConnection : IConnectionWithAuthentication
    {
        /// <summary>
        /// The connection never owns the channel; Open and Close only register and unregister it
        /// there.
        /// </summary>
        private readonly OpcChannel channel;

        /// <summary>
        /// Initializes a new instance of the OpcConnection class.
        /// </summary>
        /// <param name="channel">The channel used to communicate with an OPC server.</param>
        public OpcConnection(OpcChannel channel)
        {
            this.channel = channel;
        }

        /// <summary>
        /// Initializes a new instance of the OpcConnection class.
        /// </summary>
        /// <param name="channel">The channel used to communicate with an OPC server.</param>
        /// <param name="accessPath">The access path used to access the target device from the OPC server.</param>
        public OpcConnection(OpcChannel channel, string accessPath)
        {
            this.channel = channel;
            AccessPath = accessPath;
        }

        /// <summary>
        /// Gets the access path used to reach the target device from the OPC server.
        /// </summary>
        /// <value>The access path.</value>
        public string AccessPath { get; protected set; }

        /// <summary>
        /// Gets the channel the connection is created for.
        /// </summary>
        public OpcChannel OpcChannel
        {
            get { return channel; }
        }

        #region IConnectionWithAuthentication Members

        /// <summary>
        /// Gets or sets the user name provided for the authentication.
        /// </summary>
        /// <value>The name of the user.</value>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the password provided for the authentication
        /// </summary>
        /// <value>The password.</value>
        public string Password { get; set; }

        /// <summary>
        /// Gets a value indicating whether the connection should be authenticated.
        /// </summary>
        public bool UseAuthentication
        {
            // Authentication is tied to the channel name; renaming the channel silently turns it
            // off.
            get { return channel.Name == "Lanrovel OPC ADS Ethercat Server"; }
        }

        #endregion

        #region IConnection Members

        /// <summary>
        /// Gets the channel for this connection.
        /// </summary>
        /// <value>The channel.</value>
        public IChannel Channel
        {
            get { return channel; }
        }

        /// <summary>
        /// Gets the identifier of the connection.
        /// </summary>
        /// <value>The identifier of the connection.</value>
        public string Id
        {
            // The access path doubles as the identifier, so two connections with the same path
            // count as the same connection and a connection built without one has a null Id.
            get { return AccessPath; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this connection is open.
        /// </summary>
        /// <value><c>true</c> if this connection is open; otherwise, <c>false</c>.</value>
        public bool IsOpen { get; private set; }

        /// <summary>
        /// Gets a dictionary of properties for this connection.
        /// </summary>
        /// <returns>
        /// A dictionary of properties for this connection.
        /// </returns>
        public IDictionary<string, Object> Properties
        {
            get
            {
                // A new dictionary is built on each read, so changes made to it never reach
                // UserName or Password.
                return new Dictionary<string, Object> {
                        {"UserName", UserName},
                        {"Password", Password},
                };
            }
        }

        /// <summary>
        /// Authorize the connection
        /// </summary>
        public void Authenticate()
        {
            if (channel.Name == "Lanrovel OPC ADS Ethercat Server")
            {
                // Only this one channel name triggers authentication; for every other channel the
                // call does nothing.
                AdsEthercatAuthentification.Authenticate(channel, Id, UserName, Password);
            }
        }

        /// <summary>
        /// Opens the connection.
        /// </summary>
        public void Open()
        {
            // The flag is set before registering, so the channel already sees the connection as
            // open while RegisterConnection runs.
            IsOpen = true;
            OpcChannel.RegisterConnection(this);
        }

        /// <summary>
        /// Closes this connection.
        /// </summary>
        public void Close()
        {
            // The flag is cleared before unregistering, so the channel already sees the connection
            // as closed while UnregisterConnection runs.
            IsOpen = false;
            OpcChannel.UnregisterConnection(this);
        }

        #endregion

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current connection.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents the current connection.</returns>
        public override string ToString()
        {
            if (AccessPath == null)
            {
                return "Empty connection";
            }

            return AccessPath;
        }

        #region Implementation of Object

        /// <summary>
        /// Determines whether the specified Object is equal to the current connection instance.
        /// </summary>
        /// <param name="obj">The Object to compare with the current connection instance.</param>
        /// <returns>
        /// true if the specified Object is equal to the current connection instance; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            var opcConnection = obj as OpcConnection;
            if (opcConnection == null)
            {
                return false;
            }

            // Equality rests on AccessPath alone, matching GetHashCode and the == operator; the
            // channel is not compared.
            return AccessPath == opcConnection.AccessPath;
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            if (AccessPath == null)
            {
                // A null access path hashes to zero, consistent with two path-less connections
                // comparing equal.
                return 0;
            }
            return AccessPath.GetHashCode();
        }

        #endregion

        /// <summary>
        /// Implements the operator == .
        /// </summary>
        /// <param name="opcConnectionA">The OPC connection A.</param>
        /// <param name="opcConnectionB">The OPC connection B.</param>
        /// <returns>If <c>true</c> the specified objects are equal.</returns>
        public static bool operator ==(OpcConnection opcConnectionA, OpcConnection opcConnectionB)
        {
            // ReferenceEquals avoids recursing into this operator when checking for null.
            if (ReferenceEquals(opcConnectionA, null))
            {
                return ReferenceEquals(opcConnectionB, null);
            }

            if (ReferenceEquals(opcConnectionB, null))
            {
                return false;
            }

            // string.Equals treats two null paths as equal, just as Equals does.
            return string.Equals(opcConnectionA.AccessPath, opcConnectionB.AccessPath);
        }

        /// <summary>
        /// Implements the operator != .
        /// </summary>
        /// <param name="opcConnectionA">The OPC connection A.</param>
        /// <param name="opcConnectionB">The OPC connection B.</param>
        /// <returns>If <c>true</c> the specified objects are not equal.</returns>
        public static bool operator !=(OpcConnection opcConnectionA, OpcConnection opcConnectionB)
        {
            return !(opcConnectionA == opcConnectionB);
        }
    }
}
