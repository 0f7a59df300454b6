namespace Lanrovel.Implementations.Firmware
{
    /// <summary>
    /// A bit field of up to 32 controllers of a firmware file; a set bit marks a controller.
    /// </summary>
    public class BitField
    {
        public uint Mask { get; set; }

        /// <summary>
        /// Sets every bit.
        /// </summary>
        public void FillField()
        {
            this.Mask = uint.MaxValue;
        }
    }
}
