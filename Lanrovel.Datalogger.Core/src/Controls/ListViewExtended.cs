using System.Windows.Forms;

namespace Lanrovel.Datalogger.Core.Controls
{
  /// <summary>
  /// The Control for showing the contents in a list
  /// </summary>
  public class ListViewExtended : ListView
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public ListViewExtended() 
    {
      // Double buffering with all painting in WM_PAINT reduces flicker on redraw.
      SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
      // Without this style OnNotifyMessage is not called.
      SetStyle(ControlStyles.EnableNotifyMessage, true);
    }

    /// <summary>
    /// Notifies the control of Windows messages. Here
    /// it suppresses the Erase Background message dealing with the Flicker 
    /// problem while scrolling up and down during live mode and the list is
    /// full.
    /// </summary>
    /// <param name="m">The Message</param>
    protected override void OnNotifyMessage(Message m)
    {
      if (m.Msg != 0x14)
        // if its not WM_ERASEBKGND, process the message normaly
        base.OnNotifyMessage(m);
    }
  }
}
