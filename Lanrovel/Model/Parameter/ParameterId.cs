namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// Identifies a parameter of a device: a code (<see cref="CodeId"/>) or an index
    /// (<see cref="IndexId"/>).
    /// </summary>
    public abstract class ParameterId
    {
        /// <summary>
        /// Gets the id as text without its kind prefix, e.g. "0x6040:0" or "12:1".
        /// </summary>
        public abstract string IdString { get; }
    }
}
