/*
 * Delegate matching _DScaleEvents.ActualRangeChange, so a handler can change the new range bounds
 * through its ref parameters.
 */
namespace TrView20Lib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DScaleEvents_ActualRangeChangeEventHandler(double OldARMin, double OldARMax, [In, Out] ref double pNewARMin, [In, Out] ref double pNewARMax);
}
