/*
 * Delegate matching the stock MouseMove event; X and Y are input-only pixel coordinates per their
 * OLE_XPOS/OLE_YPOS aliases.
 */
namespace TrView20Lib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using StdType;

    [ComVisible(false)]
    public delegate void _DScaleEvents_MouseMoveEventHandler(short Button, short Shift, [ComAliasName("StdType.OLE_XPOS_PIXELS"), In] int X, [ComAliasName("StdType.OLE_YPOS_PIXELS"), In] int Y);
}
