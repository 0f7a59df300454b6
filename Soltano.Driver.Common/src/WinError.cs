/*
 * Holds zero, the value Win32 calls return for success.
 */
namespace Soltano.Driver.Common
{
    public static class WinError
    {
        public const int NoError = 0x000;
    }
}
