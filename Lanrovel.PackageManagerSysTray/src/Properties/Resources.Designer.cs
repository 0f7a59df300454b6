// Written for the build: the strongly typed resources of this part, which were missing.
namespace Lanrovel.PackageManagerSysTray.Properties {
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Lanrovel.PackageManagerSysTray.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }

        internal static string Lanrovel {
            get {
                return ResourceManager.GetString("Lanrovel", resourceCulture);
            }
        }

        internal static string NewPackagesAvailableTooltip {
            get {
                return ResourceManager.GetString("NewPackagesAvailableTooltip", resourceCulture);
            }
        }

        internal static string NoConnectionTooltip {
            get {
                return ResourceManager.GetString("NoConnectionTooltip", resourceCulture);
            }
        }

        internal static string NoNewPackagesAvailableTooltip {
            get {
                return ResourceManager.GetString("NoNewPackagesAvailableTooltip", resourceCulture);
            }
        }

        internal static string Refresh {
            get {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }

        internal static string SearchUpdates {
            get {
                return ResourceManager.GetString("SearchUpdates", resourceCulture);
            }
        }

        internal static string SearchUpdatesDisabled {
            get {
                return ResourceManager.GetString("SearchUpdatesDisabled", resourceCulture);
            }
        }

        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap Information {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Information", resourceCulture);
            }
        }
    }
}
