using System;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Engineering;
using Lanrovel.FunctionStrategies.Device;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.AddIn.DeviceDrivePLC.FunctionExtensions
{
 /// <summary>
 /// Implements the <see cref="IResetErrorFunctionStrategy"/> logic.
 /// </summary>
 internal class ResetErrorStrategy : IResetErrorFunctionStrategy
  {
    /// <summary>
    /// Each strategy instance fetches its own tracing in the constructor.
    /// </summary>
    private readonly ITracing _tracing;

    /// <inheritdoc />
    public object Context { get; set; }

    public ResetErrorStrategy()
    {
      _tracing = SystemManager.GetTracing(this);
    }

    /// <summary>
    /// Gets the device communication access for error reset
    /// </summary>
    /// <param name="device">The device</param>
    /// <returns>Index of access</returns>
    public int GetAxis(IDevice device)
    {
      // Always 1, whatever the device. ResetError does not use the axis argument.
      return 1; // standard communication access for error reset
    }

    /// <summary>
    /// Performs an error reset
    /// </summary>
    /// <param name="device">The device</param>
    /// <param name="axis">The axis index</param>
    /// <returns>Success state</returns>
    public bool ResetError(IDevice device, int axis)
    {
      IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();
      try
      {
        // The reset goes through code 43. If the device has no such parameter, the method returns
        // false without tracing.
        IParameter errorReset = parameterManager.GetParameter(device, new CodeId(43));
        if (errorReset == null)
        {
          return false;
        }

        // The reset is triggered by writing 0 to code 43.
        IParameterValue errorResetValue = parameterManager.CreateParameterValue(errorReset, 0);
        IParameterResult result = parameterManager.Write(errorResetValue);
        // A write error is traced and reported as false, the same as a thrown exception. The
        // caller only ever sees a bool.
        if (result.HasError)
        {
          _tracing.Error(result.Error.ToString());
          return false;
        }
        return true;
      }
      catch (Exception e)
      {
        _tracing.Exception("Reset error failed", e);
        return false;
      }
    }
  }
}
