/*
 * Holds integer constants naming quality levels: info, warning, error and debug.
 */
namespace Lanrovel.ApplicationLoader
{
    internal static class Quality
    {
        /// <summary>
        /// Each value is a distinct power of two.
        /// </summary>
        public const int Info = 16;
        public const int Warning = 2;
        public const int Error = 4;
        public const int Debug = 8;
    }
}
