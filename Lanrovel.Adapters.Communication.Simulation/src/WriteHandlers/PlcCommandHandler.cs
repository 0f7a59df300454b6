namespace Lanrovel.Adapters.Communication.Simulation.WriteHandlers
{
  using System;
  using Model.Parameter;

  /// <summary>
  /// The PLC commands of a simulated controller's code 18, as the PLC application state writes them: 512 starts the PLC
  /// program, 513 stops it, and the PLC state, code 620, reads PLC_STATE_RUNNING or PLC_STATE_STOP. The command status,
  /// code 19, then reads 0 (done); a command the controller does not know reads the error status 0x4005.
  /// </summary>
  public class PlcCommandHandler : WriteHandler
  {
    private static readonly CodeId Command = new CodeId(18, 0);
    private static readonly CodeId CommandStatus = new CodeId(19, 0);
    private static readonly CodeId PlcState = new CodeId(620, 0);

    /// <summary>
    /// Runs a PLC command.
    /// </summary>
    /// <param name="device">The current simulated device</param>
    /// <param name="parameterId">The parameter id</param>
    /// <param name="newValue">The current new value to be written</param>
    /// <returns>Null: the written command is stored as it is</returns>
    public override object HandleWrite(SimulatedDevice device, ParameterId parameterId, object newValue)
    {
      if (parameterId != Command)
      {
        return null;
      }

      ushort status = 0;
      switch (Convert.ToInt32(newValue))
      {
        case 512:
          device.SetParameterValue(PlcState, "PLC_STATE_RUNNING");
          break;
        case 513:
          device.SetParameterValue(PlcState, "PLC_STATE_STOP");
          break;
        default:
          status = 0x4005;
          break;
      }

      device.SetParameterValue(CommandStatus, status);
      return null;
    }
  }
}
