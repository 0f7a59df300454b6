using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Lanrovel.Implementations.Firmware
{
    /// <summary>
    /// some functions for ini file processing
    /// </summary>
    public class InIFile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InIFile"/> class.
        /// Find INI file and handle all  string concats and stuff.
        /// </summary>
        /// <param name="inIPath">path to ini file</param>
        /// <param name="inIFile">ini file name</param>
        public InIFile(string inIPath, string inIFile)
        {
            // An empty path falls back to the entry assembly folder, which has no entry assembly
            // when hosted from unmanaged code.
            this.Path = string.IsNullOrEmpty(inIPath) ? GetApplicationsPath() : inIPath;

            if (!this.Path.EndsWith("\\", StringComparison.OrdinalIgnoreCase)
                && !this.Path.EndsWith("/", StringComparison.OrdinalIgnoreCase))
            {
                this.Path += "\\";
            }

            this.Path += inIFile;
        }

        /// <summary>
        /// Gets or sets the path to ini file.
        /// </summary>
        /// <value>The path.</value>
        public string Path
        {
            get;
            set;
        }

        /// <summary>
        /// Writes the in I value.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <returns>true if OK]</returns>
        public bool InIWriteValue(string section, string key, string value)
        {
            if (NativeMethods.WritePrivateProfileString(section, key, value, this.Path) != 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads the in I value.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <param name="key">The key.</param>
        /// <returns>the value of the ini file</returns>
        public string InIReadValue(string section, string key)
        {
            StringBuilder stringBuffer = new StringBuilder(255);
            // The buffer holds 255 characters, so longer values come back cut short.
            if (NativeMethods.GetPrivateProfileString(section, key, string.Empty, stringBuffer, 255, this.Path) != 0)
            {
                return stringBuffer.ToString();
            }

            // A key that is present but empty also returns null, because the API reports zero
            // copied characters.
            return null;
        }

        /// <summary>
        /// Reads the in I value with default.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <param name="key">The key.</param>
        /// <param name="defaultValue">The default value.</param>
        public string InIReadValueWithDefault(string section, string key, string defaultValue)
        {
            StringBuilder stringBuffer = new StringBuilder(255);
            // The API default is empty and the caller default is applied here, so an empty value
            // in the file is treated as missing.
            if (NativeMethods.GetPrivateProfileString(section, key, string.Empty, stringBuffer, 255, this.Path) > 0)
            {
                return stringBuffer.ToString();
            }

            return defaultValue;
        }

        /// <summary>
        /// Reads the in I value trimmed.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <param name="key">The key.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>the value without comments</returns>
        public string InIReadValueTrimmed(string section, string key, string defaultValue)
        {
            string value = this.InIReadValueWithDefault(section, key, defaultValue).Trim();
            int index = value.IndexOf(";", StringComparison.OrdinalIgnoreCase);
            // Only a semicolon after the first character starts a comment; a value starting with
            // one is kept as is. Text before the semicolon is not trimmed again, so "12 ;x" gives
            // "12 ".
            if (index > 0)
            {
                value = value.Substring(0, index);
            }

            return value;
        }

        /// <summary>
        /// Gets the applications path.
        /// </summary>
        /// <returns>The application path</returns>
        private static string GetApplicationsPath()
        {
            FileInfo fi = new FileInfo(Assembly.GetEntryAssembly().Location);
            return fi.DirectoryName;
        }
    }
}
