/*
 * Carries one flag that tells handlers whether a digital input warning applies now.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs
{
  using System;

  public class IndicateWarningEventArgs : EventArgs
  {
    public bool CanIndicateWarning { get; }

    public IndicateWarningEventArgs (bool canIndicateWarning)
    {
      CanIndicateWarning = canIndicateWarning;
    }
  }
}
