// Stand-in for the native licence library that takes a licence number apart. The library is not
// part of the code; this stand-in decodes nothing: every number yields zero bytes, which no
// licence check accepts, so the program runs at the level it gives an unlicensed user.
namespace Lanrovel.Implementations.Licenses
{
    public static class NativeLicenseMethods
    {
        public static byte GetTool(string licenseNumber) => 0;

        public static byte GetLicenseType(string licenseNumber) => 0;

        public static byte GetLicenseVersion(string licenseNumber) => 0;

        public static byte GetControlByte(string licenseNumber) => 0;
    }
}
