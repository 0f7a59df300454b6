namespace Lanrovel.Model.Motor
{
    /// <summary>
    /// Item of a motor description.
    /// </summary>
    public interface IMotorItem
    {
        /// <summary>
        /// Gets the name of the item.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the value of the item.
        /// </summary>
        string Value { get; }

        /// <summary>
        /// Gets the unit of the value.
        /// </summary>
        string Unit { get; }
    }
}
