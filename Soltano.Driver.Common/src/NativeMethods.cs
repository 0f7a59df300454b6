/*
 * Declares two native entry points: one registers a target IP and gateway given as 32-bit values,
 * and SendARP from iphlpapi resolves an IPv4 address to a MAC in pMacAddr, with phyAddrLen giving
 * the buffer length and returning the length written.
 */
using System.Runtime.InteropServices;

namespace Soltano.Driver.Common
{
    public static class NativeMethods
    {
        [DllImport("LIpConnectDll.dll", CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "IpSetup_RegisterIpPerDwordWithoutPing")]
        public static extern uint IpSetup_RegisterIpPerDwordWithoutPing(uint targetIp, uint gateway);
#pragma warning disable 1591

        [DllImport("iphlpapi.dll", ExactSpelling = true)]
        public static extern int SendARP(int destIp, int srcIp,
            [Out] [In] [MarshalAs(UnmanagedType.LPArray)]
            byte[] pMacAddr,
            [In] [Out] ref int phyAddrLen);
    }
}
