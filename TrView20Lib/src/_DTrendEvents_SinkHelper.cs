/*
 * Receives the trend control's events through the _DTrendEvents interface and passes each one to a
 * matching public delegate field, one field per event. Each event method checks its field for
 * null, so an event with no handler attached does nothing and returns. Parameters declared ref go
 * to the handler by reference, so a handler can change those values and the change goes back to
 * whoever raised the event. The internal constructor clears every field, so a new helper forwards
 * nothing until handlers are assigned.
 */
using System.Runtime.InteropServices;
namespace TrView20Lib {
/// <summary>
/// With ClassInterfaceType.None no class interface is generated, so COM sees this object only
/// through the _DTrendEvents interface it implements.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class _DTrendEvents_SinkHelper:_DTrendEvents {
/// <summary>
/// Each delegate field holds the handlers for one event. They are public so code outside this class
/// can attach or remove handlers, and a null field means that event is ignored.
/// </summary>
public _DTrendEvents_ClickEventHandler m_ClickDelegate;
public _DTrendEvents_DblClickEventHandler m_DblClickDelegate;
public _DTrendEvents_KeyDownEventHandler m_KeyDownDelegate;
public _DTrendEvents_KeyPressEventHandler m_KeyPressDelegate;
public _DTrendEvents_KeyUpEventHandler m_KeyUpDelegate;
public _DTrendEvents_MouseDownEventHandler m_MouseDownDelegate;
public _DTrendEvents_MouseMoveEventHandler m_MouseMoveDelegate;
public _DTrendEvents_MouseUpEventHandler m_MouseUpDelegate;
public _DTrendEvents_OwnerDrawUpdateCallEventHandler m_OwnerDrawUpdateCallDelegate;
public _DTrendEvents_XScaleChangedEventHandler m_XScaleChangedDelegate;
public _DTrendEvents_CurveChangedEventHandler m_CurveChangedDelegate;
public _DTrendEvents_YScaleChangedEventHandler m_YScaleChangedDelegate;
public _DTrendEvents_RulerPosChangedEventHandler m_RulerPosChangedDelegate;
public _DTrendEvents_InsufficientTextSpaceEventHandler m_InsufficientTextSpaceDelegate;
public _DTrendEvents_PreDrawCurvesEventHandler m_PreDrawCurvesDelegate;
public _DTrendEvents_PostDrawCurvesEventHandler m_PostDrawCurvesDelegate;
public _DTrendEvents_XScFormatTextEventHandler m_XScFormatTextDelegate;
public _DTrendEvents_YScFormatTextEventHandler m_YScFormatTextDelegate;
public _DTrendEvents_XScActualRangeChangeEventHandler m_XScActualRangeChangeDelegate;
public _DTrendEvents_YScActualRangeChangeEventHandler m_YScActualRangeChangeDelegate;
/// <summary>
/// The constructor sets this to 0, and nothing in this class reads or changes it afterwards.
/// </summary>
public int m_dwCookie;
public void Click ()
{
if (m_ClickDelegate!=null) m_ClickDelegate
();
}
public void DblClick ()
{
if (m_DblClickDelegate!=null) m_DblClickDelegate
();
}
public void KeyDown (ref short a, short b)
{
// The key value a is passed by reference, so a handler may rewrite it. Without a handler it
// returns unchanged.
if (m_KeyDownDelegate!=null) m_KeyDownDelegate
(ref a, b);
}
public void KeyPress (ref short a)
{
if (m_KeyPressDelegate!=null) m_KeyPressDelegate
(ref a);
}
public void KeyUp (ref short a, short b)
{
if (m_KeyUpDelegate!=null) m_KeyUpDelegate
(ref a, b);
}
public void MouseDown (short a, short b, int c, int d)
{
if (m_MouseDownDelegate!=null) m_MouseDownDelegate
(a, b, c, d);
}
public void MouseMove (short a, short b, int c, int d)
{
if (m_MouseMoveDelegate!=null) m_MouseMoveDelegate
(a, b, c, d);
}
public void MouseUp (short a, short b, int c, int d)
{
if (m_MouseUpDelegate!=null) m_MouseUpDelegate
(a, b, c, d);
}
public void OwnerDrawUpdateCall (int a, int b, int c, int d, int e)
{
// These five ints are passed by value, so anything a handler changes in them stays inside the
// handler. The same holds for PreDrawCurves and PostDrawCurves.
if (m_OwnerDrawUpdateCallDelegate!=null) m_OwnerDrawUpdateCallDelegate
(a, b, c, d, e);
}
public void XScaleChanged (enumXScaleNumber a)
{
if (m_XScaleChangedDelegate!=null) m_XScaleChangedDelegate
(a);
}
public void CurveChanged (enumCurveNumber a)
{
if (m_CurveChangedDelegate!=null) m_CurveChangedDelegate
(a);
}
public void YScaleChanged (enumYScaleNumber a)
{
if (m_YScaleChangedDelegate!=null) m_YScaleChangedDelegate
(a);
}
public void RulerPosChanged (enumRulerStyle a, int b, int c)
{
if (m_RulerPosChangedDelegate!=null) m_RulerPosChangedDelegate
(a, b, c);
}
public void InsufficientTextSpace (double a)
{
if (m_InsufficientTextSpaceDelegate!=null) m_InsufficientTextSpaceDelegate
(a);
}
public void PreDrawCurves (int a, int b, int c, int d, int e)
{
if (m_PreDrawCurvesDelegate!=null) m_PreDrawCurvesDelegate
(a, b, c, d, e);
}
public void PostDrawCurves (int a, int b, int c, int d, int e)
{
if (m_PostDrawCurvesDelegate!=null) m_PostDrawCurvesDelegate
(a, b, c, d, e);
}
public void XScFormatText (enumXScaleNumber a, double b, ref string c)
{
// A handler can replace the string c, and the new text goes back to the caller. With no handler
// attached, c keeps the value it arrived with.
if (m_XScFormatTextDelegate!=null) m_XScFormatTextDelegate
(a, b, ref c);
}
public void YScFormatText (enumYScaleNumber a, double b, ref string c)
{
if (m_YScFormatTextDelegate!=null) m_YScFormatTextDelegate
(a, b, ref c);
}
public void XScActualRangeChange (enumXScaleNumber a, double b, double c, ref double d, ref double e)
{
// Only d and e are passed by reference, so only those two values can be overwritten by a handler.
// b and c are copies.
if (m_XScActualRangeChangeDelegate!=null) m_XScActualRangeChangeDelegate
(a, b, c, ref d, ref e);
}
public void YScActualRangeChange (enumYScaleNumber a, double b, double c, ref double d, ref double e)
{
if (m_YScActualRangeChangeDelegate!=null) m_YScActualRangeChangeDelegate
(a, b, c, ref d, ref e);
}
internal _DTrendEvents_SinkHelper ()
{
// These assignments store the same defaults the runtime already gives fields. Either way, every
// event method finds null and returns until a handler is assigned.
m_dwCookie = 0;
m_ClickDelegate = null;
m_DblClickDelegate = null;
m_KeyDownDelegate = null;
m_KeyPressDelegate = null;
m_KeyUpDelegate = null;
m_MouseDownDelegate = null;
m_MouseMoveDelegate = null;
m_MouseUpDelegate = null;
m_OwnerDrawUpdateCallDelegate = null;
m_XScaleChangedDelegate = null;
m_CurveChangedDelegate = null;
m_YScaleChangedDelegate = null;
m_RulerPosChangedDelegate = null;
m_InsufficientTextSpaceDelegate = null;
m_PreDrawCurvesDelegate = null;
m_PostDrawCurvesDelegate = null;
m_XScFormatTextDelegate = null;
m_YScFormatTextDelegate = null;
m_XScActualRangeChangeDelegate = null;
m_YScActualRangeChangeDelegate = null;
}
}
}
