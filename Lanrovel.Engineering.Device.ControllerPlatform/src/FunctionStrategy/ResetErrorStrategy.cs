/*
 * Resets a device error by writing the parameter at index 10305 first to 0 and then to 1 through
 * the parameter manager service. Failures are traced and reported as false instead of being
 * thrown.
 */
using System;
using Lanrovel.FunctionStrategies.Device;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Engineering.Device.ControllerPlatform.FunctionStrategy
{
	public class ResetErrorStrategy : IResetErrorFunctionStrategy
	{
		private readonly ITracing _tracing;
		public object Context { get; set; }

		public ResetErrorStrategy()
		{
			this._tracing = SystemManager.GetTracing(this);
		}

		/// <summary>
		/// Always reports axis 1, whatever the device.
		/// </summary>
		public int GetAxis(IDevice device)
		{
			return 1;
		}

		public bool ResetError(IDevice device, int axis)
		{
			IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();
			try
			{
				IParameter errorResetParameter = parameterManager.GetParameter(device, new IndexId(10305));
				// A device without this parameter yields false without any trace entry.
				if (errorResetParameter == null)
				{
					return false;
				}
                
                // The 0 write must succeed before the 1 write is attempted, so success means the
                // parameter ended at 1.
                IParameterValue parameterValue = parameterManager.CreateParameterValue(errorResetParameter, (byte)0);
				IParameterResult parameterResult = parameterManager.Write(parameterValue);
				if (parameterResult.HasError)
				{
					this._tracing.Error(parameterResult.Error.ToString());
					return false;
				}

                parameterValue = parameterManager.CreateParameterValue(errorResetParameter, (byte)1);
                parameterResult = parameterManager.Write(parameterValue);
                if (parameterResult.HasError)
                {
                    this._tracing.Error(parameterResult.Error.ToString());
                    return false;
                }
                
                return true;
			}
			catch (Exception exception)
			{
				// Exceptions from the lookup or either write also end as false.
				this._tracing.Exception("Reset error failed", exception);
				return false;
			}
		}
	}
}
