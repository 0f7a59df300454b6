/*
 * Parameterless delegate matching the ScaleRangeChanged event, DispId 13003.
 */
namespace TrView20Lib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DScaleEvents_ScaleRangeChangedEventHandler();
}
