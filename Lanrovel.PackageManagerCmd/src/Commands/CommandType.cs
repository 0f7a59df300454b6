/*
 * Lists two command kinds, internal and public, with the default underlying values 0 and 1.
 */
namespace Lanrovel.PackageManagerCmd.Commands
{
    public enum CommandType
    {
        internal_command,
        public_command
    }
}
