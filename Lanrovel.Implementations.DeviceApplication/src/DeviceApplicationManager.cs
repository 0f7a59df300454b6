/*
 * Manages device applications for the devices in a project: it reads previews of .lda files,
 * builds or updates the application kept in each device's project data element, creates devices
 * from a preview together with the stored parameter values, and exports a device's application as
 * a package. Collaborating services arrive as injected properties. Device-type specific behaviour
 * is delegated to a strategy from LdaDeviceStrategyFactory, and each caller falls back to a
 * default when no strategy exists. HasDeviceApplication, GetDeviceApplication and
 * StoreDeviceApplication share state through the DeviceApplicationDataElement held by the project
 * manager. StartUp must run before device removals are handled, because it injects services and
 * subscribes to the device manager.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Implementations.DeviceApplication.DeviceStrategies;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.Packages;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.DeviceApplication;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ProjectManager;
using Lanrovel.Services.Packages;
using Lanrovel.Services.Safety;
using Unity;
using Lanrovel.Implementations.DeviceApplication.Properties;
using Lanrovel.Services.Device;
using Lanrovel.SystemManagement.Utilities;

namespace Lanrovel.Implementations.DeviceApplication
{
	/// <summary>
	/// The [Dependency] properties stay null until the container or StartUp's InjectServices fills
	/// them, so service methods depend on that having happened first.
	/// </summary>
	[Component]
	internal class DeviceApplicationManager : IDeviceApplicationManager, IComponent
	{
		/// <summary>
		/// Most service methods bracket their work with EnterService and a LeaveService on each
		/// return path.
		/// </summary>
		private readonly ITracing tracing;

		/// <summary>
		/// Only tracing is set here; the injected services are not available during construction.
		/// </summary>
		public DeviceApplicationManager()
		{
			this.tracing = SystemManager.GetTracing(this);
		}

		#region IDeviceApplicationManager

		[Dependency]
		public IProjectManager ProjectManager { get; set; }

		[Dependency]
		public IDeviceApplicationBuilder DeviceApplicationBuilder { get; set; }

		[Dependency]
		public IParameterManager ParameterManager { get; set; }

		[Dependency]
		public ISafetyManager SafetyManager { get; set; }

		[Dependency]
		public IDependencyManager DependencyManager { get; set; }

		[Dependency]
		public IPackageManager PackageManager { get; set; }

		[Dependency]
		public IDescriptionManager DescriptionManager { get; set; }

		[Dependency]
		public ILxdDescriptionManager LxdDescriptionManager { get; set; }

		[Dependency]
		public IDeviceManager DeviceManager { get; set; }

		[Dependency]
		public IDeviceModuleManager DeviceModuleManager { get; set; }

		[Dependency]
		public IPrivateModuleRepository PrivateModuleRepository { get; set; }

		[Dependency]
		public IModuleRepositoryAccess ModuleRepositoryAccess { get; set; }

		/// <summary>
		/// True once an application has been put into the device's data element, for example by
		/// StoreDeviceApplication.
		/// </summary>
		public bool HasDeviceApplication(IDevice device)
		{
			this.tracing.EnterService(device);

			bool result = this.GetDataElement(device).DeviceApplication != null;

			this.tracing.LeaveService(result);
			return result;
		}

		public IDeviceApplication GetDeviceApplication(IDevice device)
		{
			this.tracing.EnterService(device);

			IDeviceApplication result = this.GetDataElement(device).DeviceApplication;

			this.tracing.LeaveService(result);
			return result;
		}

		/// <summary>
		/// Opens only the preview part of the file through the ElviLia library; an unsuccessful
		/// result yields null, so callers must check for it.
		/// </summary>
		public IDeviceApplicationPreview OpenPreview(FileInfo deviceApplicationFile)
		{
			this.tracing.EnterService(deviceApplicationFile);

			ElviLia.LDAResult<ElviLia.LDAPreview> ldaPreviewResult = ElviLia.LDAPreview.OpenPreview(deviceApplicationFile);
			if (ldaPreviewResult.Success)
			{
				DeviceApplicationPreview result = new DeviceApplicationPreview(deviceApplicationFile, ldaPreviewResult.ResultObject);
				this.tracing.LeaveService(result);
				return result;
			}

			this.tracing.LeaveService(null);
			return null;
		}

		public IDeviceApplication StoreDeviceApplication(IDevice device)
		{
			// Passwords are gathered only when the device has a parameterised safety option for
			// the controlled motor host application; in that case the edit password is always
			// included, while the download and loader passwords stay null unless the safety
			// manager requires them.
			SafetyPasswords safetyPasswords = null;
			if (this.SafetyManager.HasParameterisedSafetyOption(device, HostApplication.ControlledMotor))
			{
				safetyPasswords = new SafetyPasswords
				{
					DownloadPassword = this.SafetyManager.IsDownloadPasswordRequired(device) ? new Password(this.SafetyManager.GetDownloadPassword(device)) : null,
					LoaderPassword = this.SafetyManager.IsLoaderPasswordRequired(device) ? new Password(this.SafetyManager.GetLoaderPassword(device)) : null,
					EditPassword = new Password(this.SafetyManager.GetEditPassword(device))
				};
			}

			IDeviceApplication result;
			DeviceApplicationBuildup deviceApplicationBuildup = new DeviceApplicationBuildup(device);
			// The first store creates a new application and keeps it in the data element, so later
			// calls take the else branch and update that same object instead of replacing it.
			if (!this.HasDeviceApplication(device))
			{
				// DA is inserted or device has only started to be configured
				result = deviceApplicationBuildup.CreateDeviceApplication(safetyPasswords);
				this.GetDataElement(device).DeviceApplication = result;
			}
			else
			{
				// changes already have been made to the existing device application so we merge the current parameter values into it
				result = this.GetDeviceApplication(device);
				deviceApplicationBuildup.CopyParameterValues(result.Parameterset);

				// make changes to safety data, if necessary
				deviceApplicationBuildup.StoreSafetyData(result, safetyPasswords);
			}

			// The device-type strategy sees the result last, after the values and safety data are
			// in place; without a strategy the result is returned as built.
			LdaDeviceStrategyBase strategy = LdaDeviceStrategyFactory.GetStrategy(device);
			if (strategy != null)
			{
				strategy.SavingDeviceApplication(device, result);
			}

			return result;
		}

		/// <summary>
		/// Nothing happens when the device has no data element.
		/// </summary>
		public void SetIsModified(IDevice device)
		{
			DeviceApplicationDataElement dataElement = this.GetDataElement(device);
			if (dataElement != null)
			{
				ProjectManager.SetIsModified(device, dataElement);
			}
		}

		public bool HasDevicePassword(IDeviceApplicationPreview deviceApplicationPreview)
		{
			this.tracing.EnterService(deviceApplicationPreview);

			// Reports only whether the preview carries a password, without reading it through a
			// strategy as VerifyDevicePassword does.
			if (deviceApplicationPreview == null)
			{
				throw new ArgumentNullException("deviceApplicationPreview");
			}

			bool result = deviceApplicationPreview.DevicePassword != null;

			this.tracing.LeaveService(result);
			return result;
		}
		
		/// <summary>
		/// Returns true when no strategy exists for the archive or no device password is stored in
		/// it, so the check fails only when a stored password differs; the comparison is ordinal,
		/// so case and every character must match.
		/// </summary>
		public bool VerifyDevicePassword(IDeviceApplicationPreview deviceApplicationPreview, string password)
		{
			this.tracing.EnterService(deviceApplicationPreview, password);

			bool result = true;

			LdaDeviceStrategyBase strategy = LdaDeviceStrategyFactory.GetStrategy(deviceApplicationPreview);
			if (strategy != null)
			{
				string devicePassword = strategy.ReadDevicePassword(deviceApplicationPreview as DeviceApplicationPreview);
				if (devicePassword != null)
				{
					result = devicePassword.Equals(password, StringComparison.Ordinal);
				}
			}

			this.tracing.LeaveService(result);
			return result;
		}

		/// <summary>
		/// Matches the archive's stored values to the given parameters through a shared
		/// index/subindex key: each parameter id becomes a key through ParameterValue.CreateId, and
		/// each stored value whose Id equals such a key becomes an IParameterValue for that
		/// parameter.
		/// </summary>
		public IEnumerable<IParameterValue> GetFilteredParameterValues(IDeviceApplication deviceApplication, IEnumerable<IParameter> parameters)
		{
			this.tracing.EnterService(deviceApplication, parameters);

			if (deviceApplication == null)
			{
				throw new ArgumentNullException("deviceApplication");
			}

			List<IParameterValue> result = new List<IParameterValue>();
			Dictionary<string, IParameter> parametersById = new Dictionary<string, IParameter>();

			foreach (IParameter parameter in parameters)
			{
				int index;
				int subIndex;

				// Parameters whose id is neither a CodeId nor an IndexId are skipped and never
				// receive a value; a code and subcode fill the same key positions as an index and
				// subindex.
				CodeId codeId = parameter.Id as CodeId;
				IndexId indexId = parameter.Id as IndexId;

				if (codeId != null)
				{
					index = codeId.Code;
					subIndex = codeId.SubCode;
				}
				else if (indexId != null)
				{
					index = indexId.Index;
					subIndex = indexId.SubIndex;
				}
				else
				{
					continue;
				}

				string parameterValueId = ParameterValue.CreateId(index, subIndex);
				// Two parameters that produce the same key make Dictionary.Add throw an
				// ArgumentException.
				parametersById.Add(parameterValueId, parameter);
			}

			foreach (ParameterValue parameterValue in this.DeviceApplicationBuilder.ParametersetBuilder.GetParameterValues(deviceApplication.Parameterset))
			{
				if (parametersById.ContainsKey(parameterValue.Id))
				{
					// An actual value goes into the first value argument and a setpoint value into
					// the second, so one parameter can appear twice in the result, once per
					// target; values with any other target are dropped.
					if (parameterValue.Target == ParameterValueTarget.Actual)
					{
						result.Add(ParameterManager.CreateParameterValue(parametersById[parameterValue.Id], parameterValue.Value, null));
					}

					if (parameterValue.Target == ParameterValueTarget.Setpoint)
					{
						result.Add(ParameterManager.CreateParameterValue(parametersById[parameterValue.Id], null, parameterValue.Value));
					}
				}
			}

			this.tracing.LeaveService(result);
			return result;
		}

		/// <summary>
		/// The checks run in a fixed order, and the first one that fails returns false with its
		/// resource message: wrong preview type, no strategy for the device type, a missing device
		/// description, then any used slot without a module description. Only when all of them pass
		/// does the strategy decide.
		/// </summary>
		public IResult<bool> CanCreateDevice(IDeviceApplicationPreview deviceApplicationPreview)
		{
			this.tracing.EnterService(deviceApplicationPreview);
			DeviceApplicationPreview preview = deviceApplicationPreview as DeviceApplicationPreview;

			if (preview == null)
			{
				IResult<bool> result = new Result<bool>(false, Resources.InvalidLda);
				this.tracing.LeaveService(result);
				return result;
			}

			LdaDeviceStrategyBase strategy = LdaDeviceStrategyFactory.GetStrategy(deviceApplicationPreview);
			if (strategy == null)
			{
				IResult<bool> result = new Result<bool>(false, Resources.DeviceTypeNotSupported);
				this.tracing.LeaveService(result);
				return result;
			}

			if (preview.DeviceDescription == null)
			{
				IResult<bool> result = new Result<bool>(false, Resources.DeviceDescriptionMissing);
				this.tracing.LeaveService(result);
				return result;
			}

			foreach (string slotId in preview.UsedSlots)
			{
				if (preview.GetDeviceModuleDescription(slotId) == null)
				{
					IResult<bool> result = new Result<bool>(false, Resources.DeviceModuleDescriptionMissing);
					this.tracing.LeaveService(result);
					return result;
				}
			}

			IResult<bool> strategyCheck = strategy.CanInsertDevice(preview);
			this.tracing.LeaveService(strategyCheck);
			return strategyCheck;
		}

		public IDevice CreateDevice(IDeviceApplicationPreview deviceApplicationPreview)
		{
			this.tracing.EnterService(deviceApplicationPreview);

			IDevice result = this.CreateDevice(deviceApplicationPreview, true);

			this.tracing.LeaveService(result);
			return result;
		}

		/// <summary>
		/// Turns a preview into a device; the overload without the flag always inserts the device
		/// into the current project.
		/// </summary>
		public IDevice CreateDevice(IDeviceApplicationPreview deviceApplicationPreview, bool insertIntoProject)
		{
			this.tracing.EnterService(deviceApplicationPreview);

			if (deviceApplicationPreview == null)
			{
				throw new ArgumentNullException("deviceApplicationPreview");
			}

			DeviceApplicationPreview preview = deviceApplicationPreview as DeviceApplicationPreview;
			if (preview == null)
			{
				throw new ArgumentException(Resources.ArgumentInvalidType, "deviceApplicationPreview");
			}

			DeviceBuildup deviceBuildup = new DeviceBuildup();
			IDevice result = deviceBuildup.CreateDevice(deviceApplicationPreview);

			if (result != null)
			{
				// Dependency handling is switched off while the archive's values are written, so
				// each write does not trigger dependent changes; it is switched back on afterwards,
				// also when writing throws.
				this.DependencyManager.IsActive = false;
				try
				{
					IDeviceApplication deviceApplication = this.GetDeviceApplication(result);
					// Only parameters the new device actually has are written, using the actual
					// and setpoint values taken from the application stored in the archive.
					IEnumerable<IParameterValue> parameterValues = this.GetFilteredParameterValues(deviceApplication, this.ParameterManager.GetParameters(result));
					this.ParameterManager.Write(parameterValues);
				}
				finally
				{
					this.DependencyManager.IsActive = true;
				}
			}

			// Insertion comes after the values are written, so the project receives the device
			// already parameterised.
			if (insertIntoProject)
			{
				this.ProjectManager.Insert(this.ProjectManager.CurrentProject, result);
			}

			this.tracing.LeaveService(result);
			return result;
		}

		/// <summary>
		/// Stores the device's current application, writes it to a temporary .lda file, and saves
		/// that file as the single module of a new package at packageFile.
		/// </summary>
		public void ExportToLpk(IDevice device, FileInfo packageFile, PackageInformation packageInformation, ModificationToolData modificationToolData)
		{
			this.tracing.EnterService(packageFile, packageInformation, modificationToolData);

			if (packageFile == null)
			{
				throw new ArgumentNullException("packageFile");
			}

			if (packageInformation == null)
			{
				throw new ArgumentNullException("packageInformation");
			}

			IDeviceApplication deviceApplication = this.StoreDeviceApplication(device);

			// The temporary name reuses the package file's stem; for example, a package named
			// Motor.lpk produces Motor.lda in the temporary directory.
			string ldaFileName = string.Format(CultureSettings.InvariantSettings, "{0}.lda", Path.GetFileNameWithoutExtension(packageFile.Name));
			FileInfo ldaFile = SystemManager.TemporaryDirectory.AddFileName(ldaFileName);

			this.DeviceApplicationBuilder.Save(deviceApplication, ldaFile, modificationToolData);

			try
			{
				// Each export gets a new package Guid and package version 1.0; the manifest
				// content marks either a user application template or an application template.
				IPackage package = this.PackageManager.CreatePackage(Guid.NewGuid(), new Version(1, 0));
				package.Manifest.Content = packageInformation.IsUserApplication ? "UserApplicationTemplate" : "ApplicationTemplate";
				package.Manifest.InstallStrategyName = "ApplicationTemplateStrategy";
				package.Manifest.Name = packageInformation.Name;

				// GetPackageDisplayNodes always supplies at least an invariant-culture entry.
				foreach (KeyValuePair<CultureInfo, string[]> displayNodes in this.GetPackageDisplayNodes(device))
				{
					package.Manifest.SetDisplayNodes(displayNodes.Value, displayNodes.Key);
				}

				package.Manifest.Properties["DeviceApplication"] = "True";
				package.Manifest.Properties["ApplicationName"] = packageInformation.Name;
				package.Manifest.Properties["ApplicationVersion"] = packageInformation.Version.ToString();

				this.PackageManager.AddModule(package, ldaFile, new Version(0, 0));
				this.PackageManager.SavePackage(package, packageFile.Directory, packageFile.Name, false);
			}
			finally
			{
				// The temporary .lda is deleted once packaging finishes or throws.
				ldaFile.Delete();
			}
		}

		public Version GetArchiveFormatVersion(IDevice device)
		{
			Version result = new Version(1, 0, 0, 0);

			LdaDeviceStrategyBase strategy = LdaDeviceStrategyFactory.GetStrategy(device);
			if (strategy != null)
			{
				result = strategy.GetArchiveFormatVersion(device);
			}
			
			return result;
		}

		/// <summary>
		/// Without a strategy this returns an empty list rather than null, so callers can enumerate
		/// the result directly.
		/// </summary>
		public IEnumerable<IParameterValue> GetSafetyParameterValues(IDevice device)
		{
			this.tracing.EnterService(device);

			IEnumerable<IParameterValue> result;
			LdaDeviceStrategyBase strategy = LdaDeviceStrategyFactory.GetStrategy(device);
			if (strategy != null)
			{
				result = strategy.GetSafetyParameterValues(device);
			}
			else
			{
				result = new List<IParameterValue>();
			}

			this.tracing.LeaveService(result);
			return result;
		}

		/// <summary>
		/// Compatible means the device has a description with the preview's encoded type, each slot
		/// used by the preview holds a module of the same encoded type, each module on the device
		/// sits in a slot the preview describes, and the strategy, if there is one, agrees. Any
		/// failed step returns false at once.
		/// </summary>
		public bool CheckCompatibility(IDeviceApplicationPreview deviceApplicationPreview, IDevice device)
		{
			if (deviceApplicationPreview == null)
			{
				throw new ArgumentNullException("deviceApplicationPreview");
			}

			if (device == null)
			{
				throw new ArgumentNullException("device");
			}

			// check if head empty or have the same encodedType
			IDeviceDescription deviceDescription = this.DescriptionManager.GetDescription(device);
			if (deviceDescription == null)
			{
				return false;
			}

			if (deviceApplicationPreview.EncodedType != deviceDescription.Identity.EncodedType)
			{
				return false;
			}

			DeviceApplicationPreview deviceApplicationPreviewNew = deviceApplicationPreview as DeviceApplicationPreview;
			if (deviceApplicationPreviewNew == null)
			{
				return false;
			}

			// check compatibility of the slots: modules exist for a slot in the comparison device...
			foreach (string slotId in deviceApplicationPreviewNew.UsedSlots)
			{
				IDeviceModuleDescription deviceModuleDescription = deviceApplicationPreviewNew.GetDeviceModuleDescription(slotId);

				ISlot currentSlot = this.DeviceModuleManager.GetSlot(device, slotId);
				IDeviceModule deviceModule = this.DeviceModuleManager.GetDeviceModule(currentSlot);

				if (deviceModule == null)
				{
					return false;
				}

				IDeviceModuleDescription moduleDescriptionCurrent = this.DescriptionManager.GetDescription(deviceModule);
				if (deviceModuleDescription.Identity.EncodedType != moduleDescriptionCurrent.Identity.EncodedType)
				{
					return false;
				}
			}

			// ...and vice versa
			foreach (IDeviceModule deviceModule in this.DeviceModuleManager.GetDeviceModules(device))
			{
				ISlot slot = this.DeviceModuleManager.GetSlot(deviceModule);
				if (deviceApplicationPreviewNew.GetDeviceModuleDescription(slot.Id) == null)
				{
					return false;
				}
			}

			LdaDeviceStrategyBase strategy = LdaDeviceStrategyFactory.GetStrategy(device);
			if (strategy != null)
			{
				return strategy.CheckCompatibility(deviceApplicationPreviewNew, device);
			}


			return true;
		}

		/// <summary>
		/// Saves a given application rather than storing one first; the strategy hook is skipped
		/// when device is null, but the file is still written.
		/// </summary>
		public void SaveDeviceApplicationFile(IDevice device, IDeviceApplication deviceApplication, FileInfo ldaFile, ModificationToolData toolData)
		{
			this.tracing.EnterService(device, deviceApplication, ldaFile, toolData);

			if (deviceApplication == null)
			{
				throw new ArgumentNullException("deviceApplication");
			}

			if (device != null)
			{
				LdaDeviceStrategyBase strategy = LdaDeviceStrategyFactory.GetStrategy(device);
				if (strategy != null)
				{
					strategy.SavingDeviceApplication(device, deviceApplication);
				}
			}

			this.DeviceApplicationBuilder.Save(deviceApplication, ldaFile, toolData);

			this.tracing.LeaveService();
		}

		public Stream OpenRead(IDeviceApplicationPreview deviceApplicationPreview, string fileName, FileType fileType)
		{
			this.tracing.EnterService(deviceApplicationPreview, fileType);

			if (deviceApplicationPreview == null)
			{
				throw new ArgumentNullException("deviceApplicationPreview");
			}

			DeviceApplicationPreview preview = deviceApplicationPreview as DeviceApplicationPreview;
			if (preview == null)
			{
				throw new ArgumentException(Resources.ArgumentInvalidType, "deviceApplicationPreview");
			}

			ElviLia.LDAPreview ldaPreview = preview.LDAPreview;
			// The file type selects the archive area to read from.
			ElviLia.FileArea fileArea = GetFileArea(fileType);

			Stream result = ldaPreview.OpenFile(fileName, fileArea);

			this.tracing.LeaveService(result);
			return result;
		}

		/// <summary>
		/// Requires both the UpdateLda OEM function and a strategy for the device type; the OEM
		/// check runs first.
		/// </summary>
		public bool CanUpdateDeviceApplicationFile(IDevice device)
		{
			if (!OEMSettings.Functions.IsFunctionAdded("UpdateLda"))
			{
				return false;
			}

			LdaDeviceStrategyBase strategy = LdaDeviceStrategyFactory.GetStrategy(device);
			return strategy != null;
		}

		/// <summary>
		/// File types without a matching case map to FileArea.None instead of throwing.
		/// </summary>
		private static ElviLia.FileArea GetFileArea(FileType fileType)
		{
			switch (fileType)
			{
				case FileType.Custom:
					return ElviLia.FileArea.Custom;
				case FileType.DriveProfile:
					return ElviLia.FileArea.DriveProfile;
				case FileType.Internal:
					return ElviLia.FileArea.Internal;
				default:
					return ElviLia.FileArea.None;
			}
		}

		private DeviceApplicationDataElement GetDataElement(IDevice device)
		{
			return this.ProjectManager.GetDataElement<DeviceApplicationDataElement>(device);
		}

		#endregion IDeviceApplicationManager

		#region IComponent

		/// <summary>
		/// Services are injected only when the system manager is initialised; DeviceManager must be
		/// set by then either way, because the subscription dereferences it.
		/// </summary>
		public void StartUp()
		{
			if (SystemManager.IsInitialized)
			{
				SystemManager.InjectServices(this);
			}

			this.DeviceManager.DevicesRemoved += this.DeviceManagerOnDevicesRemoved;
		}

		#endregion IComponent

		// deletes private repository entries that are associated with the given devices
		private void DeviceManagerOnDevicesRemoved(object sender, DevicesEventArgs e)
		{
			// The whole loop sits inside the try, so an exception on one device is traced and the
			// remaining devices of that batch are not processed.
			try
			{
				foreach (IDevice device in e.Devices)
				{
					// The description file locates the package manifest, and only packages present
					// in the private repository are removed.
					IDeviceDescription deviceDescription = this.DescriptionManager.GetDescription(device);
					FileInfo descriptionFile = this.DescriptionManager.GetDescriptionFile(deviceDescription);
					IPackageManifest packageManifest = this.ModuleRepositoryAccess.GetPackageManifest(descriptionFile);

					if (this.PrivateModuleRepository.Contains(packageManifest))
					{
						this.PrivateModuleRepository.RemovePackage(packageManifest);
					}
				}
			}
			catch (Exception ex)
			{
				this.tracing.Exception(ex);
			}
		}

		/// <summary>
		/// Maps cultures to display node paths for the package manifest. It falls back to a single
		/// invariant entry with the unknown-device text when there is no description file or no
		/// main document matches the device's encoded type. Otherwise the invariant entry holds the
		/// product family and product name, and each culture that has string tables adds its
		/// localized pair.
		/// </summary>
		private Dictionary<CultureInfo, string[]> GetPackageDisplayNodes(IDevice device)
		{
			Dictionary<CultureInfo, string[]> result = new Dictionary<CultureInfo, string[]>
			{
				{ CultureInfo.InvariantCulture, new[] { Resources.UnknownDevice } }
			};

			DorsaVo.LXDDevice lxdDevice = this.LxdDescriptionManager.GetLxd(device);

			FileInfo descriptionFile = GetDescriptionFile(device);
			if (descriptionFile == null)
			{
				return result;
			}

			LanrovelDocumentPackage.LDP ldp = new LanrovelDocumentPackage.LDP();
			ldp.Open(descriptionFile.FullName, FileAccess.Read);
			IList<string> lxdNames = ldp.GetMainDocumentNames();

			DorsaVo.LXDDevice deviceLxdName = null;
			IList<CultureInfo> availableCultures = null;
			// Documents are tried in order and the first whose software identification encoded
			// type equals the device's wins; because of the break, availableCultures holds the
			// cultures of that matching document.
			foreach (string lxdName in lxdNames)
			{
				availableCultures = ldp.GetCulturesOfStringTables(lxdName);
				DorsaVo.LXD lxd = ldp.GetLXD(lxdName, availableCultures);

				if (lxd.Device.Identity.LanrovelSoftwareIdentification.EncodedType == lxdDevice.Identity.LanrovelSoftwareIdentification.EncodedType)
				{
					deviceLxdName = lxd.Device;
					break;
				}
			}

			if (deviceLxdName != null)
			{
				result = new Dictionary<CultureInfo, string[]>
				{
					{ CultureInfo.InvariantCulture, new[] { deviceLxdName.Identity.ProductFamily, deviceLxdName.Identity.ProductName } }
				};

				Dictionary<CultureInfo, string[]> productIdentityStrings = result;

				DorsaVo.LXDLocalizedElement productFamily = deviceLxdName.Identity.ProductFamilyElement;
				DorsaVo.LXDLocalizedElement productName = deviceLxdName.Identity.ProductNameElement;
				foreach (CultureInfo culture in availableCultures)
				{
					productIdentityStrings.Add(culture, new[]
					{
						productFamily.GetLocalizedCDATA(culture),
						productName.GetLocalizedCDATA(culture)
					});
				}

				return productIdentityStrings;
			}
			else
			{
				return result;
			}
		}

		/// <summary>
		/// Returns null when the device has no description, which makes GetPackageDisplayNodes use
		/// its default.
		/// </summary>
		private FileInfo GetDescriptionFile(IDevice device)
		{
			IDeviceDescription deviceDescription = this.DescriptionManager.GetDescription(device);
			return deviceDescription != null ? this.DescriptionManager.GetDescriptionFile(deviceDescription) : null;
		}
	}
}
