namespace Lanrovel.Model.Motor
{
    /// <summary>
    /// Represents an entry in compatibility list with other devices (currently motors only)
    /// </summary>
    public interface ICompatibilityEntry
    {
        /// <summary>
        /// Name of the motor that is compatible
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Category of the compatibility entry
        /// </summary>
        Category Category { get; }
    }

    /// <summary>
    /// Category of compatibility data description
    /// </summary>
    public enum Category
    {
        /// <summary>
        /// Use request method
        /// </summary>
        Request,

        /// <summary>
        /// Mark as important information for display
        /// </summary>
        Information,

        /// <summary>The name the motor index uses for an entry that is not a request.</summary>
        Provision = Information,

        /// <summary>Mark as a warning for display.</summary>
        Warning = 2,
    }
}
