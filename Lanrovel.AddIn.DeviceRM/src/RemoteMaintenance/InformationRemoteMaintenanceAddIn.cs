/*
 * Registers the add-in as a function strategy factory at startup, so the strategy manager can ask
 * it for strategies by context; it supplies no controls. GetFunctionStrategy serves only IDevice
 * contexts whose description has an encoded type with one of two prefixes. For those it returns a
 * new DeviceDescriptionStatusExtension bound to the device when IDeviceDescriptionStatusExtension
 * is requested; every other request gets null.
 */
using Lanrovel.Engineering;
using Lanrovel.Gui.Information;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using System;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.AddIn.DeviceRM.FunctionExtensions;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ConnectionManager;

namespace Lanrovel.AddIn.RemoteMaintenance
{
	/// <summary>
	/// The AddIn object. All functionality needs to start here.
	/// </summary>
	public class InformationRemoteMaintenanceAddIn : IAddIn, IFunctionStrategyFactory
	{

		#region IAddIn Members

		public void StartUpAddIn()
		{

			SystemManager.FunctionStrategyManager.RegisterFunctionStrategyFactory(this);
		}

		public void ShutDownAddIn()
		{
		}

		public Lanrovel.Engineering.ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context)
		{
			return null;
		}

		public IAddInControl GetControl(IAddInControlDescription controlDescription, object context)
		{
			return null;
		}

		public void ReleaseAddInControl(IAddInControl addInControl)
		{
		}


		private static bool IsRemoteMaintenanceDevice(IDevice device)
		{
			var deviceDescription = SystemManager.GetService<IDescriptionManager>().GetDescription(device);
			if (null == deviceDescription)
			{
				return false;
			}

			var type = deviceDescription.Identity.EncodedType;
			if (string.IsNullOrEmpty(type))
			{
				return false;
			}

			// The prefix match ignores case, so "2181f_ABC" qualifies as well. A missing
			// description or an empty encoded type has already returned false.
			return type.StartsWith("2180F_", StringComparison.OrdinalIgnoreCase)
				   || type.StartsWith("2181F_", StringComparison.OrdinalIgnoreCase);
		}
	   

		public TStrategyType GetFunctionStrategy<TStrategyType>(object context) where TStrategyType : class, IFunctionStrategy
		{
			var device = context as IDevice;
			if (null == device)
			{
				return null;
			}

			if (!IsRemoteMaintenanceDevice(device))
			{
				return null;
			}
			// The requested type must equal the interface exactly, so a request for any other
			// interface returns null.
			if (typeof(TStrategyType) == typeof(IDeviceDescriptionStatusExtension))
			{
				return new DeviceDescriptionStatusExtension()
						{
							Device = device
				} as TStrategyType;
			}

			return null;
		}


		#endregion


	}
}
