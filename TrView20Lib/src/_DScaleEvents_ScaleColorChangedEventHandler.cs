/*
 * Delegate matching ScaleColorChanged; LastColor is an OLE_COLOR passed as an unsigned 32-bit int.
 */
namespace TrView20Lib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using StdType;

    [ComVisible(false)]
    public delegate void _DScaleEvents_ScaleColorChangedEventHandler(short ColorID, [ComAliasName("StdType.OLE_COLOR"), In] uint LastColor);
}
