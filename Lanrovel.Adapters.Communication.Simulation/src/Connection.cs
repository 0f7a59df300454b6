/*
 * Represents a simulated device connection, identified by a string Id, on a channel whose adapter
 * must be the simulation adapter. Open and Close look the device up through that adapter by Id,
 * start or stop its simulation, and then set IsOpen. Equality, hashing and ToString all rely on Id
 * alone.
 */
using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;

namespace Lanrovel.Adapters.Communication.Simulation
{
    /// <summary>
    /// Encapsulates an connection to a device.
    /// </summary>
    internal class Connection : IConnection
    {
        private readonly ITracing tracing;

        public Connection(IChannel channel, string id)
        {
            this.tracing = SystemManager.GetTracing(this);

            this.Channel = channel;
            this.Id = id;
        }

        #region Properties

        /// <summary>
        /// Gets the simulation channel.
        /// </summary>
        public IChannel Channel { get; private set; }

        /// <summary>
        /// Gets the identifier for the connection.
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Gets value whether the connection is open.
        /// </summary>
        public bool IsOpen { get; private set; }

        /// <summary>
        /// Gets the additional configuration data.
        /// </summary>
        public IDictionary<string, object> Properties
        {
            // Always null, so callers that read Properties get no dictionary.
            get { return null; }
        }

        public CommunicationAdapterSimulation SimulationAdapter
        {
            // The cast throws InvalidCastException when the channel's adapter is not the
            // simulation adapter, and both Open and Close go through it.
            get { return (CommunicationAdapterSimulation)this.Channel.CommunicationAdapter; }
        }

        #endregion

        #region Methods

        internal void Open()
        {
            this.tracing.EnterMethod();

            var device = this.SimulationAdapter.GetDevice(this.Id);
            // When no device matches the Id, the call is skipped, but IsOpen is still set to true
            // below.
            device?.StartSimulation();

            this.IsOpen = true;

            this.tracing.LeaveMethod();
        }

        internal void Close()
        {
            this.tracing.EnterMethod();

            var device = this.SimulationAdapter.GetDevice(this.Id);
            // As in Open, a missing device is skipped and IsOpen still becomes false.
            device?.StopSimulation();

            this.IsOpen = false;

            this.tracing.LeaveMethod();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            var connection = obj as Connection;
            if (connection == null)
            {
                return false;
            }

            // Two distinct Connection objects with the same Id are equal, which matches
            // GetHashCode hashing only Id. A null Id makes GetHashCode throw.
            return this.Id == connection.Id;
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }

        public override string ToString()
        {
            return Id;
        }

        #endregion
    }
}
