namespace Lanrovel.Adapters.Communication.Simulation.WriteHandlers
{
  using System;
  using Model.Parameter;

  /// <summary>
  /// The CiA 402 fault reset of a simulated drive: a rising edge of the fault-reset bit (bit 7) of the
  /// control word 0x6040 clears the fault bit (bit 3) of the status word 0x6041 and the error code 0x603F.
  /// </summary>
  public class FaultResetHandler : WriteHandler
  {
    private const int FaultResetBit = 0x80;

    private const int FaultBit = 0x08;

    private static readonly IndexId ControlWord = new IndexId(0x6040, 0);

    private static readonly IndexId StatusWord = new IndexId(0x6041, 0);

    private static readonly IndexId ErrorCode = new IndexId(0x603F, 0);

    /// <summary>
    /// Clears the fault when the written control word sets the fault-reset bit that the stored one has clear.
    /// </summary>
    /// <param name="device">The current simulated device</param>
    /// <param name="parameterId">The parameter id</param>
    /// <param name="newValue">The current new value to be written</param>
    /// <returns>null: the written value is stored as it is</returns>
    public override object HandleWrite(SimulatedDevice device, ParameterId parameterId, object newValue)
    {
      if (ControlWord.Equals(parameterId)
          && (Convert.ToInt32(device.GetParameterValue(ControlWord)) & FaultResetBit) == 0
          && (Convert.ToInt32(newValue) & FaultResetBit) != 0)
      {
        device.SetParameterValue(StatusWord, (ushort)(Convert.ToInt32(device.GetParameterValue(StatusWord)) & ~FaultBit));
        device.SetParameterValue(ErrorCode, (ushort)0);
      }

      return null;
    }
  }
}
