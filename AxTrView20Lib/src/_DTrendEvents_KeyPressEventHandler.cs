/*
 * Delegate for handlers that receive the wrapper and a _DTrendEvents_KeyPressEvent.
 */
namespace AxTrView20Lib
{
	public delegate void _DTrendEvents_KeyPressEventHandler(object sender, _DTrendEvents_KeyPressEvent e);
}
