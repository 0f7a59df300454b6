namespace Lanrovel.Model.Communication
{
	/// <summary>
	/// Represents an item definition.
	/// </summary>
	public interface IItemDefinition
	{
		/// <summary>
		/// Gets the ID of the item definition.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Gets or sets a value that indicates whether this item definition is active or not.
		/// </summary>
		bool IsActive { get; set; }
	}
}
