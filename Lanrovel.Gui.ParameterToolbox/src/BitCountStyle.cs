/*
 * Four choices: no bit count, or a count of 8, 16 or 32 bits.
 */
namespace Lanrovel.Gui.ParameterToolbox
{
    public enum BitCountStyle
    {
        None,
        BitCount8,
        BitCount16,
        BitCount32,
    }
}
