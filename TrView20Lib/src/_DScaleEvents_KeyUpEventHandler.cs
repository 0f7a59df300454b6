/*
 * Delegate matching the stock KeyUp event; KeyCode is in/out by ref.
 */
namespace TrView20Lib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DScaleEvents_KeyUpEventHandler([In, Out] ref short KeyCode, short Shift);
}
