/*
 * Bridges scale-control callbacks to managed events. The control calls a _DScaleEvents method on
 * AxScaleEventMulticaster, which packs the arguments into an event object and hands it, with the
 * parent control as sender, to the matching Raise method on its AxScale. For callbacks with ref
 * parameters, the fields of the event object are copied back into those parameters once that Raise
 * call returns, so handlers can change values the control then uses. The argument classes only
 * hold public mutable fields.
 */
using System;
using TrView20Lib;

namespace AxTrView20Lib
{ 
    /// <summary>
    /// The fields are public and writable so that a handler can replace keyCode. KeyDown copies
    /// that value back to the caller afterwards.
    /// </summary>
    public class _DScaleEvents_KeyDownEvent
    {
        public short keyCode;
        public short shift;
        
        public _DScaleEvents_KeyDownEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    /// <summary>
    /// KeyPress copies the keyAscii a handler leaves here back through its ref parameter. For
    /// example, setting it to 0 makes the caller receive 0.
    /// </summary>
    public class _DScaleEvents_KeyPressEvent
    {
        public short keyAscii;

        public _DScaleEvents_KeyPressEvent(short keyAscii)
        {
            this.keyAscii = keyAscii;
        }
    }
    public class _DScaleEvents_KeyUpEvent
    {
        public short keyCode;
        public short shift;

        public _DScaleEvents_KeyUpEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }
    /// <summary>
    /// This is a notification only: nothing in it is copied back to the caller.
    /// </summary>
    public class _DScaleEvents_ScaleColorChangedEvent
    {
        public short colorID;
        public uint lastColor;

        public _DScaleEvents_ScaleColorChangedEvent(short colorID, uint lastColor)
        {
            this.colorID = colorID;
            this.lastColor = lastColor;
        }
    }

    public class _DScaleEvents_InsufficientTextSpaceEvent
    {
        public int horizontalPixels;
        public int verticalPixels;

        public _DScaleEvents_InsufficientTextSpaceEvent(int horizontalPixels, int verticalPixels)
        {
            this.horizontalPixels = horizontalPixels;
            this.verticalPixels = verticalPixels;
        }
    }

    /// <summary>
    /// valueText starts as the text proposed for scaleValue. Whatever a handler leaves in it
    /// becomes the caller's valueText.
    /// </summary>
    public class _DScaleEvents_FormatScaleTextEvent
    {
        public double scaleValue;
        public string valueText;

        public _DScaleEvents_FormatScaleTextEvent(double scaleValue, string valueText)
        {
            this.scaleValue = scaleValue;
            this.valueText = valueText;
        }
    }

    /// <summary>
    /// The old range fields are only inputs. pNewARMin and pNewARMax are read back after the
    /// handlers run, so handlers can substitute their own range.
    /// </summary>
    public class _DScaleEvents_ActualRangeChangeEvent
    {
        public double oldARMin;
        public double oldARMax;
        public double pNewARMin;
        public double pNewARMax;

        public _DScaleEvents_ActualRangeChangeEvent( double oldARMin, double oldARMax, double pNewARMin, double pNewARMax )
        {
            this.oldARMin = oldARMin;
            this.oldARMax = oldARMax;
            this.pNewARMin = pNewARMin;
            this.pNewARMax = pNewARMax;
        }
    }
    #region _DScaleEvents Event Multicaster for ax control

    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so the sink is exposed
    /// only through the _DScaleEvents interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxScaleEventMulticaster : _DScaleEvents
    {
        /// <summary>
        /// This is the control whose Raise methods receive every callback. It is also passed as the
        /// sender.
        /// </summary>
        private AxScale parent;

        public AxScaleEventMulticaster(AxScale parent)
        {
            this.parent = parent;
        }

        public virtual void Click()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnClickEvent(parent,	e);
        }

        public virtual void DblClick()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnDblClick(parent,	e);
        }

        /// <summary>
        /// description and cancelDisplay are written back after the handlers run, so a handler can
        /// reword the message or set cancelDisplay. The other arguments go one way only.
        /// </summary>
        public virtual void Error(short number, ref string description, int scode, string source, string helpFile, int helpContext, ref bool cancelDisplay)
        {
            _DScaleEvents_ErrorEvent e = 
                new _DScaleEvents_ErrorEvent(number, description, scode, source, helpFile, helpContext, cancelDisplay);
            parent.RaiseOnError(parent,	e);
            description = e.description; 
            cancelDisplay = e.cancelDisplay; 
        }

        /// <summary>
        /// Only keyCode is ref. A handler's change to e.shift is dropped, but a handler setting
        /// e.keyCode to 0 makes the caller see 0.
        /// </summary>
        public virtual void KeyDown(ref short keyCode, short shift)
        {
            _DScaleEvents_KeyDownEvent e = 
                new _DScaleEvents_KeyDownEvent(keyCode, shift);
            parent.RaiseOnKeyDownEvent(parent, e);
            keyCode = e.keyCode; 
        }

        public virtual void KeyPress(ref short keyAscii)
        {
            _DScaleEvents_KeyPressEvent e = 
                new _DScaleEvents_KeyPressEvent(keyAscii);
            parent.RaiseOnKeyPressEvent(parent, e);
            keyAscii = e.keyAscii;
        }

        /// <summary>
        /// This behaves like KeyDown: only keyCode is copied back.
        /// </summary>
        public virtual void KeyUp(ref short keyCode, short shift)
        {
            _DScaleEvents_KeyUpEvent e = 
                new _DScaleEvents_KeyUpEvent(keyCode, shift);
            parent.RaiseOnKeyUpEvent(parent, e);
            keyCode = e.keyCode;
        }

        /// <summary>
        /// Mouse callbacks are one-way, and none of their arguments is returned to the caller.
        /// </summary>
        public virtual void MouseDown(short button, short shift, int x, int y)
        {
            _DScaleEvents_MouseDownEvent e = 
                new _DScaleEvents_MouseDownEvent(button, shift, x, y);
            parent.RaiseOnMouseDownEvent(parent, e);
        }

        public virtual void MouseMove(short button, short shift, int x, int y)
        {
            _DScaleEvents_MouseMoveEvent e = 
                new _DScaleEvents_MouseMoveEvent(button, shift, x, y);
            parent.RaiseOnMouseMoveEvent(parent, e);
        }

        public virtual void MouseUp(short button, short shift, int x, int y)
        {
            _DScaleEvents_MouseUpEvent e = 
                new _DScaleEvents_MouseUpEvent(button, shift, x, y);
            parent.RaiseOnMouseUpEvent(parent, e);
        }
        
        public virtual void ScaleColorChanged(short colorID, uint lastColor)
        {
            _DScaleEvents_ScaleColorChangedEvent e = 
                new _DScaleEvents_ScaleColorChangedEvent( colorID, lastColor );
            parent.RaiseOnScaleColorChanged(parent,	e);
        }

        /// <summary>
        /// Events with no arguments still pass a new EventArgs instead of null.
        /// </summary>
        public virtual void TimeFormatChanged()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnTimeFormatChanged(parent,	e);
        }
        public virtual void ScaleRangeChanged()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnScaleRangeChanged(parent,	e);
        }

        public virtual void InsufficientTextSpace(int horizontalPixels, int verticalPixels)
        {
            _DScaleEvents_InsufficientTextSpaceEvent e = 
                new _DScaleEvents_InsufficientTextSpaceEvent(horizontalPixels, verticalPixels);
            parent.RaiseOnInsufficientTextSpace(parent,	e);
        }
        /// <summary>
        /// The write-back gives the handlers the last word on the displayed text. If no handler
        /// touches e.valueText, the original text comes back unchanged.
        /// </summary>
        public virtual void FormatScaleText(double scaleValue, ref string valueText)
        {
            _DScaleEvents_FormatScaleTextEvent e = 
                new _DScaleEvents_FormatScaleTextEvent( scaleValue, valueText );
            parent.RaiseOnFormatScaleText(parent,	e);
            valueText = e.valueText;
        }
        /// <summary>
        /// Both new bounds are copied back after RaiseOnActualRangeChange returns. For example,
        /// with a proposed range of 5..50, a handler setting e.pNewARMin = 0 leaves the caller with
        /// 0..50.
        /// </summary>
        public virtual void ActualRangeChange(double oldARMin, double oldARMax, ref double pNewARMin, ref double pNewARMax)
        {
            _DScaleEvents_ActualRangeChangeEvent e = 
                new _DScaleEvents_ActualRangeChangeEvent( oldARMin, oldARMax, pNewARMin, pNewARMax );
            parent.RaiseOnActualRangeChange(parent,	e);
            pNewARMin = e.pNewARMin;
            pNewARMax = e.pNewARMax;
        }
    }
    #endregion

}
