namespace Lanrovel.AddIn.DeviceIPC.FunctionExtentions
{
    #region Using Directives

    using System;
    using System.Runtime.CompilerServices;

    using global::Engineering.ComponentModel.FunctionStrategies;

    using Lanrovel.AddIn.DeviceIPC.FunctionExtensions;
    using Lanrovel.FunctionExtensions.ParameterMenu;
    using Lanrovel.FunctionExtensions.ServiceDataUpload;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.ConnectionManager;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.GciManager;
    using Gui.ParameterList;
    using Gui.Information;

    #endregion

    /// <summary>
    /// Function strategy factory for Hardware XML Extensions.
    /// </summary>
    internal class FunctionStrategyFactory : IFunctionStrategyFactory
    {
		#region Fields
		private readonly Func<object, bool> isMatchingDeviceType;
		#endregion

		#region Constructor
		public FunctionStrategyFactory(Func<object, bool> isMatchingDeviceType)
		{
			this.isMatchingDeviceType = isMatchingDeviceType;
		}
		#endregion

		#region IFunctionStrategyFactory Members

		/// <summary>
		/// Gets function strategy by demanded type if device is matching device type for hardware xml extensions.
		/// </summary>
		/// <typeparam name="TStrategyType">The demanded type (e. g. IConfigFileExtension).</typeparam>
		/// <param name="context">The context</param>
		/// <returns>Instance of demanded type if device is matching device type otherwise null.</returns>
		public TStrategyType GetFunctionStrategy<TStrategyType>(object context) where TStrategyType : class, IFunctionStrategy
		{
			// The device-type check runs before any strategy is created, so other devices always
			// get null.
			if (!this.isMatchingDeviceType(context))
			{
				return null;
			}

		    if (typeof(TStrategyType) == typeof(ILogbookFunctionExtension))
		    {
		        // The as cast cannot fail here because the requested type was matched just above.
		        return new LogbookFunctionExtensionIPC { Context = context } as TStrategyType;
		    }

		    if (typeof(TStrategyType) == typeof(IParameterListExtension))
		    {
		        return new ParameterListExtension { Context = context } as TStrategyType;
		    }

            if (typeof(TStrategyType) == typeof(IDeviceDescriptionStatusExtension))
		    {
				// Here the context is cast directly, so a context that is not an IDevice throws
				// InvalidCastException instead of giving null.
				return new DeviceDescriptionStatusExtension { Device = (IDevice)context } as TStrategyType;
		    }

            if (typeof(TStrategyType) == typeof(IParameterMenuExtension))
            {
                return new ParameterMenuExtension()
                {
                    Context = context
                } as TStrategyType;
            }

			// Unsupported strategy types give null, and callers must handle that.
			return null;
		}
		#endregion
    }
}
