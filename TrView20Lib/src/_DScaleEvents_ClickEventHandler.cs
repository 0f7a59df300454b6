/*
 * Parameterless delegate matching the stock Click event, DispId -600.
 */
namespace TrView20Lib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DScaleEvents_ClickEventHandler();
}
