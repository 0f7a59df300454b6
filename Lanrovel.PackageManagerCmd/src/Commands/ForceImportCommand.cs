namespace Lanrovel.PackageManagerCmd.Commands
{

    /// <summary>
    /// Import that skips verification of the module file version; name and description are its own,
    /// while arguments and errors come from ImportCommand.
    /// </summary>
    internal class ForceImportCommand : ImportCommand
    {

        public ForceImportCommand()
            : base(false)
        {
        }

        /// <summary>
        /// Gets this command's name
        /// </summary>
        public override string Name => "ForceImport";

        /// <summary>
        /// Gets a short description of this command
        /// </summary>
        public override string Description => "Imports a file into a package file without verifying the module file version.";
    }
}
