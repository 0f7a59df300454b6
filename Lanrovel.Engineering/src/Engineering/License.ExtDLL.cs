/*
 * Creates one per-process temporary working directory when the helper class is first touched, and
 * lets callers delete it recursively when they are done. The directory lives under the user's temp
 * folder, or under local application data when no temp variable is set.
 */
using System;
using System.Globalization;
using System.IO;
using Lanrovel.Engineering.OEMManagement;
namespace Lanrovel.Engineering
{
	/// <summary/>
	internal static class TemporaryDirectoryHelper
	{
		//-----------------------------------------------------------
		/// <summary/>
		static TemporaryDirectoryHelper()
		{
			// Runs once, on first access to the class, so the directory exists before the property
			// can be read.
			Directory = CreateTemporaryDirectory();
		}

		//-----------------------------------------------------------
		/// <summary/>
		public static DirectoryInfo Directory { get; private set; }

		//----------------------------------------------------------------------------------
		/// <summary>
		/// Create a temporary directory in the default temporary directory.
		/// </summary>
		static DirectoryInfo CreateTemporaryDirectory()
		{
			string path = null;

			string[] variables = new[] { "TEMP", "TMP", "TMPDIR" };

			// The variables are checked in order and the first non-empty one wins, so TEMP takes
			// precedence over TMP, and TMP over TMPDIR.
			foreach (string variable in variables)
			{
				if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable(variable)))
				{
					path = Environment.GetEnvironmentVariable(variable);
					break;
				}
			}

			if (string.IsNullOrEmpty(path))
			{
				string localApplicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				path = Path.Combine(localApplicationDataPath, string.Format(CultureInfo.InvariantCulture, "{0}_Engineering", OEMSettings.CompanyNameKey));
			}
			else
			{
				path = Path.Combine(path, string.Format(CultureInfo.InvariantCulture, "{0}_Engineering", OEMSettings.CompanyNameKey));
			}

			// A fresh GUID folder per run keeps separate processes from sharing files, for example
			// TEMP\<key>_Engineering\<guid>.
			path = Path.Combine(path, Guid.NewGuid().ToString());

			var directory = new DirectoryInfo(path);
			if (!directory.Exists)
			{
				directory.Create();
			}

			return directory;
		}

		//----------------------------------------------------------------------------------
		/// <summary>
		/// Removes the actual temporary directory.
		/// </summary>
		public static void RemoveTemporaryDirectory()
		{
			if (Directory != null)
			{
				try
				{
					// The delete is recursive, and failures such as locked files are swallowed.
					// The property is not cleared, so it still refers to the same path afterwards.
					Directory.Delete(true);
				}
				catch (Exception)
				{
					//ignore all exceptions. TemporaryDirectory should always work.
				}
			}

		}

	}
}
