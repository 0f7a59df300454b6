// Stand-in for the WiX Windows Installer library (Microsoft.Deployment.WindowsInstaller), as the
// setup frame engine (part 030) and the package import strategies (part 130) use it.
namespace Microsoft.Deployment.WindowsInstaller
{
    public enum InstallMessage
    {
        FatalExit = 0x00000000, Error = 0x01000000, Warning = 0x02000000, User = 0x03000000, Info = 0x04000000,
        FilesInUse = 0x05000000, ResolveSource = 0x06000000, OutOfDiskSpace = 0x07000000, ActionStart = 0x08000000,
        ActionData = 0x09000000, Progress = 0x0A000000, CommonData = 0x0B000000, Initialize = 0x0C000000,
        Terminate = 0x0D000000, ShowDialog = 0x0E000000, RMFilesInUse = 0x19000000
    }

    /// <summary>A feature of an installed product; the setup engine names the type only.</summary>
    public class FeatureInstallation
    {
        public FeatureInstallation(string featureName, string productCode)
        {
            FeatureName = featureName;
            ProductCode = productCode;
        }

        public string FeatureName { get; }
        public string ProductCode { get; }
    }
}
