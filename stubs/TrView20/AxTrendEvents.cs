// Stand-in for the events of the TrView 2.0 ActiveX trend and scale controls' managed wrappers
// (AxTrView20Lib.AxTrend and AxScale): the events the event multicasters of part 179 raise
// through the RaiseOn methods.
namespace AxTrView20Lib
{
    public partial class AxTrend
    {
        public event System.EventHandler ClickEvent;
        public event System.EventHandler DblClick;
        public event _DTrendEvents_KeyDownEventHandler KeyDownEvent;
        public event _DTrendEvents_KeyPressEventHandler KeyPressEvent;
        public event _DTrendEvents_KeyUpEventHandler KeyUpEvent;
        public event _DTrendEvents_MouseDownEventHandler MouseDownEvent;
        public event _DTrendEvents_MouseMoveEventHandler MouseMoveEvent;
        public event _DTrendEvents_MouseUpEventHandler MouseUpEvent;
        public event _DTrendEvents_OwnerDrawUpdateCallEventHandler OwnerDrawUpdateCall;
        public event _DTrendEvents_XScaleChangedEventHandler XScaleChanged;
        public event _DTrendEvents_CurveChangedEventHandler CurveChanged;
        public event _DTrendEvents_YScaleChangedEventHandler YScaleChanged;
        public event _DTrendEvents_RulerPosChangedEventHandler RulerPosChanged;
        public event _DTrendEvents_InsufficientTextSpaceEventHandler InsufficientTextSpace;
        public event _DTrendEvents_PreDrawCurvesEventHandler PreDrawCurves;
        public event _DTrendEvents_PostDrawCurvesEventHandler PostDrawCurves;
        public event _DTrendEvents_XScFormatTextEventHandler XScFormatText;
        public event _DTrendEvents_YScFormatTextEventHandler YScFormatText;
        public event _DTrendEvents_XScActualRangeChangeEventHandler XScActualRangeChange;
        public event _DTrendEvents_YScActualRangeChangeEventHandler YScActualRangeChange;

        internal void RaiseOnClickEvent(object sender, System.EventArgs e) { ClickEvent?.Invoke(sender, e); }
        internal void RaiseOnDblClick(object sender, System.EventArgs e) { DblClick?.Invoke(sender, e); }
        internal void RaiseOnKeyDownEvent(object sender, _DTrendEvents_KeyDownEvent e) { KeyDownEvent?.Invoke(sender, e); }
        internal void RaiseOnKeyPressEvent(object sender, _DTrendEvents_KeyPressEvent e) { KeyPressEvent?.Invoke(sender, e); }
        internal void RaiseOnKeyUpEvent(object sender, _DTrendEvents_KeyUpEvent e) { KeyUpEvent?.Invoke(sender, e); }
        internal void RaiseOnMouseDownEvent(object sender, _DTrendEvents_MouseDownEvent e) { MouseDownEvent?.Invoke(sender, e); }
        internal void RaiseOnMouseMoveEvent(object sender, _DTrendEvents_MouseMoveEvent e) { MouseMoveEvent?.Invoke(sender, e); }
        internal void RaiseOnMouseUpEvent(object sender, _DTrendEvents_MouseUpEvent e) { MouseUpEvent?.Invoke(sender, e); }
        internal void RaiseOnOwnerDrawUpdateCall(object sender, _DTrendEvents_OwnerDrawUpdateCallEvent e) { OwnerDrawUpdateCall?.Invoke(sender, e); }
        internal void RaiseOnXScaleChanged(object sender, _DTrendEvents_XScaleChangedEvent e) { XScaleChanged?.Invoke(sender, e); }
        internal void RaiseOnCurveChanged(object sender, _DTrendEvents_CurveChangedEvent e) { CurveChanged?.Invoke(sender, e); }
        internal void RaiseOnYScaleChanged(object sender, _DTrendEvents_YScaleChangedEvent e) { YScaleChanged?.Invoke(sender, e); }
        internal void RaiseOnRulerPosChanged(object sender, _DTrendEvents_RulerPosChangedEvent e) { RulerPosChanged?.Invoke(sender, e); }
        internal void RaiseOnInsufficientTextSpace(object sender, _DTrendEvents_InsufficientTextSpaceEvent e) { InsufficientTextSpace?.Invoke(sender, e); }
        internal void RaiseOnPreDrawCurves(object sender, _DTrendEvents_PreDrawCurvesEvent e) { PreDrawCurves?.Invoke(sender, e); }
        internal void RaiseOnPostDrawCurves(object sender, _DTrendEvents_PostDrawCurvesEvent e) { PostDrawCurves?.Invoke(sender, e); }
        internal void RaiseOnXScFormatText(object sender, _DTrendEvents_XScFormatTextEvent e) { XScFormatText?.Invoke(sender, e); }
        internal void RaiseOnYScFormatText(object sender, _DTrendEvents_YScFormatTextEvent e) { YScFormatText?.Invoke(sender, e); }
        internal void RaiseOnXScActualRangeChange(object sender, _DTrendEvents_XScActualRangeChangeEvent e) { XScActualRangeChange?.Invoke(sender, e); }
        internal void RaiseOnYScActualRangeChange(object sender, _DTrendEvents_YScActualRangeChangeEvent e) { YScActualRangeChange?.Invoke(sender, e); }
    }

    public partial class AxScale
    {
        public event System.EventHandler ClickEvent;
        public event System.EventHandler DblClick;
        public event _DScaleEvents_ErrorEventHandler Error;
        public event _DScaleEvents_KeyDownEventHandler KeyDownEvent;
        public event _DScaleEvents_KeyPressEventHandler KeyPressEvent;
        public event _DScaleEvents_KeyUpEventHandler KeyUpEvent;
        public event _DScaleEvents_MouseDownEventHandler MouseDownEvent;
        public event _DScaleEvents_MouseMoveEventHandler MouseMoveEvent;
        public event _DScaleEvents_MouseUpEventHandler MouseUpEvent;
        public event _DScaleEvents_ScaleColorChangedEventHandler ScaleColorChanged;
        public event System.EventHandler TimeFormatChanged;
        public event System.EventHandler ScaleRangeChanged;
        public event _DScaleEvents_InsufficientTextSpaceEventHandler InsufficientTextSpace;
        public event _DScaleEvents_FormatScaleTextEventHandler FormatScaleText;
        public event _DScaleEvents_ActualRangeChangeEventHandler ActualRangeChange;

        internal void RaiseOnClickEvent(object sender, System.EventArgs e) { ClickEvent?.Invoke(sender, e); }
        internal void RaiseOnDblClick(object sender, System.EventArgs e) { DblClick?.Invoke(sender, e); }
        internal void RaiseOnError(object sender, _DScaleEvents_ErrorEvent e) { Error?.Invoke(sender, e); }
        internal void RaiseOnKeyDownEvent(object sender, _DScaleEvents_KeyDownEvent e) { KeyDownEvent?.Invoke(sender, e); }
        internal void RaiseOnKeyPressEvent(object sender, _DScaleEvents_KeyPressEvent e) { KeyPressEvent?.Invoke(sender, e); }
        internal void RaiseOnKeyUpEvent(object sender, _DScaleEvents_KeyUpEvent e) { KeyUpEvent?.Invoke(sender, e); }
        internal void RaiseOnMouseDownEvent(object sender, _DScaleEvents_MouseDownEvent e) { MouseDownEvent?.Invoke(sender, e); }
        internal void RaiseOnMouseMoveEvent(object sender, _DScaleEvents_MouseMoveEvent e) { MouseMoveEvent?.Invoke(sender, e); }
        internal void RaiseOnMouseUpEvent(object sender, _DScaleEvents_MouseUpEvent e) { MouseUpEvent?.Invoke(sender, e); }
        internal void RaiseOnScaleColorChanged(object sender, _DScaleEvents_ScaleColorChangedEvent e) { ScaleColorChanged?.Invoke(sender, e); }
        internal void RaiseOnTimeFormatChanged(object sender, System.EventArgs e) { TimeFormatChanged?.Invoke(sender, e); }
        internal void RaiseOnScaleRangeChanged(object sender, System.EventArgs e) { ScaleRangeChanged?.Invoke(sender, e); }
        internal void RaiseOnInsufficientTextSpace(object sender, _DScaleEvents_InsufficientTextSpaceEvent e) { InsufficientTextSpace?.Invoke(sender, e); }
        internal void RaiseOnFormatScaleText(object sender, _DScaleEvents_FormatScaleTextEvent e) { FormatScaleText?.Invoke(sender, e); }
        internal void RaiseOnActualRangeChange(object sender, _DScaleEvents_ActualRangeChangeEvent e) { ActualRangeChange?.Invoke(sender, e); }
    }
}
