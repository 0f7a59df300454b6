/*
 * Decides which installed packages count as offline packages, using a signed OfflinePackages.xml
 * list. Reset rebuilds the list. The file comes from an installed attributes package, or else from
 * the running assembly's directory, and is dropped unless its root element is right and its RSA
 * signature verifies. Each ProductFamily whose minimal EasyStarter version is met contributes its
 * Include module patterns, and every installed package with a module name matching one of them is
 * recorded. IsOfflinePackage answers only from that recorded list, so it returns false for
 * everything until Reset has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Lanrovel.Engineering;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;
using System.Xml;

namespace Lanrovel.Implementations.Packages.Attributes
{
	class OfflinePackages : PackageAttributesBase
	{
		public OfflinePackages()
		{
			tracing = SystemManager.GetTracing(this);
		}

		/// <summary>
		/// False for a null manifest; otherwise it checks whether the list holds a manifest that
		/// the last Reset recorded.
		/// </summary>
		public bool IsOfflinePackage(IPackageManifest packageManifest)
		{
			if (packageManifest == null)
			{
				return false;
			}
			return offlinePackages.Contains(packageManifest);
		}

		/// <summary>
		/// True only when the file loads as XML with an OfflinePackages root; a directory or any
		/// load failure gives false, and no signature or version check is made.
		/// </summary>
		public static bool IsOfflinePackagesFile(FileSystemInfo file)
		{
			return OpenPackageAttributesFile(file as FileInfo, OfflinePackagesElement) != null;
		}

		/// <summary>
		/// Null when the file is missing or unreadable, has a different root, or has no parseable
		/// DocumentVersion attribute; only a null argument throws.
		/// </summary>
		public Version GetOfflinePackagesFileVersion(FileSystemInfo file)
		{
			if (file == null)
			{
				throw new ArgumentNullException("file");
			}

			if (!file.Exists)
			{
				return null;
			}

			var doc = OpenPackageAttributesFile(file as FileInfo, OfflinePackagesElement);
			if (doc == null || doc.DocumentElement == null)
			{
				return null;
			}

			return GetDocumentVersion(doc.DocumentElement);
		}

		public string GetSignatureData(FileInfo offlinePackagesFile)
		{
			tracing.EnterMethod(offlinePackagesFile);
			var doc = OpenPackageAttributesFile(offlinePackagesFile, OfflinePackagesElement);
			string result = null;
			if (doc?.DocumentElement != null)
			{
				result = GetSignatureData(doc.DocumentElement);
			}
			tracing.LeaveMethod(result);
			return result;
		}

		public void Reset()
		{
			ReadOfflinePackagesFile();
		}

		private void ReadOfflinePackagesFile()
		{
			// Clearing first means that a missing, unreadable or badly signed file leaves no
			// package marked offline.
			offlinePackages.Clear();
			var moduleFile = GetModuleFile(OfflinePackagesFileName);

			// if the OfflinePackages.xml file is not part of an installed package, then try to find it in the assembly path
			if (moduleFile == null)
			{
                
				try
				{
					var assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
					if (assemblyPath == null)
					{
						return;
					}
					var moduleFilePath = Path.Combine(assemblyPath, OfflinePackagesFileName);
					if (File.Exists(moduleFilePath))
					{
						moduleFile = new FileInfo(moduleFilePath);
					}
				}
				catch (Exception e)
				{
					tracing.Exception(e);
				}
			}

			var doc = OpenPackageAttributesFile(moduleFile, OfflinePackagesElement);
			if (doc?.DocumentElement == null)
			{
				return;
			}
			
			// The signature covers the string built by GetSignatureData below, so changing any
			// ProductFamily version or Include module in the file makes it fail.
			if (!CheckSignature(doc.DocumentElement))
			{
				return;
			}

			var productFamilyElements = doc.DocumentElement.SelectNodes(ProductFamilyElement);
			if (productFamilyElements != null)
			{
				// Declared outside the family loop, so each accepted family adds its patterns to
				// those of the families accepted before it, and ReadPackages runs again with the
				// larger list.
				var moduleRe = new List<string>();
				foreach (var productFamilyElement in productFamilyElements)
				{
					var productFamilyElem = productFamilyElement as XmlElement;
					var version = productFamilyElem.GetAttribute(MinimalEasyStarterVersionAttribute);
					// A missing or unparseable minimal version counts as met; a parseable one is
					// met only if the installed EasyStarter version is found and is at least that
					// value.
					if (CheckApplicationVersion(HostApplication.EasyStarter, version))
					{
						var includeElements = productFamilyElem.SelectNodes(IncludeElement);
						if (includeElements != null)
						{
							foreach (var includeElement in includeElements)
							{
								var moduleName = ((XmlElement) includeElement).GetAttribute(ModuleAttribute);
								if (!string.IsNullOrEmpty(moduleName))
								{
									moduleRe.Add(moduleName);
								}
							}
						}

						ReadPackages(moduleRe);
					}
				}
			}
		}

		/// <summary>
		/// Concatenates, in document order, each ProductFamily's MinimalEasyStarterVersion followed
		/// by the Module attribute of each of its Include elements, with no separators. Example: a
		/// family with version "1.2" that includes "Drive.*" and "Io" gives "1.2Drive.*Io".
		/// </summary>
		protected override string GetSignatureData(XmlElement documentElement)
		{
			tracing.EnterMethod(documentElement);
			if (documentElement != null)
			{
				var builder = new StringBuilder();
				var productFamilyElements = documentElement.SelectNodes(ProductFamilyElement);
				if (productFamilyElements != null)
				{
					foreach (var productFamilyElement in productFamilyElements)
					{
						var productFamilyElem = productFamilyElement as XmlElement;
						builder.Append(productFamilyElem.GetAttribute(MinimalEasyStarterVersionAttribute));
						var includeElements = productFamilyElem.SelectNodes(IncludeElement);
						if (includeElements != null)
						{
							foreach (var includeElement in includeElements)
							{
								builder.Append(((XmlElement) includeElement).GetAttribute(ModuleAttribute));
							}
						}
					}
				}
				tracing.LeaveMethod(builder.ToString());
				return builder.ToString();
			}
			tracing.LeaveMethod();
			return null;
		}

		private void ReadPackages(List<string> modulePatterns)
		{
			foreach (var installedPackage in ModuleRepositoryAccess.InstalledPackagesDictionary.PackageManifests)
			{
				bool foundMatch = false;
				foreach (var modulePattern in modulePatterns)
				{
					// Each Module value is a .NET regular expression and Match is unanchored, so a
					// pattern without its own anchors matches anywhere in the module name.
					var reModule = new Regex(modulePattern);
					foreach (var packageModule in installedPackage.Modules)
					{
						if (reModule.Match(packageModule.Name).Success)
						{
							offlinePackages.Add(installedPackage);
							foundMatch = true;
							// One matching module is enough; this break and the one below stop all
							// further module and pattern checks for this package.
							break;
						}
					}
					if (foundMatch)
					{
						break;
					}
				}
			}
		}

		// resources
		private readonly List<IPackageManifest> offlinePackages = new List<IPackageManifest>();
		
		// diagnostics
		private readonly ITracing tracing;

		// persistence, file format definition
		private const string OfflinePackagesFileName = "OfflinePackages.xml";
		private const string OfflinePackagesElement = "OfflinePackages";
		private const string ProductFamilyElement = "ProductFamily";
		private const string IncludeElement = "Include";
		private const string ModuleAttribute = "Module";
	}
}
