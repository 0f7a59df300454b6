namespace Lanrovel.Adapters.Communication.Simulation.WriteHandlers
{
  using System;
  using System.Collections.Generic;
  using Model.Parameter;

  /// <summary>
  /// The parameter set commands of a simulated drive's object 0x2022: writing a value other than 0 to subindex 1 loads
  /// the defaults (every object back to the default its description gives), to subindex 3 saves the current values, to
  /// subindex 4 loads the values saved last (the defaults if none were saved). The command object then reads 0: done.
  /// </summary>
  public class ParameterSetCommandHandler : WriteHandler
  {
    private const int Command = 0x2022;

    private Dictionary<ParameterId, object> savedValues = new Dictionary<ParameterId, object>();

    /// <summary>
    /// Runs a parameter set command.
    /// </summary>
    /// <param name="device">The current simulated device</param>
    /// <param name="parameterId">The parameter id</param>
    /// <param name="newValue">The current new value to be written</param>
    /// <returns>0 in the command's type once a command is done, else null: the written value is stored as it is</returns>
    public override object HandleWrite(SimulatedDevice device, ParameterId parameterId, object newValue)
    {
      IndexId indexId = parameterId as IndexId;
      if (indexId == null || indexId.Index != Command || Convert.ToInt32(newValue) == 0)
      {
        return null;
      }

      switch (indexId.SubIndex)
      {
        case 1:
          device.StoredParameterValues.Clear();
          break;
        case 3:
          savedValues = new Dictionary<ParameterId, object>(device.StoredParameterValues);
          break;
        case 4:
          device.StoredParameterValues.Clear();
          foreach (var saved in savedValues)
          {
            device.StoredParameterValues[saved.Key] = saved.Value;
          }

          break;
        default:
          return null;
      }

      return Convert.ChangeType(0, newValue.GetType());
    }
  }
}
