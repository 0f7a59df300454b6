/*
 * Collects the description warnings for a 9400 device. The WarningSections getter fetches the
 * connection's identification result and returns an empty list when there is none. Otherwise it
 * adds at most one application warning, either a missing IdInfo.dat or no matching user
 * description. Any old-description and module-description sections returned by their factories
 * follow.
 */
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Gui.Information;
using Lanrovel.Gui.Information.WarningSections;
using Lanrovel.Model.Device;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.GciManager;

namespace Lanrovel.AddIn.Device9400.FunctionExtensions
{
	internal class DeviceDescriptionStatusExtension : IDeviceDescriptionStatusExtension
	{
		#region IFunctionStrategy Members

		public IDevice Device { get; set; }

		public object Context { get; set; }

		#endregion

		#region IDeviceDescriptionStatusExtension Members

		/// <inheritdoc cref="IDeviceDescriptionStatusExtension.WarningSections"/>
		public ICollection<IWarningSection> WarningSections
		{
			get
			{
				// A new list is built on every read, so callers get the current state each time.
				var warningSections = new List<IWarningSection>();
				var identificationResult = SystemManager.GetService<IConnectionManager>().GetIdentificationResult(Device);
				if (identificationResult == null) return warningSections;
				if (!CheckApplication(Device))
				{
					// When no GCI connection can be opened the file counts as present, so the
					// warning becomes NoMatchingUserDescriptionSection.
					if (!CheckIdInfoFileExists(identificationResult.Connection))
					{
						warningSections.Add(new IdInfoDatMissingSection());
					}
					else
					{
						warningSections.Add(new NoMatchingUserDescriptionSection());
					}
				}
				IWarningSection section = OldDeviceDescriptionSection.CreateWarningSection(Device, identificationResult);
				if (section != null)
				{
					warningSections.Add(section);
				}
				section = DeviceModuleDescriptionSection.CreateWarningSection(Device, identificationResult);
				if (section != null)
				{
					warningSections.Add(section);
				}
				return warningSections;
			}
		}

		#endregion

		#region private functions

		/// <summary>
		/// Opens its own GCI connection for the check and closes it again. It returns true without
		/// checking when no connection is available.
		/// </summary>
		private static bool CheckIdInfoFileExists(Model.Communication.IConnection connection)
		{
			var gciManager = SystemManager.GetService<IGciManager>();
			var conn = gciManager.GetGciConnection(connection);
			if (conn == null) return true;

			var result = gciManager.FileExists(conn, @"Device:\NVM\Projects\AP00001\IdInfo.dat");
			gciManager.CloseConnection(conn);
			return result;
		}

		/// <summary>
		/// True when the device does not support applications, or when it does and an application
		/// is found; false only when an application is supported but missing.
		/// </summary>
		private static bool CheckApplication(IDevice device)
		{
			var applicationManager = SystemManager.GetService<IApplicationManager>();
			return !applicationManager.ApplicationSupportedBy(device) ||
			       applicationManager.GetApplication(device) != null;
		}
		#endregion
	}
}
