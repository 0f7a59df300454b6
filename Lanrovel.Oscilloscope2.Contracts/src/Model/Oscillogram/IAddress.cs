namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
    /// <summary>
    /// Describes an address which is used to identify a parameter value within a device or software.
    /// </summary>
    public interface IAddress
    {
        /// <summary>
        /// The raw address number used to identify the parameter in the device.
        /// </summary>
        uint Value { get; }

        /// <summary>
        /// Returns the value of the address in an formatted text representation.
        /// </summary>
        /// <returns>The formatted text representation.</returns>
        string AsText();

        /// <summary>
        /// Compare addresses with this method; two instances with the same address are not the same
        /// reference.
        /// </summary>
        bool IsEqual(IAddress value);
    }
}
