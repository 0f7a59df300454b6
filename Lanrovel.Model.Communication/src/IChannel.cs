using Lanrovel.Engineering;

namespace Lanrovel.Model.Communication
{
	/// <summary>
	/// Represents a channel that is used by a communication adapter to communicate with devices.
	/// </summary>
	public interface IChannel
	{
		/// <summary>
		/// Gets the communication adapter that uses this channel.
		/// </summary>
		ICommunicationAdapter CommunicationAdapter { get; }

		/// <summary>
		/// Gets the ID of the channel.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Gets the internal name of the channel.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Returns the name of the channel that is displayed to the user.
		/// </summary>
		/// <returns></returns>
		string GetDisplayName();

		/// <summary>
		/// Gets a value that indicates whether this channel is opened or not.
		/// </summary>
		bool IsOpen { get; }

		/// <summary>
		/// Gets a value that indicates whether the used channel is in an operational state.
		/// </summary>
		bool IsOperational { get; }

		/// <summary>
		/// Gets or sets the scan path for the channel.
		/// </summary>
		string ScanPath { get; set; }
	}
}
