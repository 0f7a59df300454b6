using System.Collections.Generic;

namespace Lanrovel.Model.Communication
{
	/// <summary>
	/// Represents a connection to a device.
	/// </summary>
	public interface IConnection
	{
		/// <summary>
		/// Gets the channel to which the connection belongs.
		/// </summary>
		IChannel Channel { get; }

		/// <summary>
		/// Gets the ID of the connection.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Gets a value that indicates whether this connection is opened or not.
		/// </summary>
		bool IsOpen { get; }

		/// <summary>
		/// Gets the properties of the connection, e.g. 'VendorCode', 'ProtocolType' etc.
		/// </summary>
		IDictionary<string, object> Properties { get; }
	}

	/// <summary>
	/// Represents a connection to a device that can be displayed to the user (e.g. 'PC-Inspector 2.x').
	/// </summary>
	public interface IConnectionDisplay : IConnection
	{
		/// <summary>
		/// Gets a path by which it is possible to either identify the connection or that is displayed to the user.
		/// </summary>
		string AddressPath { get; }
	}

	/// <summary>
	/// Represents a connection which supports authentication.
	/// </summary>
	public interface IConnectionWithAuthentication : IConnection
	{
		/// <summary>
		/// Gets or sets the username. 
		/// </summary>
		string UserName { get; set; }

		/// <summary>
		/// Gets or sets the password. 
		/// </summary>
		string Password { get; set; }

		/// <summary>
		/// Authenticates the user for the connection.
		/// If authentication fails an exception will be thrown.
		/// </summary>
		void Authenticate();

		/// <summary>
		/// Gets a value that indicates whether authentication is necessary for the current connection.
		/// </summary>
		bool UseAuthentication { get; }
	}
}
