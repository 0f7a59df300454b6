/*
 * Builds a new list of warning sections for Device on each read of WarningSections, from the
 * identification result the connection manager holds for it. With no result the list is empty;
 * otherwise it holds at most one section, the one OldDeviceDescriptionSection.CreateWarningSection
 * returns, if any.
 */
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Gui.Information;
using Lanrovel.Gui.Information.WarningSections;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Services.ConnectionManager;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.ProjectManager;

namespace Lanrovel.AddIn.DeviceRM.FunctionExtensions
{
	internal class DeviceDescriptionStatusExtension : IDeviceDescriptionStatusExtension
	{
		public IDevice Device { get; set; }

		public object Context { get; set; }

		public ICollection<IWarningSection> WarningSections
		{
			get
			{

				List<IWarningSection> list = new List<IWarningSection>();

				// Device is cast explicitly to IConnectableElement, so a device object that does
				// not implement it throws InvalidCastException here.
				IIdentificationResult result = SystemManager.GetService<IConnectionManager>().GetIdentificationResult((IConnectableElement)Device);
				if (null == result)
				{
					return list;
				}


				OldDeviceDescriptionSection oldDeviceDescriptionSection =
					OldDeviceDescriptionSection.CreateWarningSection(Device, result);
				if (null != oldDeviceDescriptionSection)
				{
					list.Add(oldDeviceDescriptionSection);
				}


				return list;
			}
		}
	}
}
