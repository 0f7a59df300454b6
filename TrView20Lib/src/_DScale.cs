/*
 * Declares the dispatch interface through which managed code calls a COM scale component. It
 * covers converting between pixels and scale values, building and splitting time values,
 * formatting text, saving and restoring scale state, switching custom events, printing and
 * replacing cursors. Each call is routed through IDispatch by its DispId rather than by vtable
 * slot. So every DispId must match the component's type library, while declaration order is
 * irrelevant, as the out-of-sequence ids show.
 */
namespace TrView20Lib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using StdType;

    /// <summary>
    /// InterfaceType 2 means InterfaceIsIDispatch, and TypeLibType 0x1010 combines the hidden and
    /// dispatchable flags; the Guid has to equal the component's interface id or casting the COM
    /// object to this interface fails.
    /// </summary>
    [ComImport, Guid("DF4FCD8B-755D-11D2-ADDC-00E029122308"), TypeLibType((short) 0x1010), InterfaceType((short) 2)]
    public interface _DScale
    {
        /// <summary>
        /// pX and pY are in/out, so the caller passes initialized ints and reads the values the
        /// component writes back once the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12001)]
        bool CalculateScalePoint([In, ComAliasName("StdType.OLE_HANDLE")] int hWnd, double Value, [In, Out] ref int pX, [In, Out] ref int pY);
        /// <summary>
        /// Reverses the parameter roles of CalculateScalePoint: X and Y go in by value and the
        /// double result comes back through pValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12002)]
        bool CalculateScaleValue([In, ComAliasName("StdType.OLE_HANDLE")] int hWnd, int X, int Y, [In, Out] ref double pValue);
        /// <summary>
        /// Hands back the same seven short fields that MakeTimeValue takes as inputs, each through
        /// its own in/out ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12004)]
        bool SplitTimeValue(double TimeValue, [In, Out] ref short pYear, [In, Out] ref short pMonth, [In, Out] ref short pDay, [In, Out] ref short pHour, [In, Out] ref short pMinute, [In, Out] ref short pSecond, [In, Out] ref short pMilliSec);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12007)]
        bool RestoreScale(short SaveScaleID, bool DeleteStack);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12003)]
        double MakeTimeValue(short Year, short Month, short Day, short Hour, short Minute, short Second, short MilliSec);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12005)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FormatDataString(double Value);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12006)]
        short SaveScale();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12008)]
        void CallUserDialog();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12015)]
        bool EnableCustomEvent(enumCustomScaleEvent EventID, bool bEnable);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12016)]
        bool IsCustomEventEnabled(enumCustomScaleEvent EventID);
        /// <summary>
        /// -550 and -552 are the standard OLE DispIds for Refresh and AboutBox, so containers can
        /// call these members by the stock ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-550)]
        void Refresh();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        void AboutBox();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12009)]
        void SetLicense([In, MarshalAs(UnmanagedType.BStr)] string License);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12014)]
        void PrintScale([In, ComAliasName("StdType.OLE_HANDLE")] int hDC, int Left, int Top, int Width, int Height);
        /// <summary>
        /// Pairs with TVTimeToOLETime, which has the mirror-image double-to-double signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12017)]
        double OLETimeToTVTime(double OLETime);
        /// <summary>
        /// Both the cursor argument and the returned handle cross as 32-bit ints, as the OLE_HANDLE
        /// alias records.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12019)]
        [return: ComAliasName("StdType.OLE_HANDLE")]
        int SetCursor(enumScaleCursor CursorIndex, [In, ComAliasName("StdType.OLE_HANDLE")] int NewCursor);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12018)]
        double TVTimeToOLETime(double TVTime);
    }
}
