// Written for the build: the strongly typed resources of this part, which were missing.
namespace Lanrovel.Commands.PackageManagement.Properties {
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Lanrovel.Commands.PackageManagement.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string ComparePackageDictionaries {
            get {
                return ResourceManager.GetString("ComparePackageDictionaries", resourceCulture);
            }
        }

        internal static string CopyModules {
            get {
                return ResourceManager.GetString("CopyModules", resourceCulture);
            }
        }

        internal static string GetPackageFile {
            get {
                return ResourceManager.GetString("GetPackageFile", resourceCulture);
            }
        }

        internal static string ImportModules {
            get {
                return ResourceManager.GetString("ImportModules", resourceCulture);
            }
        }

        internal static string InstallPackage {
            get {
                return ResourceManager.GetString("InstallPackage", resourceCulture);
            }
        }

        internal static string InstallPackages {
            get {
                return ResourceManager.GetString("InstallPackages", resourceCulture);
            }
        }

        internal static string ReleasePackage {
            get {
                return ResourceManager.GetString("ReleasePackage", resourceCulture);
            }
        }

        internal static string UpdatePackageDictionary {
            get {
                return ResourceManager.GetString("UpdatePackageDictionary", resourceCulture);
            }
        }

        internal static string UpdateSafetyDevicesSignature {
            get {
                return ResourceManager.GetString("UpdateSafetyDevicesSignature", resourceCulture);
            }
        }

        internal static string Error_100 {
            get {
                return ResourceManager.GetString("Error_100", resourceCulture);
            }
        }

        internal static string Error_101 {
            get {
                return ResourceManager.GetString("Error_101", resourceCulture);
            }
        }

        internal static string Error_102 {
            get {
                return ResourceManager.GetString("Error_102", resourceCulture);
            }
        }
    }
}
