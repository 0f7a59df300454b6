namespace Lanrovel.Engineering.StrategyLibrary.Firmware
{
  using System;
  using System.Collections.ObjectModel;

  /// <summary>
  /// The result of an adapter call: the count of bytes moved, the driver's status and the bytes read.
  /// </summary>
  [CLSCompliant(false)]
  public interface IFtdiAdapterResultHandler
  {
    uint Value { get; }

    uint Status { get; }

    ReadOnlyCollection<byte> Data { get; }
  }
}
