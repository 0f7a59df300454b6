using System;
using System.Windows.Forms;

namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
  /// <summary>Der Inhalt der data-GridView wird geändert wenn die Cursor-Tasten gedrückt werden. Deshalb werden alle Cursor-
  /// Tasten abgefangen und mit der keyUp oder KeyDown - Methode an angehängte (angemeldete) Methoden weitergeleitet.
  /// Die Cursor-Tasten werden nur an die Vaterklasse-Methode weitergereicht wenn eine angemeldete Methode: Cancel=true zurückgibt
  /// </summary>

  internal class MyDataGridView : DataGridView
  {
    /// <summary>
    /// Each handler call gets a fresh args object with Cancel false. Leaving it false swallows the
    /// key; setting it true lets the grid move as usual. With several handlers the last value of
    /// Cancel decides.
    /// </summary>
    public delegate void MyKeyPressEventHandler(object sender, MyKeyPressEventArgs e);
    public event MyKeyPressEventHandler DownArrowKeyPressed;
    public event MyKeyPressEventHandler UpArrowKeyPressed;

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {

      bool cancelKeyMessage = false;
      // Exact match, so Up with Shift, Ctrl or Alt is not intercepted.
      if (keyData == (Keys.Up))
      {
        // With no listener the key goes to the grid unchanged.
        if (UpArrowKeyPressed != null)
        {
          MyKeyPressEventArgs e = new MyKeyPressEventArgs();
          UpArrowKeyPressed(this, e);
          if (e.Cancel == false)
            cancelKeyMessage = true;
        }
      }
      else if (keyData == (Keys.Down))
      {
        if (DownArrowKeyPressed != null)
        {
          MyKeyPressEventArgs e = new MyKeyPressEventArgs();
          DownArrowKeyPressed(this, e);
          if (e.Cancel == false)
            cancelKeyMessage = true;
        }
      }

      if (cancelKeyMessage)
        return true;
      else
        return base.ProcessCmdKey(ref msg, keyData);
    }
  }
  internal class MyKeyPressEventArgs : EventArgs
  {

    public MyKeyPressEventArgs()
    {
      Cancel = false;
    }

    public bool Cancel { get; set; }
  }

}
