// Written for the build: the strongly typed resources of this part, which were missing.
namespace Lanrovel.Implementations.Packages {
    internal class PrepareImportResource {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal PrepareImportResource() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Lanrovel.Implementations.Packages.PrepareImportResource", typeof(PrepareImportResource).Assembly);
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

        internal static string PackageFound {
            get {
                return ResourceManager.GetString("PackageFound", resourceCulture);
            }
        }

        internal static string PackageAlreadyFoundInFile {
            get {
                return ResourceManager.GetString("PackageAlreadyFoundInFile", resourceCulture);
            }
        }

        internal static string SkipReasonDuplicate {
            get {
                return ResourceManager.GetString("SkipReasonDuplicate", resourceCulture);
            }
        }

        internal static string PackageNewerVersionFoundInFile {
            get {
                return ResourceManager.GetString("PackageNewerVersionFoundInFile", resourceCulture);
            }
        }

        internal static string PackageAlreadyInstalled {
            get {
                return ResourceManager.GetString("PackageAlreadyInstalled", resourceCulture);
            }
        }

        internal static string PackageAlreadyInstalledNewerVersion {
            get {
                return ResourceManager.GetString("PackageAlreadyInstalledNewerVersion", resourceCulture);
            }
        }

        internal static string OnlineIdentificationAlreadyInstalled {
            get {
                return ResourceManager.GetString("OnlineIdentificationAlreadyInstalled", resourceCulture);
            }
        }

        internal static string SkipReasonAlreadyInstalled {
            get {
                return ResourceManager.GetString("SkipReasonAlreadyInstalled", resourceCulture);
            }
        }

        internal static string OnlineIdentificationFoundInFile {
            get {
                return ResourceManager.GetString("OnlineIdentificationFoundInFile", resourceCulture);
            }
        }

        internal static string WarningAmbiguousPackage {
            get {
                return ResourceManager.GetString("WarningAmbiguousPackage", resourceCulture);
            }
        }

        internal static string PackageSameNameFound {
            get {
                return ResourceManager.GetString("PackageSameNameFound", resourceCulture);
            }
        }

        internal static string WarningPackageSameNameInstalled {
            get {
                return ResourceManager.GetString("WarningPackageSameNameInstalled", resourceCulture);
            }
        }

        internal static string WarningPackageSameNameFound {
            get {
                return ResourceManager.GetString("WarningPackageSameNameFound", resourceCulture);
            }
        }

        internal static string SkipReasonInvalid {
            get {
                return ResourceManager.GetString("SkipReasonInvalid", resourceCulture);
            }
        }
    }
}
