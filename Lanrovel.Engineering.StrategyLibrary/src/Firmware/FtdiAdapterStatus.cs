namespace Lanrovel.Engineering.StrategyLibrary.Firmware.Ftdi.Adapter
{
  using System;
  using FTD2XX_NET;

  /// <summary>
  /// The status values an adapter result carries (<see cref="IFtdiAdapterResultHandler.Status"/>):
  /// the D2XX driver's status codes.
  /// </summary>
  [CLSCompliant(false)]
  public static class Status
  {
    /// <summary>The call succeeded.</summary>
    public const uint Ok = (uint)FTDI.FTStatus.FT_OK;
  }
}
