/*
 * Groups the loader, download and edit passwords; any of them may be unset.
 */
namespace Lanrovel.Implementations.DeviceApplication
{
    internal class SafetyPasswords
    {
        public Password LoaderPassword { get; set; }

        public Password DownloadPassword { get; set; }

        public Password EditPassword { get; set; }
    }
}
