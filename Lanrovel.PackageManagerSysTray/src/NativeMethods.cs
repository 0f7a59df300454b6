/*
 * Holds the WinINet import used by InternetConnectionWatcher and the flag bits it reads from the
 * returned flag word. Each constant is a distinct power of two, so several can be set at once and
 * tested with a bitwise AND.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Lanrovel.PackageManagerSysTray
{
    internal static class NativeMethods
    {
        public const int InternetConnectionModem = 1;
        public const int InternetConnectionLan = 2;
        public const int InternetConnectionProxy = 4;
        public const int InternetRasInstalled = 16;
        public const int InternetConnectionOffline = 32;
        public const int InternetConnectionConfigured = 64;

        /// <summary>
        /// Unicode entry point; the caller passes the StringBuilder's capacity as dwNameLen and 0
        /// for the reserved argument.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Unicode, EntryPoint = "InternetGetConnectedStateEx")]
        public static extern int InternetGetConnectedStateEx(out int lpdwFlags, StringBuilder lpszConnectionName,
                                                             int dwNameLen, int dwReserved);
    }
}
