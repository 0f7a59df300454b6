/*
 * Answers whether a device type is supported as a safety device, based on a signed
 * SafetyDevices.xml file. On the first IsSupported call the file is located and signature-checked
 * through the base class. It is then reduced to a cached list of EncodedType prefixes whose
 * minimal version for the given host application is met. The other public methods inspect a given
 * file directly, with no caching or signature check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Lanrovel.Engineering;
using Lanrovel.Model.Packages;

namespace Lanrovel.Implementations.Packages.Attributes
{
	class SafetyDevices : PackageAttributesBase
	{
		public SafetyDevices()
		{
			tracing = SystemManager.GetTracing(this);
		}

		/// <summary>
		/// The list is built once, with the application passed on the first call, and reused
		/// afterwards. Matching is by prefix: with "AB12" in the list, "AB12-03" is supported.
		/// </summary>
		public bool IsSupported(string encodedType, HostApplication application)
		{
			if (safetyDevicesEncodedTypes == null)
			{
				ReadSafetyDevicesFile(application);
			}

			foreach (var encodedSafetyDevice in safetyDevicesEncodedTypes)
			{
				if (encodedType.StartsWith(encodedSafetyDevice))
				{
					return true;
				}
			}
			return false;
		}

		public bool IsValidFile(FileSystemInfo fileSystemInfo)
		{
			var file = fileSystemInfo as FileInfo;
			return file != null && OpenPackageAttributesFile(file, SafetyDevicesElementName) != null;
		}

		public Version GetFileVersion(FileSystemInfo fileSystemInfo)
		{
			var file = fileSystemInfo as FileInfo;
			if (file != null)
			{
				var doc = OpenPackageAttributesFile(file, SafetyDevicesElementName);
				if (doc == null || doc.DocumentElement == null)
				{
					return null;
				}

				return GetDocumentVersion(doc.DocumentElement);
			}
			return null;
		}

		public string GetSignatureData(FileInfo file)
		{
			tracing.EnterMethod(file);
			var doc = OpenPackageAttributesFile(file, SafetyDevicesElementName);
			string result = null;
			if (doc?.DocumentElement != null)
			{
				result = GetSignatureData(doc.DocumentElement);
			}
			tracing.LeaveMethod(result);
			return result;
		}

		/// <summary>
		/// For each SafetyDevice element in document order, appends EncodedType, then
		/// MinimalEasyStarterVersion, then MinimalPlcDesignerVersion, so the signature covers both
		/// version attributes whichever application reads the file.
		/// </summary>
		protected override string GetSignatureData(XmlElement documentElement)
		{
			tracing.EnterMethod(documentElement);
			if (documentElement != null)
			{
				var builder = new StringBuilder();
				var safetyDeviceElements = documentElement.SelectNodes(SafetyDeviceElementName);
				if (safetyDeviceElements != null)
				{
					foreach (var safetyDevice in safetyDeviceElements)
					{
						var safetyDeviceElem = safetyDevice as XmlElement;
						builder.Append(safetyDeviceElem.GetAttribute(EncodedTypeAttributeName));
						builder.Append(safetyDeviceElem.GetAttribute(MinimalEasyStarterVersionAttribute));
						builder.Append(safetyDeviceElem.GetAttribute(MinimalPlcDesignerVersionAttribute));
					}
				}
				tracing.LeaveMethod(builder.ToString());
				return builder.ToString();
			}
			tracing.LeaveMethod();
			return null;
		}

		private void ReadSafetyDevicesFile(HostApplication application)
		{
			// Assigned before any check, so a failed read is not retried: a missing file, wrong
			// root or bad signature leaves the list empty and every type unsupported.
			safetyDevicesEncodedTypes = new List<string>();
			var moduleFile = Open(SafetyDevicesFileName);
			if (moduleFile == null)
			{
				return;
			}

			var doc = OpenPackageAttributesFile(moduleFile, SafetyDevicesElementName);
			if (doc?.DocumentElement == null)
			{
				return;
			}

			if (!CheckSignature(doc.DocumentElement))
			{
				return;
			}

			var safetyDeviceElements = doc.DocumentElement.SelectNodes(SafetyDeviceElementName);
			if (safetyDeviceElements != null)
			{
				foreach (var deviceElement in safetyDeviceElements)
				{
					var element = deviceElement as XmlElement;
					// Any application other than EasyStarter is checked against the PlcDesigner
					// attribute.
					var versionAttribute = application == HostApplication.EasyStarter ? MinimalEasyStarterVersionAttribute : MinimalPlcDesignerVersionAttribute;
					var version = element.GetAttribute(versionAttribute);
					// An empty version attribute excludes the device here, whereas an empty
					// minimum in the offline packages file counts as met.
					if (!string.IsNullOrEmpty(version) && CheckApplicationVersion(application, version))
					{
						var encodedType = element.GetAttribute(EncodedTypeAttributeName);
						if (!string.IsNullOrEmpty(encodedType))
						{
							safetyDevicesEncodedTypes.Add(encodedType);
						}
					}
				}
			}
		}

		// diagnostics
		private readonly ITracing tracing;

		// persistence, file format definition
		private const string SafetyDevicesFileName = "SafetyDevices.xml";
		private const string SafetyDevicesElementName = "SafetyDevices";
		private const string SafetyDeviceElementName = "SafetyDevice";
		private const string EncodedTypeAttributeName = "EncodedType";

		// resources
		private List<string> safetyDevicesEncodedTypes;
	}
}
