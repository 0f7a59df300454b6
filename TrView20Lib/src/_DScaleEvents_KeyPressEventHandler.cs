/*
 * Delegate matching KeyPress; assigning to the ref KeyAscii returns the change.
 */
namespace TrView20Lib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DScaleEvents_KeyPressEventHandler([In, Out] ref short KeyAscii);
}
