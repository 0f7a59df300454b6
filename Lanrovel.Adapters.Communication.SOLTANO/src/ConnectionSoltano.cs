/*
 * Represents one connection on a parent channel, opened and closed through the adapter's service.
 * Open sends the client handle, the channel handle and Id. On success it stores the returned
 * handle and marks the connection open. Close sends the client and connection handles and then
 * clears both, and each service call that returns signals the adapter's RefreshLifetimeEvent. The
 * client handle and log are read from the adapter on every access, so they reflect its current
 * state.
 */
using Lanrovel.Model.Communication;
using System;
using System.Collections.Generic;

namespace Lanrovel.Adapters.Communication.SOLTANO
{
  public class ConnectionSoltano : IConnection
  {
    public ConnectionSoltano(ChannelSoltano channel, string id)
    {
      CommunicationAdapterSoltano = channel.CommunicationAdapterSoltano;
      ChannelSoltano = channel;
      Channel = channel;
      Id = id;
      IsOpen = false;
      // Properties has no setter and is left null, so callers must check it before use.
      Properties = null;
    }

    #region IConnection members

    public IChannel Channel { get; }
    public string Id { get; }
    public bool IsOpen { get; set; }
    public IDictionary<string, object> Properties { get; }

    #endregion

    #region public Properties
    public ChannelSoltano ChannelSoltano { get; }
    public CommunicationAdapterSoltano CommunicationAdapterSoltano { get; }

    #endregion

    #region internal/private properties

    private uint ClientHandle => CommunicationAdapterSoltano.ClientHandle;
    public uint Handle { get; set; }
    private ClientLog Log => CommunicationAdapterSoltano.Log;

    #endregion

    #region public methods

    public bool Open()
    {
      // While open, repeated calls return at once, so no second service connection is requested.
      if (IsOpen) return true;
      
      var request = new ServiceReference.OpenConnectionRequest
      {
        HandleClient = ClientHandle,
        HandleChannel = ChannelSoltano.Handle,
        IdConnection = Id
      };
      ServiceReference.HandleResult result;
      try
      {
       result = CommunicationAdapterSoltano.Service.OpenConnection(request);
       CommunicationAdapterSoltano.RefreshLifetimeEvent.Set();
      }
      catch (Exception ex)
      {
        Log.ROn?.Error2ClientLog($"Exception - {ChannelSoltano.Handle}, {Id}{Environment.NewLine}{ex}");
        // The caught exception is only logged here and is not passed on as an inner exception;
        // callers see just this message.
        throw new Exception("Error in Soltano.OpenConnection");
      }
      
      // A reply that arrives without an exception but has Success false leaves Handle and IsOpen
      // unchanged and reports false.
      if (!result.Success)
      {
        Log.ROn?.Error2ClientLog("OpenConnection failed - " + Id);
        return false;
      }
      Handle = result.Handle;
      IsOpen = true;
      return true;
    }

    public void Close()
    {
      if (!IsOpen) return;
      var request = new ServiceReference.CloseConnectionRequest
      {
        HandleClient = ClientHandle,
        HandleConnection = Handle
      };
      try
      {
        CommunicationAdapterSoltano.Service.CloseConnection(request);
        CommunicationAdapterSoltano.RefreshLifetimeEvent.Set();
      }
      catch (Exception ex)
      {
        Log.ROn?.Error2ClientLog($"Exception - {ChannelSoltano.Handle}, {Id}{Environment.NewLine}{ex}");
      }

      // The reset runs even when the service call threw, since the catch above swallows it, so the
      // object always ends up closed locally.
      Handle = 0;
      IsOpen = false;
    }

    #endregion
  }
}
