using Lanrovel.Adapters.Communication.GDD.Contracts;
using System;
using System.Collections.Generic;

namespace Lanrovel.Adapters.Communication.GDD {
  /// <summary>
  /// The Api Communication ConnectionGdd.
  /// A connection is responsible for combining channels with connection specific information (e.g. the device number) and is used be the devices to connect to a SCB device via a channel. 
  /// </summary>
  internal class ConnectionGdd : Lanrovel.Model.Communication.IConnection {
    public ConnectionGdd(ChannelGdd channel, String connectionId) {
      this.ChannelGdd = channel;
      this.Id = connectionId;
      this.IsOpen = false;
    }

    //
    // IConnection implementation
    //

    public Lanrovel.Model.Communication.IChannel Channel {
      get {
        return this.ChannelGdd;
      }
    }

    public String Id { get; private set; }

    public Boolean IsOpen { get; private set; }

    //
    // ConnectionGdd specific methods
    //

    public ChannelGdd ChannelGdd { get; private set; }

    /// <summary>
    /// Opens a connection.
    /// Open a connection before reading the device.
    /// </summary>
    /// <returns>Returns ConnectResult.</returns>
    public ConnectResult Open() {
      if (this.IsOpen) {
        // Calling Open on a connection that is already open returns null rather than a result, so
        // callers must treat null as "nothing done".
        return null;
      }

      ConnectResult connectResult = this.ChannelGdd.Open(this);
      if (!connectResult.HasError) {
        // Only a successful channel open marks the connection open; after an error IsOpen stays
        // false, so Open can be tried again.
        this.IsOpen = true;
      }
      return connectResult;
    }

    /// <summary>
    /// Closes the connection
    /// </summary>
    public void Close() {
      // Closing a connection that is not open does nothing and never reaches the channel.
      if (!this.IsOpen) {
        return;
      }

      this.ChannelGdd.Close(this);
      this.IsOpen = false;
    }

    public IDictionary<string, Object> Properties {
      get {
        // Properties are asked from the channel on every access and are not kept by the
        // connection.
        return this.ChannelGdd.GetConnectionProperties(this);
      }
    }
  }
}
