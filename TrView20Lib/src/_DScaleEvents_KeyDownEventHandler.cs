/*
 * Delegate matching the stock KeyDown event; the handler can overwrite KeyCode through ref.
 */
namespace TrView20Lib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DScaleEvents_KeyDownEventHandler([In, Out] ref short KeyCode, short Shift);
}
