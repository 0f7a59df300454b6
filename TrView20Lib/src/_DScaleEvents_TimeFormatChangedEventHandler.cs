/*
 * Parameterless delegate matching the TimeFormatChanged event, DispId 13002.
 */
namespace TrView20Lib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DScaleEvents_TimeFormatChangedEventHandler();
}
