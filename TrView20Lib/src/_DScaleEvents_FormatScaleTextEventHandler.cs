/*
 * Delegate matching FormatScaleText; the handler returns its text by assigning to the ref
 * ValueText.
 */
namespace TrView20Lib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DScaleEvents_FormatScaleTextEventHandler(double ScaleValue, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ValueText);
}
