/*
 * Holds a display text together with the high and low byte values it stands for, all set once in
 * the constructor and read-only afterwards.
 */
namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can.TabPages
{
    class HighLowByteComboBoxItem 
    {
        public HighLowByteComboBoxItem(string display, byte highByteValue, byte lowByteValue)
        {
            this.Display = display;
            this.HighByteValue = highByteValue;
            this.LowByteValue = lowByteValue;
        }

        public string Display { get; private set;}
        public byte HighByteValue { get; private set; }
        public byte LowByteValue { get; private set; }
    }
}
