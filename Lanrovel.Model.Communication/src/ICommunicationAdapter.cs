using System;
using System.Collections.Generic;

using Lanrovel.Engineering;
using Lanrovel.Model.Communication;

namespace Lanrovel.Model.Communication
{
	/// <summary>
	/// Represents a communication adapter.
	/// </summary>
	public interface ICommunicationAdapter
	{
		/// <summary>
		/// Searches and returns all available channels.
		/// </summary>
		/// <returns></returns>
		ReadOnlyCollection<IChannel> SearchAvailableChannels();

		/// <summary>
		/// Opens a channel.
		/// </summary>
		/// <param name="channel"></param>
		/// <returns></returns>
		IResult<IChannel, bool> Open(IChannel channel);

		/// <summary>
		/// Closes a channel.
		/// </summary>
		/// <param name="channel"></param>
		void Close(IChannel channel);

		#region Channel events

		/// <summary>
		/// Occurs when the status of a channel has changed.
		/// </summary>
		event EventHandler<ChannelEventArgs> ChannelStateChanged;

		#endregion Channel events
		#region Connection methods

		/// <summary>
		/// Searches and returns all available connections for the specified channel.
		/// </summary>
		/// <param name="channel"></param>
		/// <returns></returns>
		ReadOnlyCollection<IConnection> SearchAvailableConnections(IChannel channel);

		/// <summary>
		/// Creates a connection.
		/// </summary>
		/// <param name="channel"></param>
		/// <param name="connectionId"></param>
		/// <returns></returns>
		IResult<IChannel, IConnection> CreateConnection(IChannel channel, string connectionId);

		/// <summary>
		/// Creates several connections.
		/// </summary>
		/// <param name="channel"></param>
		/// <param name="connectionIds"></param>
		/// <returns></returns>
		IResult<IEnumerable<IResult<IChannel, IConnection>>, bool> CreateMultiConnections(IChannel channel, IEnumerable<string> connectionIds);

		/// <summary>
		/// Opens a connection.
		/// </summary>
		/// <param name="connection"></param>
		/// <returns></returns>
		IResult<IConnection, bool> Open(IConnection connection);

		/// <summary>
		/// Opens several connections.
		/// </summary>
		/// <param name="connections"></param>
		/// <returns></returns>
		IResult<IEnumerable<IResult<IConnection, bool>>, bool> OpenMultiConnections(IEnumerable<IConnection> connections);

		/// <summary>
		/// Closes a connection.
		/// </summary>
		/// <param name="connection"></param>
		void Close(IConnection connection);

		/// <summary>
		/// Closes several connections.
		/// </summary>
		/// <param name="connections"></param>
		/// <returns></returns>
		IResult<IEnumerable<IConnection>, bool> CloseMultiConnections(IEnumerable<IConnection> connections);

		#endregion Connection methods
		#region System and device methods

		/// <summary>
		/// Scans extended for connections and devices and returns their properties.
		/// </summary>
		/// <param name="channel"></param>
		/// <returns></returns>
		ReadOnlyCollection<IDictionary<string, object>> ScanExtended(IChannel channel);

		/// <summary>
		/// Configures the device on the specified channel with the communication adapter.
		/// </summary>
		/// <param name="channel"></param>
		/// <param name="configureRequest"></param>
		/// <returns>true if configured properly, else false</returns>
		bool ConfigureDevice(IChannel channel, IDictionary<string, object> configureRequest);

		#endregion System and device methods
		#region Item definition methods

		/// <summary>
		/// Creates an item definition by specifying its communication address.
		/// </summary>
		/// <param name="connection"></param>
		/// <param name="index"></param>
		/// <param name="subIndex"></param>
		/// <param name="itemDataType"></param>
		/// <returns></returns>
		IResult<IConnection, IItemDefinition> CreateItemDefinitionByIndex(IConnection connection, int index, int subIndex, ItemDataType itemDataType);

		/// <summary>
		/// Creates an item definition by specifying its parameter address.
		/// </summary>
		/// <param name="connection"></param>
		/// <param name="code"></param>
		/// <param name="subCode"></param>
		/// <param name="itemDataType"></param>
		/// <returns></returns>
		IResult<IConnection, IItemDefinition> CreateItemDefinitionByCode(IConnection connection, int code, int subCode, ItemDataType itemDataType);

		#endregion Item definition methods
		#region Item management methods

		/// <summary>
		/// Adds an item in the item definition.
		/// </summary>
		/// <param name="itemDefinition"></param>
		/// <returns></returns>
		IResult<IItemDefinition, IItem> AddItem(IChannel channel, IItemDefinition itemDefinition);

		/// <summary>
		/// Adds several items in the item definition.
		/// </summary>
		/// <param name="itemDefinitions"></param>
		/// <returns></returns>
		ReadOnlyCollection<IResult<IItemDefinition, IItem>> AddItems(IChannel channel, IEnumerable<IItemDefinition> itemDefinitions);

		/// <summary>
		/// Removes an item.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		IResult<IItem, bool> RemoveItem(IChannel channel, IItem item);

		/// <summary>
		/// Removes several items.
		/// </summary>
		/// <param name="items"></param>
		/// <returns></returns>
		ReadOnlyCollection<IResult<IItem, bool>> RemoveItems(IChannel channel, IEnumerable<IItem> items);

		#endregion Item management methods
		#region Item methods

		/// <summary>
		/// Reads data from the device by specifying a item definition.
		/// </summary>
		/// <param name="channel"></param>
		/// <returns></returns>
		IResult<IItemDefinition, object> Read(IChannel channel, IItemDefinition itemDefinition);

		/// <summary>
		/// Reads data from the device by specifying an item.
		/// </summary>
		/// <param name="channel"></param>
		/// <returns></returns>
		IResult<IItem, object> Read(IChannel channel, IItem item);

		/// <summary>
		/// Reads data for several item definitions.
		/// </summary>
		/// <param name="itemDefinitions"></param>
		/// <returns></returns>
		ReadOnlyCollection<IResult<IItemDefinition, object>> Read(IChannel channel, IEnumerable<IItemDefinition> itemDefinitions);

		/// <summary>
		/// Reads all items.
		/// </summary>
		/// <param name="items"></param>
		/// <returns></returns>
		ReadOnlyCollection<IResult<IItem, object>> Read(IChannel channel, IEnumerable<IItem> items);

		/// <summary>
		/// Writes data to the device by specifying an item definition.
		/// </summary>
		/// <param name="channel"></param>
		/// <returns></returns>
		IResult<IItemDefinition, bool> Write(IChannel channel, IItemDefinition itemDefinition, object value);

		/// <summary>
		/// Writes data to the device by specifying an item.
		/// </summary>
		/// <param name="channel"></param>
		/// <returns></returns>
		IResult<IItem, bool> Write(IChannel channel, IItem item, object value);

		/// <summary>
		/// Writes data for several item definitions.
		/// </summary>
		/// <param name="itemValues"></param>
		/// <returns></returns>
		ReadOnlyCollection<IResult<IItemDefinition, bool>> Write(IChannel channel, IDictionary<IItemDefinition, object> itemValues);

		/// <summary>
		/// Writes all items.
		/// </summary>
		/// <param name="itemValues"></param>
		/// <returns></returns>
		ReadOnlyCollection<IResult<IItem, bool>> Write(IChannel channel, IDictionary<IItem, object> itemValues);

		#endregion Item methods

		#region OnDataChange

		/// <summary>
		/// Occurs when monitoring data has changed.
		/// </summary>
		event EventHandler<OnDataChangeEventArgs> OnDataChange;

		/// <summary>
		/// Suspends OnDataChange events.
		/// </summary>
		void SuspendDataChange();

		/// <summary>
		/// Resumes OnDataChange events.
		/// </summary>
		void ResumeDataChange();

		#endregion OnDataChange

		/// <summary>
		/// Shuts down the communication adapter.
		/// </summary>
		void ShutDown();
	}
}
