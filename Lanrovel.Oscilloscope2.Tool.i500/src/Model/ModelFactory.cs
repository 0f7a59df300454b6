namespace Lanrovel.Oscilloscope2.Tool.i500.Model
{
    /// <summary>
    /// The i500 tool's model factory: the framework's, with the size of the device's recording
    /// buffer that the time bases are reckoned from while no device reports its own.
    /// </summary>
    internal class ModelFactory : Implementations.Model.ModelFactory
    {
        /// <summary>
        /// The buffer size in bytes (the device reports its own in 9752/29).
        /// </summary>
        public uint MaximumValuesCount = 2048;
    }
}
