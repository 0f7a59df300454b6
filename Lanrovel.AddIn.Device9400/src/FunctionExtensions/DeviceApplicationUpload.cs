/*
 * Builds a device application file from the data uploaded from a device whose description's
 * encoded type begins with "E94". CanUploadDeviceApplication gates the function and
 * GetDeviceApplicationUploadTransfer creates the transfer. SetWriteOptions asks once, through a
 * dialog, for export options shared by all pending upload transfers. WriteDeviceApplicationFile
 * then assembles the result. It reads HWConfig.xml, IdInfo.dat and Par000.psf from the transfer's
 * upload folder and builds one parameterset with device and module identification plus parameter
 * values. It then adds a loader configuration, the folder's files and the safety files, and saves
 * everything through the injected DeviceApplicationBuilder. ExportOptions must be set before
 * writing, because the write reads it without a null check.
 */
using Lanrovel.AddIn.Device9400.DeviceFiles;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.AddIn.Device9400.ApplicationUpload;
using Lanrovel.Engineering;
using Lanrovel.Gui.DataTransfer;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using IO = System.IO;
using Unity;
using Lanrovel.Services.DeviceApplication;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using DorsaVo;
using Lanrovel.Services.Device;
using Lanrovel.Model.Device;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Services.Safety;
using Lanrovel.Gui.Information;

namespace Lanrovel.AddIn.Device9400.FunctionExtensions
{
	public class DeviceApplicationUpload : IDeviceApplicationUpload
	{
		#region Constructor
		public DeviceApplicationUpload()
		{
			// Fills the [Dependency] properties below; WriteDeviceApplicationFile and its helpers
			// use them, so they must be set before any write.
			SystemManager.InjectServices(this);        
		}
		#endregion

		#region Stub
		/// <summary>
		/// Result of reading HWConfig.xml: the matched device description, which stays null when no
		/// description matches, and the module descriptions keyed by slot names such as
		/// Slot_ExtensionModule_1.
		/// </summary>
		private class HwConfigDescriptions
		{
		public IDeviceDescription DeviceDescription { get; set; }
		public IDictionary<string, IDeviceModuleDescription> DeviceModuleDescriptions { get; } = new Dictionary<string, IDeviceModuleDescription>();
		}
		#endregion

		#region Injection
		[Dependency]
		public ICodeParameterManager ParameterManager { get; set; }

		[Dependency]
		public IDeviceApplicationBuilder DeviceApplicationBuilder { get; set; }

		[Dependency]
		public IApplicationController ApplicationController { get; set; }

		[Dependency]
		public IConnectionManager ConnectionManager { get; set; }

		[Dependency]
		public ILxdDescriptionManager LxdDescriptionManager { get; set; }

		[Dependency]
		public IDescriptionManager DescriptionManager { get; set; }

		[Dependency]
		public IDeviceModuleManager DeviceModuleManager { get; set; }

		[Dependency]
		public ISafetyManager SafetyManager { get; set; }
		#endregion

		#region IFunctionStrategy Members
		public object Context { get; set; }
		#endregion

		#region IDeviceApplicationUpload Members
		public bool CanUploadDeviceApplication(IDevice device)
		{
			// A device with description warnings is rejected before its description is fetched;
			// otherwise the encoded type must begin with "E94", compared case-insensitively.
			if (!DescriptionInformation.HasDescriptionWarnings(device))
			{
				var description = SystemManager.GetService<IDescriptionManager>().GetDescription(device);
				return description.Identity.EncodedType.StartsWith("E94", StringComparison.InvariantCultureIgnoreCase);
			}
			return false;
		}

		public ITransfer GetDeviceApplicationUploadTransfer(IDevice device)
		{
			return new DeviceApplicationUploadTransfer(device);
		}

		public bool SetWriteOptions(ITransfer transfer, IEnumerable<ITransfer> transfers, IWin32Window owner)
		{
			// Non-upload transfers, and uploads whose options are already set, pass without a
			// dialog. Because one dialog assigns options to every upload transfer in the batch,
			// the calls for the remaining transfers return here.
			var t = transfer as DeviceApplicationUploadTransfer;
			if (t == null) return true;
			if (t.ExportOptions != null) return true;
			var transferList = transfers.OfType<DeviceApplicationUploadTransfer>().ToList();
			using (var form = new WriteApplicationFileOptionsForm())
			{
				form.Initialize(transferList);
				// Cancelling returns false and leaves every transfer's ExportOptions null; on OK
				// each transfer gets its own CreateOptions result.
				if (form.ShowDialog(owner) == DialogResult.OK)
				{
					foreach (var transferItem in transferList)
					{
						transferItem.ExportOptions = form.CreateOptions();
					}
					return true;
				}
			}
			return false;
		}

		public void WriteDeviceApplicationFile(ITransfer transfer, IO.FileInfo file)
		{
			// The transfer must be a DeviceApplicationUploadTransfer, because the cast throws
			// otherwise. The upload folder must hold HWConfig.xml and Par000.psf, and the device
			// needs a connection.
			var device = transfer.Device;
			var upload = (DeviceApplicationUploadTransfer)transfer;
			var deviceApplication = DeviceApplicationBuilder.CreateDeviceApplication();
			var parametersetBuilder = DeviceApplicationBuilder.ParametersetBuilder;
			// All identification, the checksum property and all parameter values go into this one
			// parameterset, which is added to the application once complete.
			var i01Parameterest = parametersetBuilder.CreateParameterset(AddressType.DeviceApplication);
			var hwConfig = GetDescriptionsFromHwConfig(upload);
			// device1 is used again below to supply the encoded type and version for the loader
			// configuration.
			var device1 = LxdDescriptionManager.GetLxdElement(hwConfig.DeviceDescription) as LXDDevice;
			parametersetBuilder.AddDeviceIdentification(i01Parameterest, device1);
			foreach (var module in hwConfig.DeviceModuleDescriptions)
			{
				var slot = module.Key;
				var desc = LxdDescriptionManager.GetLxdElement(module.Value) as LXDDeviceModuleBase;
				parametersetBuilder.AddDeviceModuleIdentification(i01Parameterest, slot, desc);
			}
			// The checksum property is optional; it is added only when IdInfo.dat exists and has
			// an ApplParDescCheckSum element.
			var programDescriptionProperty = GetApplParDescCheckSumFromIdInfoDat(upload.UploadFolder);
			if (programDescriptionProperty != null)
			{
				parametersetBuilder.AddProgramDescriptionProperty(i01Parameterest, "ApplParDescCheckSum", programDescriptionProperty);
			}
			// Values start from the transfer's uploaded values keyed by Id. Entries read from
			// Par000.psf then overwrite or add under the same Id, so the file's value wins when
			// both hold a parameter.
			var parameterValues = GetApplicationBuilderParameterValues(upload.ParameterValues);
			AddSavedParameterValues(upload, parameterValues);
			parametersetBuilder.SetParameterValues(i01Parameterest, parameterValues.Values);
			DeviceApplicationBuilder.AddParametersetFile(deviceApplication, i01Parameterest);
			var connection = ConnectionManager.GetConnection(device);
			DeviceApplicationBuilder.SetConnection(deviceApplication, new ConnectionInformation(connection.Id, connection.Channel.Id));
			var loaderConfigurationBuilder = DeviceApplicationBuilder.LoaderConfigurationBuilder;
			var devDescIdentity = device1.Identity.LanrovelSoftwareIdentification;
			// The loader configuration is keyed by the device description's software
			// identification, not by the product type read from HWConfig.
			var loaderConfig = loaderConfigurationBuilder.Create(devDescIdentity.EncodedType, devDescIdentity.Version);
			foreach (var module in hwConfig.DeviceModuleDescriptions)
			{
				var slot = module.Key;
				var encodedType = module.Value.Identity.EncodedType;
				var version = module.Value.Identity.Version.ToString();
				// Slot keys that are not recognised stay ModuleSlot.Unknown. For example, the
				// empty key that GetDescriptionsFromHwConfig gives a module of unknown type lands
				// here.
				var moduleSlot = ModuleSlot.Unknown;
				if (slot == "Slot_ExtensionModule_1")
				{
					moduleSlot = ModuleSlot.ExtensionModule1;
				}
				else if (slot == "Slot_ExtensionModule_2")
				{
					moduleSlot = ModuleSlot.ExtensionModule2;
				}
				else if (slot == "Slot_MemoryModule")
				{
					moduleSlot = ModuleSlot.MemoryModule;
				}
				else if (slot == "Slot_SafetyModule")
				{
					moduleSlot = ModuleSlot.SafetyModule;
				}
				loaderConfigurationBuilder.AddDeviceModule(loaderConfig, moduleSlot, encodedType, version);
			}
			loaderConfigurationBuilder.ExcludeCommunicationParameter(loaderConfig, upload.ExportOptions.ExcludeCommunicationParameters);
			loaderConfigurationBuilder.ExcludeMotorParameter(loaderConfig, upload.ExportOptions.ExcludeMotorParameters);
			if (upload.HasSafetyData)
			{
				// Safety parameters are excluded whenever the device does not support safety,
				// regardless of the option. For example, DeviceSupportsSafety false with
				// ExcludeSafeParameters false still passes true.
				loaderConfigurationBuilder.ExcludeSafetyParameter(loaderConfig, !upload.DeviceSupportsSafety || upload.ExportOptions.ExcludeSafeParameters);
				// The first name is the one SafePar.ssf gets after the rename further down, so the
				// configuration names the file as it is stored.
				loaderConfigurationBuilder.AddSafetyFile(loaderConfig, "SafetyParameters.bin", "SafePar.ssf");
				loaderConfigurationBuilder.AddSafetyFile(loaderConfig, "SafePWD.pwd", "SafePWD.pwd");
			}
			DeviceApplicationBuilder.AddLoaderConfigurationFile(deviceApplication, loaderConfig);
			// Every file of the upload folder is added as Internal. Par000.psf is swapped for a
			// filtered copy when communication or motor parameters are excluded.
			foreach (var fileName in upload.UploadFolder.GetFiles())
			{
				var myFileName = fileName;
				if (fileName.Name.Equals("Par000.psf"))
				{
					myFileName = SavePar000Psf(fileName, device, upload.ExportOptions.ExcludeCommunicationParameters, upload.ExportOptions.ExcludeMotorParameters);
				}
				DeviceApplicationBuilder.AddFile(deviceApplication, myFileName, FileType.Internal);
			}
			if (upload.HasSafetyData)
			{
				var safeParFile = new IO.FileInfo(IO.Path.Combine(upload.SafetyFolder.FullName, "SafePar.ssf"));
				// The rename changes the safety folder on disk, so SafePar.ssf is gone afterwards.
				// FileInfo.MoveTo throws if SafetyParameters.bin already exists there.
				safeParFile.MoveTo(IO.Path.Combine(upload.SafetyFolder.FullName, "SafetyParameters.bin"));
				foreach (var fileName in upload.SafetyFolder.GetFiles())
				{
					DeviceApplicationBuilder.AddFile(deviceApplication, fileName, FileType.External);
				}
				// The loader password from the export options is turned into password content that
				// is stored as the external file Loader.pwd.
				var pwd = SafetyManager.CalculateSafetyPassword(upload.ExportOptions.LoaderPassword);
				DeviceApplicationBuilder.AddFile(deviceApplication, pwd, FileType.External, "Loader.pwd");
			}
			// Records which tool produced the file: the application's name, its version and its
			// display name.
			var applicationData = new ModificationToolData(ApplicationController.ApplicationName, ApplicationController.ApplicationVersion)
			{
				ToolInformation = ApplicationController.ApplicationDisplayName
			};
			DeviceApplicationBuilder.Save(deviceApplication, file, applicationData);
		}

		#endregion

		#region private helper members
	/// <summary>
	/// Returns the source file unchanged when neither exclusion flag is set, or when reading or
	/// classification yields null. Otherwise it writes the classified values to a new Par000.psf in
	/// a fresh GUID-named subfolder of the temporary directory and returns that file.
	/// IDeviceApplicationData decides which values remain, based on the same two flags.
	/// </summary>
	private static IO.FileInfo SavePar000Psf(IO.FileInfo sourceFile, IDevice device, bool excludeCommunicationParameters , bool excludeMotorParameters)
	{
		if (!excludeCommunicationParameters && !excludeMotorParameters)
		{
		return sourceFile;
		}


		var psfFileReader = new PsfFileReader();
		IEnumerable<IParameterValue> allParameterValues;
		using (var inputFile = IO.File.OpenRead(sourceFile.FullName))
		{
		var parameterValueReader = new IO.BinaryReader(inputFile);
		allParameterValues = psfFileReader.ReadLesParameterValues(parameterValueReader, device);
		parameterValueReader.Close();
		inputFile.Close();
		}
		if (allParameterValues == null)
		{
		return sourceFile;
		}

		var classifiedParameterValues = SystemManager.GetService<IDeviceApplicationData>().ClassifyParameterValues(device, allParameterValues,excludeCommunicationParameters,excludeMotorParameters);

		if (classifiedParameterValues == null)
		{
		return sourceFile;
		}

		// A new GUID folder each call keeps repeated writes from sharing one output file.
		var fileName = IO.Path.Combine(SystemManager.TemporaryDirectory.CreateSubdirectory(Guid.NewGuid().ToString()).FullName, "Par000.psf");
		var memory = new IO.MemoryStream();
		var memoryWriter = new IO.BinaryWriter(memory);
		var psfFileWriter = new PsfFileWriter();
		psfFileWriter.WriteParametersetFile(memoryWriter, device, classifiedParameterValues);
		// The set is serialised fully into memory first; the position is rewound so that CopyTo
		// starts at the first byte.
		memory.Position = 0;
		using (var output = IO.File.OpenWrite(fileName))
		{
		memory.CopyTo(output);
		output.Close();
		}
		memory.Close();
		return new IO.FileInfo(fileName);
	}

		private static string GetApplParDescCheckSumFromIdInfoDat(IO.DirectoryInfo directory)
		{
			if (directory == null) return null;
			// Refresh drops cached state so that Exists reflects the folder as it is now.
			directory.Refresh();
			if (!directory.Exists) return null;
			var idInfoFiles = directory.GetFiles("IdInfo.dat");
			if (idInfoFiles.Length == 0) return null;
			if (!idInfoFiles[0].Exists) return null;
			var doc = new XmlDocument();
			doc.Load(idInfoFiles[0].FullName);
			// The relative XPath looks only at direct children of the root element. A missing
			// Value attribute makes GetAttribute return an empty string, which is non-null and is
			// still added as the property.
			var checkSumNode = doc.DocumentElement?.SelectSingleNode("ApplParDescCheckSum") as XmlElement;
			if (checkSumNode == null) return null;
			return checkSumNode.GetAttribute("Value");
		}

		/// <summary>
		/// Each Parameter must be an ICodeParameter, because the cast throws otherwise. Each Value
		/// must be non-null, since its runtime type is recorded. Two values with the same Id make
		/// Add throw.
		/// </summary>
		private static IDictionary<string, ParameterValue> GetApplicationBuilderParameterValues(IEnumerable<IParameterValue> parameterValues)
		{
			var applicationBuilderParameterValues = new Dictionary<string, ParameterValue>();
			foreach (var parameterValue in parameterValues)
			{
				var codeParameter = (ICodeParameter)parameterValue.Parameter;
				var paramValue = new ParameterValue(codeParameter.Code, codeParameter.SubCode, parameterValue.Value, parameterValue.Value.GetType());
				applicationBuilderParameterValues.Add(paramValue.Id, paramValue);
			}
			return applicationBuilderParameterValues;
		}

		private HwConfigDescriptions GetDescriptionsFromHwConfig(DeviceApplicationUploadTransfer upload)
		{
			var descriptions = new HwConfigDescriptions();
			var fileInfo = new IO.FileInfo(IO.Path.Combine(upload.UploadFolder.FullName, "HWConfig.xml"));
			var doc = new XmlDocument();
			doc.Load(fileInfo.FullName);
			var devNode = doc.DocumentElement["Device"];
			var type = devNode.GetAttribute("ProductType");
			var version = new Version(int.Parse(devNode.GetAttribute("ExternalReleaseNumber"), CultureInfo.InvariantCulture),
				int.Parse(devNode.GetAttribute("ExternalLevelNumber"), CultureInfo.InvariantCulture),
				int.Parse(devNode.GetAttribute("InternalReleaseNumber"), CultureInfo.InvariantCulture),
				int.Parse(devNode.GetAttribute("InternalLevelNumber"), CultureInfo.InvariantCulture));
			foreach (var description in DescriptionManager.DeviceDescriptions)
			{
				if (description.Identity.EncodedType == type && description.Identity.Version == version)
				{
					descriptions.DeviceDescription = description;
					break;
				}
			}
			foreach (XmlElement moduleNode in devNode["DeviceModules"].ChildNodes)
			{
				type = moduleNode["ProductKey"].InnerText;
				version = new Version(moduleNode["Version"].InnerText);
				var moduleType = moduleNode["Type"].InnerText;
				var moduleSlot = moduleNode["Slot"].InnerText;
				// An extension module whose Slot is anything but "1" goes to
				// Slot_ExtensionModule_2. Unknown module types keep the empty key, and a second
				// module with the same key makes Add throw.
				var slot = "";
				if (moduleType == "ExtensionModule9400")
				{
					if (moduleSlot == "1")
					{
						slot = "Slot_ExtensionModule_1";
					}
					else
					{
						slot = "Slot_ExtensionModule_2";
					}
				}
				else if (moduleType == "MemoryModule9400")
				{
					slot = "Slot_MemoryModule";
				}
				else if (moduleType == "SafetyModule9400")
				{
					slot = "Slot_SafetyModule";
				}
				// Modules are matched only among the descriptions for the device found above, and
				// only on their first three version parts. For example, 1.2.3 in HWConfig matches
				// a description of 1.2.3.7. Version.ToString(3) throws for versions with fewer
				// than three parts, and modules without a match are skipped.
				foreach (var description in DescriptionManager.GetDeviceModuleDescriptions(descriptions.DeviceDescription))
				{
					if (description.Identity.EncodedType == type && description.Identity.Version.ToString(3) == version.ToString(3))
					{
						descriptions.DeviceModuleDescriptions.Add(slot, description);
						break;
					}
				}
			}
			return descriptions;
		}

		/// <summary>
		/// Reads the original Par000.psf from the upload folder, not the filtered copy. A value is
		/// kept only when the device has a code parameter at that address and subaddress and the
		/// created value is valid; it then replaces any entry with the same Id.
		/// </summary>
		private void AddSavedParameterValues(DeviceApplicationUploadTransfer upload, IDictionary<string, ParameterValue> applicationBuilderParameterValues)
		{
			var par000Psf = new IO.FileInfo(IO.Path.Combine(upload.UploadFolder.FullName, "Par000.psf"));
			using (var reader = new IO.BinaryReader(par000Psf.OpenRead()))
			{
				var psfFileReader = new PsfFileReader();
				foreach (var pv in psfFileReader.ReadDeviceApplicationParameterValues(reader, upload.Device))
				{
					var deviceParameter = ParameterManager.GetCodeParameter(upload.Device, pv.Address, pv.SubAddress);  //ICodeParameter
					if (deviceParameter != null)
					{
						var dpv = ParameterManager.CreateParameterValue(deviceParameter, null, pv.Value);
						if (dpv != null)
						{
							if (dpv.IsValid)
							{
								var paramValue = new ParameterValue(pv.Address, pv.SubAddress, dpv.Value, dpv.Value.GetType());
								applicationBuilderParameterValues[pv.Id] = paramValue;
							}
						}
					}
				}
			}
		}
		#endregion
	}
}
