/*
 * Shared plumbing for the signed XML attribute files read by the subclasses. Files are looked up
 * in an installed package whose Content is PackagesAttributes, or else in the running assembly's
 * directory, and are kept only when their root element has the expected name. CheckSignature gets
 * the string to verify from the subclass through the abstract GetSignatureData and checks the
 * file's Signature attribute with the embedded RSA public key. CheckApplicationVersion compares a
 * minimal version from a file with the host's version, taken from the registry entry whose install
 * path matches the assembly's directory.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Lanrovel.Engineering;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;
using Microsoft.Win32;

namespace Lanrovel.Implementations.Packages.Attributes
{
	abstract class PackageAttributesBase
	{
		protected PackageAttributesBase()
		{
			tracing = SystemManager.GetTracing(this);
		}

		/// <summary>
		/// Any failure, including a missing file or malformed XML, is swallowed and gives null, as
		/// does a root name other than rootElementName; a null rootElementName accepts any root.
		/// </summary>
		protected static XmlDocument OpenPackageAttributesFile(FileInfo offlinePackagesFile, string rootElementName)
		{
			if (offlinePackagesFile == null)
			{
				return null;
			}
			var result = new XmlDocument();
			try
			{
				result.Load(offlinePackagesFile.FullName);
				if (result.DocumentElement != null)
				{
					if (rootElementName == null || result.DocumentElement.Name == rootElementName)
					{
						return result;
					}
				}
				return null;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Null for a missing, empty or unparseable DocumentVersion attribute; a parse failure is
		/// traced, not thrown. Example: "2.1.0" yields version 2.1.0.
		/// </summary>
		protected Version GetDocumentVersion(XmlElement documentElement)
		{
			if (documentElement == null)
			{
				throw new ArgumentNullException("documentElement");
			}

			var version = documentElement.GetAttribute(DocumentVersionAttribute);
			if (string.IsNullOrEmpty(version))
			{
				return null;
			}
			try
			{
				return new Version(version);
			}
			catch (Exception e)
			{
				tracing.Exception("Read version attribute failed", e);
			}
			return null;
		}

		protected bool CheckSignature(XmlElement documentElement)
		{
			tracing.EnterMethod(documentElement);
			// The subclass decides which content is covered; a null or empty result fails at once,
			// before the signature is read.
			var signatureData = GetSignatureData(documentElement);
			if (string.IsNullOrEmpty(signatureData))
			{
				tracing.LeaveMethod(false);
				return false;
			}
			var signature = Convert.FromBase64String(documentElement.GetAttribute("Signature"));
			// UnicodeEncoding is UTF-16 little-endian, so verification passes only if the signer
			// hashed the same string in that encoding.
			var encodedData = new UnicodeEncoding().GetBytes(signatureData);
			var rsa = new RSACryptoServiceProvider();
			rsa.FromXmlString(PublicSignKey);
			// Checks an RSA PKCS#1 v1.5 signature over the SHA-1 hash of the encoded data.
			var isValid = rsa.VerifyData(encodedData, new SHA1CryptoServiceProvider(), signature);
			tracing.LeaveMethod(isValid);
			return isValid;
		}

		protected abstract string GetSignatureData(XmlElement documentElement);

		protected IModuleRepositoryAccess ModuleRepositoryAccess
		{
			// Looked up on first use and cached once the lookup returns non-null.
			get { return moduleRepositoryAccess ?? (moduleRepositoryAccess = SystemManager.GetService<IModuleRepositoryAccess>()); }
		}

		/// <summary>
		/// Example: a minimum of "2.1" with 2.3.0 installed gives true, and with no version found
		/// in the registry gives false; an empty or unparseable minimum gives true, meaning no
		/// restriction.
		/// </summary>
		protected static bool CheckApplicationVersion(HostApplication application, string minimalVersionValue)
		{
			Version minimalVersion;
			if (Version.TryParse(minimalVersionValue, out minimalVersion))
			{
				var version = GetApplicationVersion(application);
				return version != null && version >= minimalVersion;
			}
			return true;
		}

		protected FileInfo GetModuleFile(string moduleFileName)
		{
			// Searches only packages whose Content is exactly PackagesAttributes; the first module
			// named moduleFileName in the first such package is returned.
			foreach (var installedPackage in ModuleRepository.GetInstalledPackagesDictionary(true).PackageManifests)
			{
				if (installedPackage.Content != null && installedPackage.Content == "PackagesAttributes")
				{
					var moduleFiles = ModuleRepositoryAccess.GetModules(installedPackage, module => module.Name == moduleFileName);
					if (moduleFiles.Count > 0)
					{
						return moduleFiles[0];
					}
				}
			}
			return null;
		}

		private static Version GetApplicationVersion(HostApplication application)
		{
			// The directory comes from CodeBase as a local path and is compared with registry Path
			// values as an exact string, so case and trailing separators must match.
			var assemblyPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
			if (application == HostApplication.EasyStarter)
			{
				return GetEasyStarterVersion(assemblyPath);
			}
			if (application == HostApplication.Plc)
			{
				return GetPlcDesignerVersion(assemblyPath);
			}
			// Other host applications have no version, so CheckApplicationVersion fails for them
			// whenever the minimum is parseable.
			return null;
		}

		private static Version GetEasyStarterVersion(string assemblyPath)
		{
			// Each subkey describes one installation; the first one whose Path equals the assembly
			// directory and whose Version parses is used.
			var softwareKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Lanrovel\EASYStarter", false);
			if (softwareKey == null)
			{
				return null;
			}
			foreach (var subKeyName in softwareKey.GetSubKeyNames())
			{
				var subKey = softwareKey.OpenSubKey(subKeyName, false);
				if (subKey != null)
				{
					var value = subKey.GetValue("Path");
					if (value != null && value.ToString() == assemblyPath)
					{
						value = subKey.GetValue("Version");
						Version version;
						if (value != null && Version.TryParse(value.ToString(), out version))
						{
							return version;
						}
					}
				}
			}
			return null;
		}

		private static Version GetPlcDesignerVersion(string assemblyPath)
		{
			var softwareKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Lanrovel\PlcDesigner3.x", false);
			if (softwareKey == null)
			{
				return null;
			}
			foreach (var subKeyName in softwareKey.GetSubKeyNames())
			{
				var subKey = softwareKey.OpenSubKey(subKeyName, false);
				if (subKey != null)
				{
					var value = subKey.GetValue("Path");
					if (value != null)
					{
						var path = value.ToString();
						// A trailing backslash is removed before \PlcDesigner\Common is appended,
						// so a Path of D:\Tools\ and one of D:\Tools both compare as
						// D:\Tools\PlcDesigner\Common.
						if (path.EndsWith("\\"))
						{
							path = path.Substring(0, path.Length-1);
						}
						if (String.Format(path + "\\PlcDesigner\\Common") == assemblyPath)
						{
							value = subKey.GetValue("Version");
							Version version;
							if (value != null && Version.TryParse(value.ToString(), out version))
							{
								return version;
							}
						}
					}
				}
			}
			return null;
		}

		private IModuleRepository ModuleRepository
		{
			get { return moduleRepository ?? (moduleRepository = SystemManager.GetService<IModuleRepository>()); }
		}

		/// <summary>
		/// Uses the same lookup order as the offline packages file: an attributes package first,
		/// then the running assembly's directory; errors in the fallback are traced and give null.
		/// </summary>
		protected FileInfo Open(string fileName)
		{
			var result = GetModuleFile(fileName);

			if (result == null)
			{
				try
				{
					var assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
					if (assemblyPath == null)
					{
						return null;
					}
					var moduleFilePath = Path.Combine(assemblyPath, fileName);
					if (File.Exists(moduleFilePath))
					{
						result = new FileInfo(moduleFilePath);
					}
				}
				catch (Exception e)
				{
					tracing.Exception(e);
				}
			}
			return result;
		}

		// diagnostics
		private readonly ITracing tracing;
		
		// resources
		private IModuleRepository moduleRepository;
		private IModuleRepositoryAccess moduleRepositoryAccess;

		// format definition
		private const string DocumentVersionAttribute = "DocumentVersion";

		/// <summary>
		/// Names of the attributes on the subclasses' elements that hold the minimum version for
		/// each host application.
		/// </summary>
		protected const string MinimalEasyStarterVersionAttribute = "MinimalEasyStarterVersion";
		protected const string MinimalPlcDesignerVersionAttribute = "MinimalPlcDesignerVersion";

		// signature related
		protected const string PublicSignKey = "<RSAKeyValue><Modulus>uokcKkZIq7jPPqSou4yniEo4Lg+/3xoa7cm17KMDuW1qQdrYIkE09DxHlvYeCrsRn02lP8CL7a4ceCN0hRXexuWP0V6Tu0rOmq9YViEU3A4qZ5WERrJaD6TPzNSa/QGEByw284quHr8ovQRlY03DBRY8ZD+83GV3GnvExeHRKbk=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
	}
}
