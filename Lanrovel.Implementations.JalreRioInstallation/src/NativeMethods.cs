using System.Runtime.InteropServices;
using System.Text;

namespace Lanrovel.Implementations.JalreRioInstallation.Programs
{
    /// <summary>
    /// WinINet's connection state: the flag bits that InternetGetConnectedStateEx writes.
    /// </summary>
    internal static class NativeMethods
    {
        public const int INTERNET_CONNECTION_MODEM = 1;
        public const int INTERNET_CONNECTION_LAN = 2;
        public const int INTERNET_CONNECTION_PROXY = 4;
        public const int INTERNET_RAS_INSTALLED = 16;
        public const int INTERNET_CONNECTION_OFFLINE = 32;
        public const int INTERNET_CONNECTION_CONFIGURED = 64;

        /// <summary>
        /// Nonzero when a connection exists; its name is written into the buffer.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Unicode)]
        public static extern int InternetGetConnectedStateEx(out int lpdwFlags, StringBuilder lpszConnectionName, int dwNameLen, int dwReserved);
    }
}
