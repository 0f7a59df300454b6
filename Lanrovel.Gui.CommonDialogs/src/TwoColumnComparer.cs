/*
 * Sorts rows of a Windows Forms grid by two named columns. Each pair of cells is compared as
 * integers where both parse as decimal or hexadecimal, and otherwise as ordinal strings. The
 * second column only breaks ties in the first.
 */
namespace Lanrovel.Gui.CommonDialogs
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// Orders grid rows by a first column and, where it is equal, by a second: the user-defined
    /// parameter selection sorts by index, then subindex. Numbers, also hexadecimal ones written
    /// "0x...", compare by value.
    /// </summary>
    public class TwoColumnComparer : IComparer
    {
        private readonly string firstColumn;
        private readonly string secondColumn;

        public TwoColumnComparer(string firstColumn, string secondColumn)
        {
            this.firstColumn = firstColumn;
            this.secondColumn = secondColumn;
        }

        public int Compare(object x, object y)
        {
            // Only DataGridViewRow objects may be passed, as the grid's Sort(IComparer) does;
            // anything else fails the cast.
            var rowX = (DataGridViewRow)x;
            var rowY = (DataGridViewRow)y;
            int result = CompareValues(rowX.Cells[this.firstColumn].Value, rowY.Cells[this.firstColumn].Value);
            return result != 0 ? result : CompareValues(rowX.Cells[this.secondColumn].Value, rowY.Cells[this.secondColumn].Value);
        }

        private static int CompareValues(object x, object y)
        {
            long numberX, numberY;
            // Both cells must parse to compare numerically. For example, "10" and "9" compare as
            // 10 > 9, whereas "10" and "9a" compare as strings, where '1' sorts before '9'.
            if (TryGetNumber(x, out numberX) && TryGetNumber(y, out numberY))
            {
                return numberX.CompareTo(numberY);
            }

            // Ordinal, so case matters and "B" sorts before "a". A null cell converts to an empty
            // string and sorts before any text.
            return string.Compare(Convert.ToString(x, CultureInfo.InvariantCulture), Convert.ToString(y, CultureInfo.InvariantCulture), StringComparison.Ordinal);
        }

        private static bool TryGetNumber(object value, out long number)
        {
            string text = Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                // The hex digits are read as a two's-complement 64-bit pattern, so
                // "0xFFFFFFFFFFFFFFFF" becomes -1 and sorts before "0". "0x" alone fails to parse
                // and falls back to string order.
                return long.TryParse(text.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out number);
            }

            // The integer style allows a sign and surrounding white space, but no thousands
            // separators or decimals.
            return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number);
        }
    }
}
