using Lanrovel.Engineering;

namespace Lanrovel.Model.Motor
{
    /// <summary>
    /// Index of motor descriptions.
    /// </summary>
    public interface IMotorDescriptionIndex
    {
        /// <summary>
        /// Gets the motor entries.
        /// </summary>
        ReadOnlyCollection<IMotorDescriptionIndexEntry> Entries { get; }

    }
}
