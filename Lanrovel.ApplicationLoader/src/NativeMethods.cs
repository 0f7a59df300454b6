using System.Runtime.InteropServices;
using System.Text;

namespace Lanrovel.ApplicationLoader
{
    /// <summary>
    /// Native methods for needed kernel functions
    /// </summary>
    static internal class NativeMethods
    {
        /// <summary>
        /// Writes a private profil string to a file
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Key of file entry</param>
        /// <param name="val">Value for key</param>
        /// <param name="filePath">Path of file</param>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString", CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [return: MarshalAs(UnmanagedType.I4)]
        internal static extern int WritePrivateProfileString
        (
            [MarshalAs(UnmanagedType.LPStr)] string section,
            [MarshalAs(UnmanagedType.LPStr)] string key,
            [MarshalAs(UnmanagedType.LPStr)] string val,
            [MarshalAs(UnmanagedType.LPStr)] string filePath
        );

        /// <summary>
        /// Gets a private profil string from an file
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Key to search for value</param>
        /// <param name="def">Default value</param>
        /// <param name="retVal">Return value</param>
        /// <param name="size">Size of return value</param>
        /// <param name="filePath">Path of file</param>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [return: MarshalAs(UnmanagedType.I4)]
        internal static extern int GetPrivateProfileString
        (
          [MarshalAs(UnmanagedType.LPStr)] string section,
          [MarshalAs(UnmanagedType.LPStr)] string key,
          [MarshalAs(UnmanagedType.LPStr)] string def,
          StringBuilder retVal,
          int size,
          [MarshalAs(UnmanagedType.LPStr)] string filePath
        );
    } // NativeMethods
} // Lanrovel.ApplicationLoader
