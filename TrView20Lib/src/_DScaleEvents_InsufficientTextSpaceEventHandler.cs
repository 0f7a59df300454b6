/*
 * Delegate matching InsufficientTextSpace, carrying two pixel counts by value.
 */
namespace TrView20Lib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DScaleEvents_InsufficientTextSpaceEventHandler(int HorizontalPixels, int VerticalPixels);
}
