/*
 * The communication calls follow a fixed chain: adapters are registered, their channels listed and
 * opened, connections created and opened on a channel, item definitions created on a connection,
 * and items added, read and written on a channel. Calls come singly and in batches, and data
 * changes are reported through an event that can be suspended and resumed.
 */
using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;

namespace Lanrovel.Services.Communication
{
    /// <summary>
    /// The communication service: registers the communication adapters and routes channel,
    /// connection and item calls to the adapter each channel carries.
    /// </summary>
    [Service]
    public interface ICommunication
    {
        void Register(ICommunicationAdapter communicationAdapter);
        ReadOnlyCollection<IChannel> GetAvailableChannels();
        ReadOnlyCollection<IChannel> GetAvailableChannels(ICommunicationAdapter communicationAdapter);
        /// <summary>
        /// Each result type names the element it is about first and the outcome second, e.g.
        /// IResult&lt;IChannel, bool&gt; for opening a channel.
        /// </summary>
        IResult<IChannel, bool> Open(IChannel channel);
        void Close(IChannel channel);
        event EventHandler<ChannelEventArgs> ChannelStateChanged;
        ReadOnlyCollection<IConnection> GetAvailableConnections(IChannel channel);
        IResult<IChannel, IConnection> CreateConnection(IChannel channel, string connectionId);
        /// <summary>
        /// Batch calls nest results: an outer result holds the results for each connection or id,
        /// together with an overall bool.
        /// </summary>
        IResult<IEnumerable<IResult<IChannel, IConnection>>, bool> CreateMultiConnections(IChannel channel, IEnumerable<string> connectionIds);
        IResult<IEnumerable<IResult<IConnection, bool>>, bool> OpenMultiConnections(IEnumerable<IConnection> connections);
        IResult<IConnection, bool> Open(IConnection connection);
        void Close(IConnection connection);
        IResult<IEnumerable<IConnection>, bool> CloseMultiConnections(IEnumerable<IConnection> connections);
        /// <summary>
        /// An item definition is made either by code and subcode or by index and subindex, both
        /// times with an ItemDataType.
        /// </summary>
        IResult<IConnection, IItemDefinition> CreateItemDefinitionByCode(IConnection connection, int code, int subCode, ItemDataType itemDataType);
        IResult<IConnection, IItemDefinition> CreateItemDefinitionByIndex(IConnection connection, int index, int subIndex, ItemDataType itemDataType);
        IResult<IItemDefinition, IItem> AddItem(IChannel channel, IItemDefinition itemDefinition);
        ReadOnlyCollection<IResult<IItemDefinition, IItem>> AddItems(IChannel channel, IEnumerable<IItemDefinition> itemDefinitions);
        IResult<IItem, bool> RemoveItem(IChannel channel, IItem item);
        ReadOnlyCollection<IResult<IItem, bool>> RemoveItems(IChannel channel, IEnumerable<IItem> items);
        /// <summary>
        /// Reads and writes accept either item definitions or added items, one at a time or in
        /// batches; values pass as object.
        /// </summary>
        IResult<IItemDefinition, object> Read(IChannel channel, IItemDefinition itemDefinition);
        IResult<IItem, object> Read(IChannel channel, IItem item);
        ReadOnlyCollection<IResult<IItemDefinition, object>> Read(IChannel channel, IEnumerable<IItemDefinition> itemDefinitions);
        ReadOnlyCollection<IResult<IItem, object>> Read(IChannel channel, IEnumerable<IItem> items);
        IResult<IItemDefinition, bool> Write(IChannel channel, IItemDefinition itemDefinition, object value);
        IResult<IItem, bool> Write(IChannel channel, IItem item, object value);
        ReadOnlyCollection<IResult<IItemDefinition, bool>> Write(IChannel channel, IDictionary<IItemDefinition, object> itemValues);
        ReadOnlyCollection<IResult<IItem, bool>> Write(IChannel channel, IDictionary<IItem, object> itemValues);
        event EventHandler<OnDataChangeEventArgs> OnDataChange;
        /// <summary>
        /// Pairs with ResumeDataChange, whose forceResume defaults to false.
        /// </summary>
        void SuspendDataChange();
        void ResumeDataChange(bool forceResume = false);
        void ShutDown();
    }
}
