/*
 * Declares the .NET side of a COM event contract for a trend-chart control: a dispatch-only event
 * interface, one delegate per event, and the enumerations these and other members take. The event
 * source matches the interface methods by their DispId values, not by their names, so a sink
 * implementing _DTrendEvents is called through IDispatch. Each delegate repeats the parameter list
 * of the interface method it is named after. Several events take enums declared further down, and
 * the custom DispIds 23001 to 23012 reuse the numbers of enumCustomTrendEvent.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TrView20Lib
{
    /// <summary>
    /// Calls reach this interface only through IDispatch::Invoke, routed by the DispId on each
    /// method. Renaming a method does not affect routing, but changing a DispId or a parameter type
    /// breaks the match with the event source.
    /// </summary>
    [Guid("DF4FCD90-755D-11D2-ADDC-00E029122308")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface _DTrendEvents
    {
        
        /// <summary>
        /// DispIds -600 to -607 are the OLE stock event identifiers for click, double-click, key
        /// and mouse events, so the source raises them by these fixed numbers rather than by the
        /// custom 23001 range used further down.
        /// </summary>
        [DispId(-600)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Click();
        
        [DispId(-601)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DblClick();
        
        /// <summary>
        /// KeyCode is passed by reference, so a handler may overwrite it and the source reads the
        /// new value after the call returns; Shift is passed by value and changes to it are not
        /// returned.
        /// </summary>
        [DispId(-602)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyDown(
            ref short KeyCode, 
            short Shift);
        
        /// <summary>
        /// As in KeyDown, KeyAscii is passed by reference, so a value the handler assigns goes back
        /// to the source.
        /// </summary>
        [DispId(-603)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyPress(
            ref short KeyAscii);
        
        [DispId(-604)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyUp(
            ref short KeyCode, 
            short Shift);
        
        /// <summary>
        /// X and Y carry the OLE_XPOS_PIXELS and OLE_YPOS_PIXELS aliases, so they are pixel
        /// positions; Button and Shift arrive as 16-bit values.
        /// </summary>
        [DispId(-605)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseDown(
            short Button, 
            short Shift, 
            [ComAliasName("StdType.OLE_XPOS_PIXELS")] int X, 
            [ComAliasName("StdType.OLE_YPOS_PIXELS")] int Y);
        
        [DispId(-606)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseMove(
            short Button, 
            short Shift, 
            [ComAliasName("StdType.OLE_XPOS_PIXELS")] int X, 
            [ComAliasName("StdType.OLE_YPOS_PIXELS")] int Y);
        
        [DispId(-607)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseUp(
            short Button, 
            short Shift, 
            [ComAliasName("StdType.OLE_XPOS_PIXELS")] int X, 
            [ComAliasName("StdType.OLE_YPOS_PIXELS")] int Y);
        
        /// <summary>
        /// DispIds from here through 23012 equal the members of enumCustomTrendEvent with matching
        /// names (23001 is teOwnerDrawUpdateCall), so both must be kept in step when an event is
        /// added. The window handle arrives as a 32-bit int under the OLE_HANDLE alias.
        /// </summary>
        [DispId(23001)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OwnerDrawUpdateCall(
            [ComAliasName("StdType.OLE_HANDLE")] int hWnd, 
            int IRLeft, 
            int IRTop, 
            int IRWidth, 
            int IRHeight);
        
        [DispId(23002)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void XScaleChanged(enumXScaleNumber XScaleNumber);
        
        [DispId(23003)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CurveChanged(enumCurveNumber CurveNr);
        
        [DispId(23004)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void YScaleChanged(enumYScaleNumber YScaleNumber);
        
        [DispId(23005)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RulerPosChanged(
            enumRulerStyle RulerStyle, 
            int XPos, 
            int YPos);
        
        [DispId(23006)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void InsufficientTextSpace(double newVerticalScaleWidthFactor);
        
        /// <summary>
        /// PreDrawCurves and PostDrawCurves share one parameter list but pass a device context
        /// handle (hDC) where OwnerDrawUpdateCall passes a window handle (hWnd).
        /// </summary>
        [DispId(23007)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PreDrawCurves(
            [ComAliasName("StdType.OLE_HANDLE")] int hDC, 
            int IRLeft, 
            int IRTop, 
            int IRWidth, 
            int IRHeight);
        
        [DispId(23008)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PostDrawCurves(
            [ComAliasName("StdType.OLE_HANDLE")] int hDC, 
            int IRLeft, 
            int IRTop, 
            int IRWidth, 
            int IRHeight);
        
        /// <summary>
        /// ValueText is a BSTR passed by reference: the handler receives the current string and may
        /// assign a new one, which is marshaled back to the source as a BSTR.
        /// </summary>
        [DispId(23009)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void XScFormatText(
            enumXScaleNumber XScaleNumber, 
            double ScaleValue, 
            [MarshalAs(UnmanagedType.BStr)] ref string ValueText);
        
        [DispId(23010)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void YScFormatText(
            enumYScaleNumber YScaleNumber, 
            double ScaleValue, 
            [MarshalAs(UnmanagedType.BStr)] ref string ValueText);
        
        /// <summary>
        /// The old range arrives by value and the new range by reference, so a handler reads
        /// OldARMin and OldARMax and may overwrite pNewARMin and pNewARMax. For example, if
        /// pNewARMin arrives as -5 and the handler writes 0, the source reads 0 after the call.
        /// Changes to OldARMin or OldARMax are not returned.
        /// </summary>
        [DispId(23011)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void XScActualRangeChange(
            enumXScaleNumber ScaleNumber, 
            double OldARMin, 
            double OldARMax, 
            ref double pNewARMin, 
            ref double pNewARMax);
        
        /// <summary>
        /// Same by-reference pattern as XScActualRangeChange, keyed by a Y scale number instead of
        /// an X one.
        /// </summary>
        [DispId(23012)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void YScActualRangeChange(
            enumYScaleNumber ScaleNumber, 
            double OldARMin, 
            double OldARMax, 
            ref double pNewARMin, 
            ref double pNewARMax);
    }

    /// <summary>
    /// Each delegate below repeats the parameters of the _DTrendEvents method it is named after,
    /// including ref parameters and marshaling attributes. ComVisible(false) keeps these delegates
    /// out of type libraries exported to COM.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _DTrendEvents_ClickEventHandler();

    [ComVisibleAttribute(false)]
    public delegate void _DTrendEvents_CurveChangedEventHandler(enumCurveNumber CurveNr);

    [ComVisibleAttribute(false)]
    public delegate void _DTrendEvents_DblClickEventHandler();

    [ComVisibleAttribute(false)]
    public delegate void _DTrendEvents_InsufficientTextSpaceEventHandler(double newVerticalScaleWidthFactor);

    [ComVisibleAttribute(false)]
    public delegate void _DTrendEvents_KeyDownEventHandler(
        ref short KeyCode, 
        short Shift);

    [ComVisibleAttribute(false)]
    public delegate void _DTrendEvents_KeyPressEventHandler(ref short KeyAscii);

    [ComVisibleAttribute(false)]
    public delegate void _DTrendEvents_KeyUpEventHandler(
        ref short KeyCode, 
        short Shift);

    [ComVisibleAttribute(false)]
    public delegate void _DTrendEvents_MouseDownEventHandler(
        short Button, 
        short Shift, 
        [ComAliasName("StdType.OLE_XPOS_PIXELS")] int X, 
        [ComAliasName("StdType.OLE_YPOS_PIXELS")] int Y);

    [ComVisibleAttribute(false)]
    public delegate void _DTrendEvents_MouseMoveEventHandler(
        short Button, 
        short Shift, 
        [ComAliasName("StdType.OLE_XPOS_PIXELS")] int X, 
        [ComAliasName("StdType.OLE_YPOS_PIXELS")] int Y);

    [ComVisibleAttribute(false)]
    public delegate void _DTrendEvents_MouseUpEventHandler(
        short Button, 
        short Shift, 
        [ComAliasName("StdType.OLE_XPOS_PIXELS")] int X, 
        [ComAliasName("StdType.OLE_YPOS_PIXELS")] int Y);

    [ComVisibleAttribute(false)]
    public delegate void _DTrendEvents_OwnerDrawUpdateCallEventHandler(
        [ComAliasName("StdType.OLE_HANDLE")] int hWnd, 
        int IRLeft, 
        int IRTop, 
        int IRWidth, 
        int IRHeight);

    [ComVisibleAttribute(false)]
    public delegate void _DTrendEvents_PostDrawCurvesEventHandler(
        [ComAliasName("StdType.OLE_HANDLE")] int hDC, 
        int IRLeft, 
        int IRTop, 
        int IRWidth, 
        int IRHeight);

    [ComVisibleAttribute(false)]
    public delegate void _DTrendEvents_PreDrawCurvesEventHandler(
        [ComAliasName("StdType.OLE_HANDLE")] int hDC, 
        int IRLeft, 
        int IRTop, 
        int IRWidth, 
        int IRHeight);

    [ComVisibleAttribute(false)]
    public delegate void _DTrendEvents_RulerPosChangedEventHandler(
        enumRulerStyle RulerStyle, 
        int XPos, 
        int YPos);

    /// <summary>
    /// The ref on pNewARMin and pNewARMax must stay: only by-reference parameters let a handler's
    /// new range ends reach the caller, as in the matching interface method.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _DTrendEvents_XScActualRangeChangeEventHandler(
        enumXScaleNumber ScaleNumber, 
        double OldARMin, 
        double OldARMax, 
        ref double pNewARMin, 
        ref double pNewARMax);

    [ComVisibleAttribute(false)]
    public delegate void _DTrendEvents_XScFormatTextEventHandler(
        enumXScaleNumber XScaleNumber, 
        double ScaleValue, 
        [MarshalAs(UnmanagedType.BStr)] ref string ValueText);

    [ComVisibleAttribute(false)]
    public delegate void _DTrendEvents_XScaleChangedEventHandler(enumXScaleNumber XScaleNumber);

    [ComVisibleAttribute(false)]
    public delegate void _DTrendEvents_YScActualRangeChangeEventHandler(
        enumYScaleNumber ScaleNumber, 
        double OldARMin, 
        double OldARMax, 
        ref double pNewARMin, 
        ref double pNewARMax);

    [ComVisibleAttribute(false)]
    public delegate void _DTrendEvents_YScFormatTextEventHandler(
        enumYScaleNumber YScaleNumber, 
        double ScaleValue, 
        [MarshalAs(UnmanagedType.BStr)] ref string ValueText);

    [ComVisibleAttribute(false)]
    public delegate void _DTrendEvents_YScaleChangedEventHandler(enumYScaleNumber YScaleNumber);

    /// <summary>
    /// Each value is ten times the angle in its member name, e.g. av270 = 2700.
    /// </summary>
    public enum enumAngleValue
    {
        
        av0 = 0,
        
        av90 = 900,
        
        av180 = 1800,
        
        av270 = 2700,
        /// <summary>
        /// avtDefault has the same value as av0. With duplicate values, Enum.GetName or ToString on
        /// 0 may return either name, so code should compare values, not names; the same holds for
        /// every alias member below.
        /// </summary>
        avtDefault = av0,
    }

    public enum enumAppearanceSetting
    {
        
        apFlat = 0,
        
        ap3D = 1,
    }

    public enum enumCurveButton
    {
        
        cbNone = 0,
        
        cbTop = 1,
        
        cbScales = 2,
        /// <summary>
        /// None duplicates cbNone (0).
        /// </summary>
        None = cbNone,
    }

    public enum enumCurveInterpolStyle
    {
        
        cisLinear = 0,
        
        cisSteps = 1,
        
        cisCentSteps = 2,
        
        /// <summary>
        /// The four aliases map the enumCurveInterpolStyle* and cvt* names onto cisLinear (0) and
        /// cisSteps (1); cisCentSteps (2) has no alias.
        /// </summary>
        enumCurveInterpolStyleLinear = cisLinear, enumCurveInterpolStyleStep = cisSteps,
        cvtLinear = cisLinear,
        cvtStepLeft = cisSteps,
    }

    public enum enumCurveNumber
    {
        
        cnCurve1 = 0,
        
        cnCurve2 = 1,
        
        cnCurve3 = 2,
        
        cnCurve4 = 3,
        
        cnCurve5 = 4,
        
        cnCurve6 = 5,
        
        cnCurve7 = 6,
        
        cnCurve8 = 7,
        
        cnCurve9 = 8,
        
        cnCurve10 = 9,
        
        /// <summary>
        /// Named curves run 0 to 9 without gaps, and cnCurveMax stands alone at 511. Casting an int
        /// from 10 to 510 to this enum yields a value with no member name.
        /// </summary>
        cnCurveMax = 511,
    }

    public enum enumCurveRangeFillStyle
    {
        
        crNone = 0,
        
        crDithered = 1,
        
        crHatched = 2,
        /// <summary>
        /// gfsNone duplicates crNone (0).
        /// </summary>
        gfsNone = crNone,
    }

    /// <summary>
    /// Scale event numbers run 13001 to 13006, a range apart from the 23001 to 23012 trend events
    /// below, so the two enums never share a value.
    /// </summary>
    public enum enumCustomScaleEvent
    {
        
        seScaleColorChanged = 13001,
        
        seTimeFormatChanged = 13002,
        
        seScaleRangeChanged = 13003,
        
        seInsufficientTextSpace = 13004,
        
        seFormatScaleText = 13005,
        
        seActualRangeChange = 13006,
    }

    /// <summary>
    /// Each member equals the DispId of the _DTrendEvents method whose name is the member name
    /// without the te prefix; for example, teRulerPosChanged and RulerPosChanged both use 23005.
    /// </summary>
    public enum enumCustomTrendEvent
    {
        
        teOwnerDrawUpdateCall = 23001,
        
        teXScaleChanged = 23002,
        
        teCurveChanged = 23003,
        
        teYScaleChanged = 23004,
        
        teRulerPosChanged = 23005,
        
        teInsufficientTextSpace = 23006,
        
        tePreDrawCurves = 23007,
        
        tePostDrawCurves = 23008,
        
        teXScFormatText = 23009,
        
        teYScFormatText = 23010,
        
        teXScActualRangeChange = 23011,
        
        teYScActualRangeChange = 23012,
    }

    /// <summary>
    /// Only 0 and 2 are named here. They equal stDecimal and stDegree in enumScaleType, where the
    /// missing 1 is stTime.
    /// </summary>
    public enum enumDataScaleType
    {
        
        dstDecimal = 0,
        
        dstDegree = 2,
    }

    /// <summary>
    /// Values rise with the named priority, from IDLE at -3 through NORMAL at 0 to TIME_CRITICAL at
    /// 3; dpNotMultithreaded sits below all of them at -4.
    /// </summary>
    public enum enumDrawThreadPriority
    {
        
        dpNotMultithreaded = -4,
        
        dpPriorityIDLE = -3,
        
        dpPriorityLOWEST = -2,
        
        dpPriorityBELOW_NORMAL = -1,
        
        dpPriorityNORMAL = 0,
        
        dpPriorityABOVE_NORMAL = 1,
        
        dpPriorityHIGHEST = 2,
        
        dpPriorityTIME_CRITICAL = 3,
    }

    /// <summary>
    /// Values follow the Windows primary language identifiers of the same names. They are not
    /// listed in numeric order, mix decimal and hex literals, and leave gaps (nothing is 0x17 or
    /// 0x20), so code must not walk a numeric range to enumerate them.
    /// </summary>
    public enum enumLanguageID
    {
        
        idLANG_ARABIC = 1,
        
        idLANG_AFRIKAANS = 0x36,
        
        idLANG_ALBANIAN = 0x1C,
        
        idLANG_BASQUE = 0x2D,
        
        idLANG_BULGARIAN = 2,
        
        idLANG_BYELORUSSIAN = 0x23,
        
        idLANG_CATALAN = 3,
        
        idLANG_CHINESE = 4,
        
        idLANG_CROATIAN = 0x1A,
        
        idLANG_CZECH = 5,
        
        idLANG_DANISH = 6,
        
        idLANG_DUTCH = 0x13,
        
        idLANG_ENGLISH = 9,
        
        idLANG_ESTONIAN = 0x25,
        
        idLANG_FAEROESE = 0x38,
        
        idLANG_FARSI = 0x29,
        
        idLANG_FINNISH = 0x0B,
        
        idLANG_FRENCH = 0x0C,
        
        idLANG_GERMAN = 7,
        
        idLANG_GREEK = 8,
        
        idLANG_HEBREW = 0x0D,
        
        idLANG_HUNGARIAN = 0x0E,
        
        idLANG_ICELANDIC = 0x0F,
        
        idLANG_INDONESIAN = 0x21,
        
        idLANG_ITALIAN = 0x10,
        
        idLANG_JAPANESE = 0x11,
        
        idLANG_KOREAN = 0x12,
        
        idLANG_LATVIAN = 0x26,
        
        idLANG_LITHUANIAN = 0x27,
        
        idLANG_NORWEGIAN = 0x14,
        
        idLANG_POLISH = 0x15,
        
        idLANG_PORTUGUESE = 0x16,
        
        idLANG_ROMANIAN = 0x18,
        
        idLANG_RUSSIAN = 0x19,
        
        idLANG_SLOVAK = 0x1B,
        
        idLANG_SLOVENIAN = 0x24,
        
        idLANG_SORBIAN = 0x2E,
        
        idLANG_SPANISH = 0x0A,
        
        idLANG_SWEDISH = 0x1D,
        
        idLANG_THAI = 0x1E,
        
        idLANG_TURKISH = 0x1F,
        
        idLANG_UKRAINIAN = 0x22,
    }

    /// <summary>
    /// lsNoLegend takes -1, so the four legend positions occupy 0 to 3; lgtDefault below aliases
    /// lsNoLegend.
    /// </summary>
    public enum enumLegendStyle
    {
        
        lsNoLegend = -1,
        
        lsLeftLegend = 0,
        
        lsTopLegend = 1,
        
        lsRightLegend = 2,
        
        lsBottomLegend = 3,
        lgtDefault = lsNoLegend,
    }

    public enum enumLineStyle
    {
        
        psSolid = 0,
        
        psDash = 1,
        
        psDot = 2,
        
        psDashDot = 3,
        
        psDashDotDot = 4,
        
        psNull = 5,
        /// <summary>
        /// lsSolid duplicates psSolid (0).
        /// </summary>
        lsSolid = psSolid,
    }

    /// <summary>
    /// RulerPosChanged passes this enum as its first argument, together with X and Y positions.
    /// </summary>
    public enum enumRulerStyle
    {
        
        rsNoRuler = -1,
        
        rsHorizontalRuler = 0,
        
        rsVerticalRuler = 1,
        
        /// <summary>
        /// enumRulerLine and rsVerticalXScale1 both equal rsVerticalRuler (1), and rsHidden equals
        /// rsNoRuler (-1), so the value 1 has three names.
        /// </summary>
        enumRulerLine = rsVerticalRuler,
        rsHidden = rsNoRuler,
        rsVerticalXScale1 = rsVerticalRuler,
    }

    /// <summary>
    /// Columns are zero-based, with scColumn1 at 0 and scColumn10 at 9; enumScaleRowNumber below
    /// numbers its rows the same way.
    /// </summary>
    public enum enumScaleColumnNumber
    {
        
        scColumn1 = 0,
        
        scColumn2 = 1,
        
        scColumn3 = 2,
        
        scColumn4 = 3,
        
        scColumn5 = 4,
        
        scColumn6 = 5,
        
        scColumn7 = 6,
        
        scColumn8 = 7,
        
        scColumn9 = 8,
        
        scColumn10 = 9,
    }

    public enum enumScaleCursor
    {
        
        sccStandard = 0,
        
        sccLButton = 1,
        
        sccRButton = 2,
        
        sccMButton = 3,
    }

    /// <summary>
    /// The top and bottom groups take negative values, while left and right take 0 and 1.
    /// </summary>
    public enum enumScaleGroupNumber
    {
        
        sgTop = -2,
        
        sgBottom = -1,
        
        sgLeft = 0,
        
        sgRight = 1,
    }

    public enum enumScaleRowNumber
    {
        
        srRow1 = 0,
        
        srRow2 = 1,
        
        srRow3 = 2,
        
        srRow4 = 3,
        
        srRow5 = 4,
        
        srRow6 = 5,
        
        srRow7 = 6,
        
        srRow8 = 7,
        
        srRow9 = 8,
        
        srRow10 = 9,
    }

    public enum enumScaleType
    {
        
        stDecimal = 0,
        
        stTime = 1,
        
        stDegree = 2,
        /// <summary>
        /// stAuto is an alias of stDecimal (0), so a stored stAuto cannot be told apart from
        /// stDecimal by value.
        /// </summary>
        stAuto = stDecimal,
    }

    public enum enumStripChartsStyle
    {
        
        scNoStripCharts = 0,
        
        scLeftSide = 1,
        
        scRigthSide = 2,
        
        /// <summary>
        /// scBothSides (3) is numerically scLeftSide | scRigthSide (1 | 2). The enum carries no
        /// Flags attribute, and 3 is named directly, so ToString on 3 prints scBothSides.
        /// </summary>
        scBothSides = 3,
    }

    /// <summary>
    /// synNoSymbol takes -1, so the drawable symbols start at 0 and end with synUserDef at 12;
    /// syNone aliases synNoSymbol.
    /// </summary>
    public enum enumSymbolNumber
    {
        
        synNoSymbol = -1,
        
        synTriangle = 0,
        
        synSquare = 1,
        
        synRhomb = 2,
        
        synCircle = 3,
        
        synPlusCross = 4,
        
        synXCross = 5,
        
        synAsterisk = 6,
        
        synSquarePlusCross = 7,
        
        synSquareXCross = 8,
        
        synRhombPlusCross = 9,
        
        synCirclePlusCross = 10,
        
        synCircleXCross = 11,
        
        synUserDef = 12,
        syNone = synNoSymbol,
    }

    /// <summary>
    /// The tcSc* members 0 to 3 repeat the values of enumScaleCursor, and the tcT* members 4 to 7
    /// follow the same button order offset by 4; for example, tcTRButton 6 = sccRButton 2 + 4. The
    /// two ruler cursors take 8 and 9.
    /// </summary>
    public enum enumTrendCursor
    {
        
        tcScStandard = 0,
        
        tcScLButton = 1,
        
        tcScRButton = 2,
        
        tcScMButton = 3,
        
        tcTStandard = 4,
        
        tcTLButton = 5,
        
        tcTRButton = 6,
        
        tcTMButton = 7,
        
        tcTHRuler = 8,
        
        tcTVRuler = 9,
    }

    /// <summary>
    /// Only two X scales are named (0 and 1); the aliases enumXScaleNumber0, enumScMaster and
    /// xScNumber1 all equal dsXScale1.
    /// </summary>
    public enum enumXScaleNumber
    {
        
        dsXScale1 = 0,
        
        dsXScale2 = 1,
        
        enumXScaleNumber0 = dsXScale1, enumScMaster = dsXScale1,
        xScNumber1 = dsXScale1,
    }

    /// <summary>
    /// Ten Y scales are named, numbered 0 to 9. The same three alias names as in enumXScaleNumber
    /// point here at dsYScale1.
    /// </summary>
    public enum enumYScaleNumber
    {
        
        dsYScale1 = 0,
        
        dsYScale2 = 1,
        
        dsYScale3 = 2,
        
        dsYScale4 = 3,
        
        dsYScale5 = 4,
        
        dsYScale6 = 5,
        
        dsYScale7 = 6,
        
        dsYScale8 = 7,
        
        dsYScale9 = 8,
        
        dsYScale10 = 9,
        
        enumYScaleNumber0 = dsYScale1, enumScMaster = dsYScale1,
        yScNumber1 = dsYScale1,
    }
}
