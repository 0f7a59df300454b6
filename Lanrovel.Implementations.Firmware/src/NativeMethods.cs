namespace Lanrovel.Implementations.Firmware
{
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// the native kernel methods
    /// </summary>
    internal class NativeMethods
    {
        #region Native Interop

        /// <summary>
        /// WritePrivateProfileString
        /// </summary>
        /// <param name="section">section</param>
        /// <param name="key">key</param>
        /// <param name="val">val</param>
        /// <param name="filePath">filePath</param>
        /// <returns>returnValue</returns>
        [DllImport("kernel32", CharSet = CharSet.Ansi, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern int WritePrivateProfileString(
            [MarshalAs(UnmanagedType.LPStr)] string section,
            [MarshalAs(UnmanagedType.LPStr)] string key,
            [MarshalAs(UnmanagedType.LPStr)] string val,
            [MarshalAs(UnmanagedType.LPStr)] string filePath);

        /// <summary>
        /// GetPrivateProfileString
        /// </summary>
        /// <param name="section">section</param>
        /// <param name="key">key</param>
        /// <param name="def">def</param>
        /// <param name="retVal">retVal</param>
        /// <param name="size">size</param>
        /// <param name="filePath">filePath</param>
        /// <returns>returnValue</returns>
        [DllImport("kernel32", CharSet = CharSet.Ansi, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern int GetPrivateProfileString(
            [MarshalAs(UnmanagedType.LPStr)] string section,
            [MarshalAs(UnmanagedType.LPStr)] string key,
            [MarshalAs(UnmanagedType.LPStr)] string def,
            StringBuilder retVal,
            int size,
            [MarshalAs(UnmanagedType.LPStr)] string filePath);
        #endregion
    }
}
