/*
 * Immutable pair of a display label and an integer bit pattern, both set only by the constructor.
 */
namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can.TabPages
{
    internal class PartialByteComboBoxItem
    {
        public PartialByteComboBoxItem(string display, int bitValue)
        {
            this.Display = display;
            this.BitValue = bitValue;
        }

        public string Display { get; private set; }

        public int BitValue { get; private set; }
    }
}
