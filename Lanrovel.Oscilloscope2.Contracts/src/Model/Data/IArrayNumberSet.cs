namespace Lanrovel.Oscilloscope2.Contracts.Model.Data
{
    /// <summary>
    /// A number set implementation which supports a  CreateNumber(byte[] a) method.
    /// </summary>
    public interface IArrayNumberSet : INumberSet
    {
        /// <summary>
        /// Creates an INumber instance from a byte array obtained from the device.
        /// </summary>
        /// <param name="a">A byte array</param>
        /// <returns>A INumber instance</returns>
        INumber CreateNumber(byte[] a);
    }
}
