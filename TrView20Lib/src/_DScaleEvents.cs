/*
 * Declares the source dispatch interface that the COM scale component calls on a sink to raise its
 * events. Negative DispIds are the standard OLE ids for stock events such as Click, the key and
 * mouse events and Error, while the 13000 range holds the component's own events. Parameters
 * marked in/out ref let a handler change a value that is then marshaled back to the component.
 * Examples are the formatted text, the new range bounds, key codes and whether an error is shown.
 */
namespace TrView20Lib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using StdType;

    /// <summary>
    /// The Guid and DispIds must match the component's event interface, or connecting a sink fails
    /// or events reach the wrong handler.
    /// </summary>
    [ComImport, Guid("DF4FCD8C-755D-11D2-ADDC-00E029122308"), InterfaceType((short) 2), TypeLibType((short) 0x1000)]
    public interface _DScaleEvents
    {
        /// <summary>
        /// A handler may replace ValueText; the string it leaves there is returned to the component
        /// as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(13005)]
        void FormatScaleText(double ScaleValue, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ValueText);
        /// <summary>
        /// Description and CancelDisplay are in/out, so a handler can rewrite the message or set
        /// CancelDisplay before the component continues; Scode is marshaled as an HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-608)]
        void Error(short Number, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Description, [In, MarshalAs(UnmanagedType.Error)] int Scode, [In, MarshalAs(UnmanagedType.BStr)] string Source, [In, MarshalAs(UnmanagedType.BStr)] string HelpFile, int HelpContext, [In, Out] ref bool CancelDisplay);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-601)]
        void DblClick();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-602)]
        void KeyDown([In, Out] ref short KeyCode, short Shift);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-603)]
        void KeyPress([In, Out] ref short KeyAscii);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-604)]
        void KeyUp([In, Out] ref short KeyCode, short Shift);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-605)]
        void MouseDown(short Button, short Shift, [ComAliasName("StdType.OLE_XPOS_PIXELS"), In] int X, [ComAliasName("StdType.OLE_YPOS_PIXELS"), In] int Y);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-607)]
        void MouseUp(short Button, short Shift, [ComAliasName("StdType.OLE_XPOS_PIXELS"), In] int X, [ComAliasName("StdType.OLE_YPOS_PIXELS"), In] int Y);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(13004)]
        void InsufficientTextSpace(int HorizontalPixels, int VerticalPixels);
        /// <summary>
        /// Old bounds arrive by value, while pNewARMin and pNewARMax are in/out, so a handler can
        /// change the range the component adopts.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(13006)]
        void ActualRangeChange(double OldARMin, double OldARMax, [In, Out] ref double pNewARMin, [In, Out] ref double pNewARMax);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-600)]
        void Click();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-606)]
        void MouseMove(short Button, short Shift, [ComAliasName("StdType.OLE_XPOS_PIXELS"), In] int X, [ComAliasName("StdType.OLE_YPOS_PIXELS"), In] int Y);
        /// <summary>
        /// LastColor arrives as a uint because OLE_COLOR is an unsigned 32-bit value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(13001)]
        void ScaleColorChanged(short ColorID, [In, ComAliasName("StdType.OLE_COLOR")] uint LastColor);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(13003)]
        void ScaleRangeChanged();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(13002)]
        void TimeFormatChanged();
    }
}
