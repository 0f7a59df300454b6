namespace Lanrovel.Model.Communication
{
	/// <summary>
	/// Represents an item that is used to identify a single item definition on a connection.
	/// </summary>
	public interface IItem
	{
		/// <summary>
		/// Gets the ID of the item.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Gets the connection to which the item definition belongs.
		/// </summary>
		IConnection Connection { get; }
	}
}
