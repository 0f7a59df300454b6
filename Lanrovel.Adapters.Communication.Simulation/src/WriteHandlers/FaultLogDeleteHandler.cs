namespace Lanrovel.Adapters.Communication.Simulation.WriteHandlers
{
  using System;
  using Model.Parameter;

  /// <summary>
  /// The fault log deletion of a simulated DrivePLC, as its diagnosis tab deletes the log: a write to C167 clears the
  /// fault numbers, times and counts of the last eight faults (C168, C169, C170, subcodes 1 to 8).
  /// </summary>
  public class FaultLogDeleteHandler : WriteHandler
  {
    private static readonly CodeId DeleteLog = new CodeId(167, 0);

    /// <summary>
    /// Clears the fault log's entries when C167 is written.
    /// </summary>
    /// <param name="device">The current simulated device</param>
    /// <param name="parameterId">The parameter id</param>
    /// <param name="newValue">The current new value to be written</param>
    /// <returns>null: the written value is stored as it is</returns>
    public override object HandleWrite(SimulatedDevice device, ParameterId parameterId, object newValue)
    {
      if (DeleteLog.Equals(parameterId))
      {
        for (var code = 168; code <= 170; code++)
        {
          for (var subCode = 1; subCode <= 8; subCode++)
          {
            var entry = new CodeId(code, subCode);
            device.SetParameterValue(entry, Convert.ChangeType(0, device.GetParameterValue(entry).GetType()));
          }
        }
      }

      return null;
    }
  }
}
