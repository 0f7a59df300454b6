/*
 * Holds four integer level constants, each a distinct power of two: 16, 2, 4, 8.
 */
namespace Lanrovel.DriveServer
{
    static class Quality
    {
        public const int Info = 0x10;
        public const int Warning = 2;
        public const int Error = 4;
        public const int Debug = 8;
    }
}
