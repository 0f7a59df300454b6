namespace TrView20Lib
{
    /// <summary>
    /// A class which implements the <see cref="_DScaleEvents"/> interface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DScaleEvents_SinkHelper : _DScaleEvents
    {
        /// <summary>
        /// Each field holds the one managed handler for one scale event; a null field means that
        /// event is dropped when the control raises it.
        /// </summary>
        public _DScaleEvents_ClickEventHandler m_ClickDelegate;
        public _DScaleEvents_DblClickEventHandler m_DblClickDelegate;
        public _DScaleEvents_ErrorEventHandler m_ErrorDelegate;
        public _DScaleEvents_KeyDownEventHandler m_KeyDownDelegate;
        public _DScaleEvents_KeyPressEventHandler m_KeyPressDelegate;
        public _DScaleEvents_KeyUpEventHandler m_KeyUpDelegate;
        public _DScaleEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _DScaleEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _DScaleEvents_MouseUpEventHandler m_MouseUpDelegate;
        public _DScaleEvents_ScaleColorChangedEventHandler m_ScaleColorChangedDelegate;
        public _DScaleEvents_TimeFormatChangedEventHandler m_TimeFormatChangedDelegate;
        public _DScaleEvents_ScaleRangeChangedEventHandler m_ScaleRangeChangedDelegate;
        public _DScaleEvents_InsufficientTextSpaceEventHandler m_InsufficientTextSpaceDelegate;
        public _DScaleEvents_FormatScaleTextEventHandler m_FormatScaleTextDelegate;
        public _DScaleEvents_ActualRangeChangeEventHandler m_ActualRangeChangeDelegate;
        /// <summary>
        /// Holds the connection cookie for this sink, which stays 0 until a connection stores a
        /// value here.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Method called when the Click event is raised.
        /// </summary>
        public void Click()
        {
            // Each event method checks its delegate first, because invoking a null delegate would
            // throw inside the control's event callback.
            if (m_ClickDelegate != null)
                m_ClickDelegate();
        }

        /// <summary>
        /// Method called when the DblClick event is raised.
        /// </summary>
        public void DblClick()
        {
            if (m_DblClickDelegate != null)
                m_DblClickDelegate();
        }

        /// <summary>
        /// Method called when the Error event is raised.
        /// </summary>
        public void Error(short number, ref string description, int scode, string source, string helpFile, int helpContext, ref bool cancelDisplay)
        {
            // The ref arguments are passed on unchanged, so whatever the handler writes to
            // description or cancelDisplay goes back to the control after the call returns.
            if (m_ErrorDelegate != null)
                m_ErrorDelegate(number, ref description, scode, source, helpFile, helpContext, ref cancelDisplay);
        }

        /// <summary>
        /// Method called when the KeyDown event is raised.
        /// </summary>
        public void KeyDown(ref short keyCode, short shift)
        {
            // The handler may rewrite keyCode through the ref argument, and the new value reaches
            // the control; with no handler, the original key code stays as it is.
            if (m_KeyDownDelegate != null)
                m_KeyDownDelegate(ref keyCode, shift);
        }

        /// <summary>
        /// Method called when the KeyPress event is raised.
        /// </summary>
        public void KeyPress(ref short keyAscii)
        {
            // As with KeyDown, keyAscii is by reference, so the handler can swap the character the
            // control receives.
            if (m_KeyPressDelegate != null)
                m_KeyPressDelegate(ref keyAscii);
        }

        /// <summary>
        /// Method called when the KeyUp event is raised.
        /// </summary>
        public void KeyUp(ref short keyCode, short shift)
        {
            if (m_KeyUpDelegate != null)
                m_KeyUpDelegate(ref keyCode, shift);
        }

        /// <summary>
        /// Method called when the MouseDown event is raised.
        /// </summary>
        public void MouseDown(short button, short shift, int x, int y)
        {
            if (m_MouseDownDelegate != null)
                m_MouseDownDelegate(button, shift, x, y);
        }

        /// <summary>
        /// Method called when the MouseMove event is raised.
        /// </summary>
        public void MouseMove(short button, short shift, int x, int y)
        {
            // MouseMove can fire many times during one drag, so the attached handler runs for each
            // move.
            if (m_MouseMoveDelegate != null)
                m_MouseMoveDelegate(button, shift, x, y);
        }

        /// <summary>
        /// Method called when the MouseUp event is raised.
        /// </summary>
        public void MouseUp(short button, short shift, int x, int y)
        {
            if (m_MouseUpDelegate != null)
                m_MouseUpDelegate(button, shift, x, y);
        }

        /// <summary>
        /// Method called when the ScaleColorChanged event is raised.
        /// </summary>
        public void ScaleColorChanged(short colorIndex, uint color)
        {
            // The colour arrives as an unsigned 32-bit value and is passed through untouched; this
            // method does not read or split it.
            if (m_ScaleColorChangedDelegate != null)
                m_ScaleColorChangedDelegate(colorIndex, color);
        }

        /// <summary>
        /// Method called when the TimeFormatChanged event is raised.
        /// </summary>
        public void TimeFormatChanged()
        {
            if (m_TimeFormatChangedDelegate != null)
                m_TimeFormatChangedDelegate();
        }

        /// <summary>
        /// Method called when the ScaleRangeChanged event is raised.
        /// </summary>
        public void ScaleRangeChanged()
        {
            if (m_ScaleRangeChangedDelegate != null)
                m_ScaleRangeChangedDelegate();
        }

        /// <summary>
        /// Method called when the InsufficientTextSpace event is raised.
        /// </summary>
        public void InsufficientTextSpace(int requiredSpace, int availableSpace)
        {
            // Both sizes go to the handler exactly as the control reports them; this method does
            // not compare them.
            if (m_InsufficientTextSpaceDelegate != null)
                m_InsufficientTextSpaceDelegate(requiredSpace, availableSpace);
        }

        /// <summary>
        /// Method called when the FormatScaleText event is raised.
        /// </summary>
        public void FormatScaleText(double value, ref string text)
        {
            // With no handler attached, text keeps the value the control passed in, so the control
            // uses that text.
            if (m_FormatScaleTextDelegate != null)
                m_FormatScaleTextDelegate(value, ref text);
        }

        /// <summary>
        /// Method called when the ActualRangeChange event is raised.
        /// </summary>
        public void ActualRangeChange(double minimum, double maximum, ref double newMinimum, ref double newMaximum)
        {
            // The handler can set newMinimum and newMaximum to replace the range; if no handler is
            // attached, both keep whatever values the control supplied.
            if (m_ActualRangeChangeDelegate != null)
                m_ActualRangeChangeDelegate(minimum, maximum, ref newMinimum, ref newMaximum);
        }

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create a sink; outside
        /// code attaches handlers instead.
        /// </summary>
        internal _DScaleEvents_SinkHelper()
        {
            // Every handler starts null and the cookie starts at 0, so a new sink forwards no
            // events until handlers are assigned.
            m_dwCookie = 0;
            m_ClickDelegate = null;
            m_DblClickDelegate = null;
            m_ErrorDelegate = null;
            m_KeyDownDelegate = null;
            m_KeyPressDelegate = null;
            m_KeyUpDelegate = null;
            m_MouseDownDelegate = null;
            m_MouseMoveDelegate = null;
            m_MouseUpDelegate = null;
            m_ScaleColorChangedDelegate = null;
            m_TimeFormatChangedDelegate = null;
            m_ScaleRangeChangedDelegate = null;
            m_InsufficientTextSpaceDelegate = null;
            m_FormatScaleTextDelegate = null;
            m_ActualRangeChangeDelegate = null;
        }
    }
}
