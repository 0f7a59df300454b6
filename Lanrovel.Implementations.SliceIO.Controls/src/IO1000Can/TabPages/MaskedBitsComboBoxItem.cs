/*
 * Pairs the text a masked-bits combo box shows with the unshifted field value that selecting it
 * writes and that reading matches.
 */
namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can.TabPages
{
    internal class MaskedBitsComboBoxItem
    {
        public MaskedBitsComboBoxItem(string displayText, byte selectionValue)
        {
            DisplayText = displayText;
            SelectionValue = selectionValue;
        }

        public string DisplayText { get; private set; }
        
        public byte SelectionValue { get; private set; }
    }
}
