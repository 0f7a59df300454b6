// Written for the build: the strongly typed resources of this part, which were missing.
namespace Lanrovel.PackageManager.Properties {
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Lanrovel.PackageManager.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AllToolsAlreadyInstalledNewestVersionMessage {
            get {
                return ResourceManager.GetString("AllToolsAlreadyInstalledNewestVersionMessage", resourceCulture);
            }
        }

        internal static string ConnectionFailed {
            get {
                return ResourceManager.GetString("ConnectionFailed", resourceCulture);
            }
        }

        internal static string EngineeringTool {
            get {
                return ResourceManager.GetString("EngineeringTool", resourceCulture);
            }
        }

        internal static string EngineeringToolRunning {
            get {
                return ResourceManager.GetString("EngineeringToolRunning", resourceCulture);
            }
        }

        internal static string ErrorDiskFull {
            get {
                return ResourceManager.GetString("ErrorDiskFull", resourceCulture);
            }
        }

        internal static string ErrorInstallingPackage {
            get {
                return ResourceManager.GetString("ErrorInstallingPackage", resourceCulture);
            }
        }

        internal static string ErrorReadingContent {
            get {
                return ResourceManager.GetString("ErrorReadingContent", resourceCulture);
            }
        }

        internal static string ExportCancelled {
            get {
                return ResourceManager.GetString("ExportCancelled", resourceCulture);
            }
        }

        internal static string ExportPackageFailed {
            get {
                return ResourceManager.GetString("ExportPackageFailed", resourceCulture);
            }
        }

        internal static string ExportPackagesComplete {
            get {
                return ResourceManager.GetString("ExportPackagesComplete", resourceCulture);
            }
        }

        internal static string ExportingPackages {
            get {
                return ResourceManager.GetString("ExportingPackages", resourceCulture);
            }
        }

        internal static string ExportingPackagesMessage {
            get {
                return ResourceManager.GetString("ExportingPackagesMessage", resourceCulture);
            }
        }

        internal static string FollowLink {
            get {
                return ResourceManager.GetString("FollowLink", resourceCulture);
            }
        }

        internal static string FollowingEngineeringToolsNotInstalledMessage {
            get {
                return ResourceManager.GetString("FollowingEngineeringToolsNotInstalledMessage", resourceCulture);
            }
        }

        internal static string ImportCancelled {
            get {
                return ResourceManager.GetString("ImportCancelled", resourceCulture);
            }
        }

        internal static string ImportingPackages {
            get {
                return ResourceManager.GetString("ImportingPackages", resourceCulture);
            }
        }

        internal static string InstallableTools {
            get {
                return ResourceManager.GetString("InstallableTools", resourceCulture);
            }
        }

        internal static string InstallingPackage {
            get {
                return ResourceManager.GetString("InstallingPackage", resourceCulture);
            }
        }

        internal static string InstallingPackages {
            get {
                return ResourceManager.GetString("InstallingPackages", resourceCulture);
            }
        }

        internal static string LabelSelectedSize {
            get {
                return ResourceManager.GetString("LabelSelectedSize", resourceCulture);
            }
        }

        internal static string LanrovelUpdateTitle {
            get {
                return ResourceManager.GetString("LanrovelUpdateTitle", resourceCulture);
            }
        }

        internal static string Later {
            get {
                return ResourceManager.GetString("Later", resourceCulture);
            }
        }

        internal static string Link {
            get {
                return ResourceManager.GetString("Link", resourceCulture);
            }
        }

        internal static string LinkNotPresent {
            get {
                return ResourceManager.GetString("LinkNotPresent", resourceCulture);
            }
        }

        internal static string NoUpdatesImageKey {
            get {
                return ResourceManager.GetString("NoUpdatesImageKey", resourceCulture);
            }
        }

        internal static string OnlyInternalPackagesUpdated {
            get {
                return ResourceManager.GetString("OnlyInternalPackagesUpdated", resourceCulture);
            }
        }

        internal static string PackageExportSkipped {
            get {
                return ResourceManager.GetString("PackageExportSkipped", resourceCulture);
            }
        }

        internal static string PackagesImported {
            get {
                return ResourceManager.GetString("PackagesImported", resourceCulture);
            }
        }

        internal static string PackagesInstalled {
            get {
                return ResourceManager.GetString("PackagesInstalled", resourceCulture);
            }
        }

        internal static string ServerTitle {
            get {
                return ResourceManager.GetString("ServerTitle", resourceCulture);
            }
        }

        internal static string StartInstallingPackages {
            get {
                return ResourceManager.GetString("StartInstallingPackages", resourceCulture);
            }
        }

        internal static string UpdateImageKey {
            get {
                return ResourceManager.GetString("UpdateImageKey", resourceCulture);
            }
        }

        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
    

        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }

        internal static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }

        internal static string FileExists {
            get {
                return ResourceManager.GetString("FileExists", resourceCulture);
            }
        }

        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }

        internal static string NoToAll {
            get {
                return ResourceManager.GetString("NoToAll", resourceCulture);
            }
        }

        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }

        internal static string YesToAll {
            get {
                return ResourceManager.GetString("YesToAll", resourceCulture);
            }
        }
    }
}
