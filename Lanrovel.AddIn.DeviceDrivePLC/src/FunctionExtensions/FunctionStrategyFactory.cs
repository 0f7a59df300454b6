using System;
using Lanrovel.Engineering.ComponentModel;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.FunctionStrategies.Device;
using Lanrovel.Gui.Information;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;

namespace Lanrovel.AddIn.DeviceDrivePLC.FunctionExtensions
{
  /// <summary>
  /// Implements a factory for function strategies
  /// </summary>
  class FunctionStrategyFactory : IFunctionStrategyFactory
  {

    /// <summary>
    /// Supplied by the add-in. It receives the context already cast to IDevice, or null when the
    /// cast fails.
    /// </summary>
    private readonly Func<object, bool> _isMatchingDeviceType;

    /// <summary>
    /// Instantiates the <see cref="FunctionStrategyFactory"/> class
    /// </summary>
    /// <param name="isMatchingDeviceType">Function delegate to test whether the passed context type is
    /// compatible with the implemented function strategy (i.e. DrivePLC)</param>
    public FunctionStrategyFactory(Func<object, bool> isMatchingDeviceType)
    {
      _isMatchingDeviceType = isMatchingDeviceType;
    }

    /// <inheritdoc />
    public TStrategyType GetFunctionStrategy<TStrategyType>(object context)
      where TStrategyType : class, IFunctionStrategy
    {
      // A context that is not an IDevice is passed on as null, so the delegate must accept null.
      // The add-in's check returns false for it.
      IDevice device = context as IDevice;
      if (!_isMatchingDeviceType(device))
        return null;

      Type type = typeof(TStrategyType);

      // The type is compared exactly, so any other or derived strategy type gets null. Each call
      // creates a new instance.
      if (type == typeof(IDeviceDescriptionStatusExtension))
        return new DeviceDescriptionStatusExtension()
          { Device = device } as TStrategyType;
    
      if (type == typeof(IResetErrorFunctionStrategy))
        return new ResetErrorStrategy() { Context = device } as TStrategyType;

      return null;
    }
  }
}
