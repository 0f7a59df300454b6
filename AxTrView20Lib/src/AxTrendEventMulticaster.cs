/*
 * Forwards every callback of the trend control's event interface to the AxTrend wrapper held in
 * parent, always passing that wrapper as sender. Each method packs its arguments into a matching
 * event object and calls the wrapper's Raise method for that event. Where the interface passes a
 * value by reference, the method copies the event object's field back after the handlers return,
 * so a handler's change reaches the control. The wrapper must be given to the constructor, since
 * every method reads it. ClassInterfaceType.None stops a class interface being generated, so COM
 * sees only the implemented event interface.
 */
using System;

namespace AxTrView20Lib
{
	//	Events that the underlying ActiveX control must raise must first be transferred through a multicast class like this one.  This ensures that any
	//	Sender object will be a member of the primary AxTrend managed wrapper class.

	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class AxTrendEventMulticaster : TrView20Lib._DTrendEvents
	{
		/// <summary>
		/// The wrapper that raises every forwarded event and is passed as sender; it is set once,
		/// in the constructor.
		/// </summary>
		private AxTrend parent;
		
		/// <summary>
		/// The parent is stored without a check, so a null wrapper only shows up as a
		/// NullReferenceException at the first callback.
		/// </summary>
		public AxTrendEventMulticaster(AxTrend parent)
		{
			this.parent = parent;
		}
		
		public virtual void  Click()
		{
			System.EventArgs e = new System.EventArgs();
			// Click and DblClick carry no data, so each call builds a new empty EventArgs.
			parent.RaiseOnClickEvent(parent, e);
		}
		
		public virtual void  DblClick()
		{
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnDblClick(parent, e);
		}
		
		public virtual void  KeyDown(ref Int16 keyCode, Int16 shift)
		{
			AxTrView20Lib._DTrendEvents_KeyDownEvent e = new AxTrView20Lib._DTrendEvents_KeyDownEvent(keyCode, shift);
			parent.RaiseOnKeyDownEvent(parent, e);
			// The copy back must follow the Raise call: if a handler sets e.keyCode to 0, the
			// control receives 0. Shift is passed by value and is not returned.
			keyCode = e.keyCode;
		}
		
		public virtual void  KeyPress(ref Int16 keyAscii)
		{
			AxTrView20Lib._DTrendEvents_KeyPressEvent e = new AxTrView20Lib._DTrendEvents_KeyPressEvent(keyAscii);
			parent.RaiseOnKeyPressEvent(parent, e);
			// After the handlers run, a changed keyAscii is written back. For example, a handler
			// that sets it to 0 makes the caller's argument 0.
			keyAscii = e.keyAscii;
		}
		
		public virtual void  KeyUp(ref Int16 keyCode, Int16 shift)
		{
			AxTrView20Lib._DTrendEvents_KeyUpEvent e = new AxTrView20Lib._DTrendEvents_KeyUpEvent(keyCode, shift);
			parent.RaiseOnKeyUpEvent(parent, e);
			// This works as KeyDown does: only keyCode is copied back to the control.
			keyCode = e.keyCode;
		}
		
		public virtual void  MouseDown(Int16 button, Int16 shift, Int32 x, Int32 y)
		{
			AxTrView20Lib._DTrendEvents_MouseDownEvent e = new AxTrView20Lib._DTrendEvents_MouseDownEvent(button, shift, x, y);
			// The mouse arguments are passed by value, so changes that handlers make to e are not
			// returned to the control.
			parent.RaiseOnMouseDownEvent(parent, e);
		}
		
		public virtual void  MouseMove(Int16 button, Int16 shift, Int32 x, Int32 y)
		{
			AxTrView20Lib._DTrendEvents_MouseMoveEvent e = new AxTrView20Lib._DTrendEvents_MouseMoveEvent(button, shift, x, y);
			parent.RaiseOnMouseMoveEvent(parent, e);
		}
		
		public virtual void  MouseUp(Int16 button, Int16 shift, Int32 x, Int32 y)
		{
			AxTrView20Lib._DTrendEvents_MouseUpEvent e = new AxTrView20Lib._DTrendEvents_MouseUpEvent(button, shift, x, y);
			parent.RaiseOnMouseUpEvent(parent, e);
		}
		
		public virtual void  OwnerDrawUpdateCall(Int32 hWnd, Int32 iRLeft, Int32 iRTop, Int32 iRWidth, Int32 iRHeight)
		{
			AxTrView20Lib._DTrendEvents_OwnerDrawUpdateCallEvent e = new AxTrView20Lib._DTrendEvents_OwnerDrawUpdateCallEvent(hWnd, iRLeft, iRTop, iRWidth, iRHeight);
			// The window handle and the rectangle arrive as 32-bit integers and are forwarded
			// unchanged. Nothing is read back.
			parent.RaiseOnOwnerDrawUpdateCall(parent, e);
		}
		
		public virtual void  XScaleChanged(TrView20Lib.enumXScaleNumber xScaleNumber)
		{
			AxTrView20Lib._DTrendEvents_XScaleChangedEvent e = new AxTrView20Lib._DTrendEvents_XScaleChangedEvent(xScaleNumber);
			parent.RaiseOnXScaleChanged(parent, e);
		}
		
		public virtual void  CurveChanged(TrView20Lib.enumCurveNumber curveNr)
		{
			AxTrView20Lib._DTrendEvents_CurveChangedEvent e = new AxTrView20Lib._DTrendEvents_CurveChangedEvent(curveNr);
			parent.RaiseOnCurveChanged(parent, e);
		}
		
		public virtual void  YScaleChanged(TrView20Lib.enumYScaleNumber yScaleNumber)
		{
			AxTrView20Lib._DTrendEvents_YScaleChangedEvent e = new AxTrView20Lib._DTrendEvents_YScaleChangedEvent(yScaleNumber);
			parent.RaiseOnYScaleChanged(parent, e);
		}
		
		public virtual void  RulerPosChanged(TrView20Lib.enumRulerStyle rulerStyle, Int32 xPos, Int32 yPos)
		{
			AxTrView20Lib._DTrendEvents_RulerPosChangedEvent e = new AxTrView20Lib._DTrendEvents_RulerPosChangedEvent(rulerStyle, xPos, yPos);
			parent.RaiseOnRulerPosChanged(parent, e);
		}
		
		public virtual void  InsufficientTextSpace(double newVerticalScaleWidthFactor)
		{
			AxTrView20Lib._DTrendEvents_InsufficientTextSpaceEvent e = new AxTrView20Lib._DTrendEvents_InsufficientTextSpaceEvent(newVerticalScaleWidthFactor);
			parent.RaiseOnInsufficientTextSpace(parent, e);
		}
		
		public virtual void  PreDrawCurves(Int32 hDC, Int32 iRLeft, Int32 iRTop, Int32 iRWidth, Int32 iRHeight)
		{
			AxTrView20Lib._DTrendEvents_PreDrawCurvesEvent e = new AxTrView20Lib._DTrendEvents_PreDrawCurvesEvent(hDC, iRLeft, iRTop, iRWidth, iRHeight);
			parent.RaiseOnPreDrawCurves(parent, e);
		}
		
		public virtual void  PostDrawCurves(Int32 hDC, Int32 iRLeft, Int32 iRTop, Int32 iRWidth, Int32 iRHeight)
		{
			AxTrView20Lib._DTrendEvents_PostDrawCurvesEvent e = new AxTrView20Lib._DTrendEvents_PostDrawCurvesEvent(hDC, iRLeft, iRTop, iRWidth, iRHeight);
			parent.RaiseOnPostDrawCurves(parent, e);
		}
		
		public virtual void  XScFormatText(TrView20Lib.enumXScaleNumber xScaleNumber, double scaleValue, ref string valueText)
		{
			AxTrView20Lib._DTrendEvents_XScFormatTextEvent e = new AxTrView20Lib._DTrendEvents_XScFormatTextEvent(xScaleNumber, scaleValue, valueText);
			parent.RaiseOnXScFormatText(parent, e);
			// The handler can replace the label text. For example, if valueText is "12.5" and a
			// handler sets e.valueText to "12.5 s", the caller receives "12.5 s".
			valueText = e.valueText;
		}
		
		public virtual void  YScFormatText(TrView20Lib.enumYScaleNumber yScaleNumber, double scaleValue, ref string valueText)
		{
			AxTrView20Lib._DTrendEvents_YScFormatTextEvent e = new AxTrView20Lib._DTrendEvents_YScFormatTextEvent(yScaleNumber, scaleValue, valueText);
			parent.RaiseOnYScFormatText(parent, e);
			valueText = e.valueText;
		}
		
		public virtual void  XScActualRangeChange(TrView20Lib.enumXScaleNumber scaleNumber, double oldARMin, double oldARMax, ref double pNewARMin, ref double pNewARMax)
		{
			AxTrView20Lib._DTrendEvents_XScActualRangeChangeEvent e = new AxTrView20Lib._DTrendEvents_XScActualRangeChangeEvent(scaleNumber, oldARMin, oldARMax, pNewARMin, pNewARMax);
			parent.RaiseOnXScActualRangeChange(parent, e);
			// Both proposed bounds are returned after the handlers run. For example, with an old
			// range 0 to 100 and a proposed range 0 to 200, a handler that sets pNewARMax to 150
			// gives the caller 0 to 150. No ordering of min and max is checked here.
			pNewARMin = e.pNewARMin;
			pNewARMax = e.pNewARMax;
		}
		
		public virtual void  YScActualRangeChange(TrView20Lib.enumYScaleNumber scaleNumber, double oldARMin, double oldARMax, ref double pNewARMin, ref double pNewARMax)
		{
			AxTrView20Lib._DTrendEvents_YScActualRangeChangeEvent e = new AxTrView20Lib._DTrendEvents_YScActualRangeChangeEvent(scaleNumber, oldARMin, oldARMax, pNewARMin, pNewARMax);
			parent.RaiseOnYScActualRangeChange(parent, e);
			// The same copy-back of both bounds applies to the Y scale.
			pNewARMin = e.pNewARMin;
			pNewARMax = e.pNewARMax;
		}
	}
}
