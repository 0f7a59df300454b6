/*
 * Delegate for handlers that receive the wrapper and a _DTrendEvents_PostDrawCurvesEvent.
 */
namespace AxTrView20Lib
{
	public delegate void _DTrendEvents_PostDrawCurvesEventHandler(object sender, _DTrendEvents_PostDrawCurvesEvent e);
}
