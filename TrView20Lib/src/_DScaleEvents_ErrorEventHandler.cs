/*
 * Delegate mirroring the stock Error event of _DScaleEvents parameter for parameter.
 */
namespace TrView20Lib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Changes a handler makes to Description or CancelDisplay travel back to the component through
    /// the ref parameters.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DScaleEvents_ErrorEventHandler(short Number, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Description, [In, MarshalAs(UnmanagedType.Error)] int Scode, [In, MarshalAs(UnmanagedType.BStr)] string Source, [In, MarshalAs(UnmanagedType.BStr)] string HelpFile, int HelpContext, [In, Out] ref bool CancelDisplay);
}
