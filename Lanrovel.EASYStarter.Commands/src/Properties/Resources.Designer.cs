namespace Lanrovel.EASYStarter.Commands.Properties {
    /// <summary>
    ///   The commands' texts (written for the build: the part's resources are missing).
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Lanrovel.EASYStarter.Commands.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string AxisA {
            get {
                return ResourceManager.GetString("AxisA", resourceCulture);
            }
        }

        internal static string AxisAOnly {
            get {
                return ResourceManager.GetString("AxisAOnly", resourceCulture);
            }
        }

        internal static string AxisBOnly {
            get {
                return ResourceManager.GetString("AxisBOnly", resourceCulture);
            }
        }

        internal static string BothAxes {
            get {
                return ResourceManager.GetString("BothAxes", resourceCulture);
            }
        }

        internal static string EnableMultipleController {
            get {
                return ResourceManager.GetString("EnableMultipleController", resourceCulture);
            }
        }

        internal static string EnableSingleController {
            get {
                return ResourceManager.GetString("EnableSingleController", resourceCulture);
            }
        }

        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }

        internal static string ErrorOccursWhenResettingFaultAtTheDevice {
            get {
                return ResourceManager.GetString("ErrorOccursWhenResettingFaultAtTheDevice", resourceCulture);
            }
        }

        internal static string InhibitMultipleController {
            get {
                return ResourceManager.GetString("InhibitMultipleController", resourceCulture);
            }
        }

        internal static string InhibitSingleController {
            get {
                return ResourceManager.GetString("InhibitSingleController", resourceCulture);
            }
        }

        internal static string LForceEasyStarter {
            get {
                return ResourceManager.GetString("LForceEasyStarter", resourceCulture);
            }
        }

        internal static string AddDevice {
            get {
                return ResourceManager.GetString("AddDevice", resourceCulture);
            }
        }

        internal static string AddDeviceTooltip {
            get {
                return ResourceManager.GetString("AddDeviceTooltip", resourceCulture);
            }
        }

        internal static string License {
            get {
                return ResourceManager.GetString("License", resourceCulture);
            }
        }

        internal static string LicenseTooltip {
            get {
                return ResourceManager.GetString("LicenseTooltip", resourceCulture);
            }
        }

        internal static string LicenseRequired {
            get {
                return ResourceManager.GetString("LicenseRequired", resourceCulture);
            }
        }

        internal static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }

        internal static string OpenTooltip {
            get {
                return ResourceManager.GetString("OpenTooltip", resourceCulture);
            }
        }

        internal static string OpticalTracking10minText {
            get {
                return ResourceManager.GetString("OpticalTracking10minText", resourceCulture);
            }
        }

        internal static string OpticalTracking10secText {
            get {
                return ResourceManager.GetString("OpticalTracking10secText", resourceCulture);
            }
        }

        internal static string OpticalTracking30minText {
            get {
                return ResourceManager.GetString("OpticalTracking30minText", resourceCulture);
            }
        }

        internal static string OpticalTracking5minText {
            get {
                return ResourceManager.GetString("OpticalTracking5minText", resourceCulture);
            }
        }

        internal static string OpticalTracking60minText {
            get {
                return ResourceManager.GetString("OpticalTracking60minText", resourceCulture);
            }
        }

        internal static string OpticalTracking60secText {
            get {
                return ResourceManager.GetString("OpticalTracking60secText", resourceCulture);
            }
        }

        internal static string OpticalTrackingOffText {
            get {
                return ResourceManager.GetString("OpticalTrackingOffText", resourceCulture);
            }
        }

        internal static string OpticalTrackingText {
            get {
                return ResourceManager.GetString("OpticalTrackingText", resourceCulture);
            }
        }

        internal static string OpticalTrackingTooltip {
            get {
                return ResourceManager.GetString("OpticalTrackingTooltip", resourceCulture);
            }
        }

        internal static string RemoveToolTip {
            get {
                return ResourceManager.GetString("RemoveToolTip", resourceCulture);
            }
        }

        internal static string RemoveToolTipFixOnlineDeviceList {
            get {
                return ResourceManager.GetString("RemoveToolTipFixOnlineDeviceList", resourceCulture);
            }
        }

        internal static string ResetFault {
            get {
                return ResourceManager.GetString("ResetFault", resourceCulture);
            }
        }

        internal static string ResetFaultInDevice {
            get {
                return ResourceManager.GetString("ResetFaultInDevice", resourceCulture);
            }
        }

        internal static string Run {
            get {
                return ResourceManager.GetString("Run", resourceCulture);
            }
        }

        internal static string RunTooltip {
            get {
                return ResourceManager.GetString("RunTooltip", resourceCulture);
            }
        }

        internal static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }

        internal static string SaveAs {
            get {
                return ResourceManager.GetString("SaveAs", resourceCulture);
            }
        }

        internal static string SaveChangesText {
            get {
                return ResourceManager.GetString("SaveChangesText", resourceCulture);
            }
        }

        internal static string SaveCopyAs {
            get {
                return ResourceManager.GetString("SaveCopyAs", resourceCulture);
            }
        }

        internal static string SaveParameterset {
            get {
                return ResourceManager.GetString("SaveParameterset", resourceCulture);
            }
        }

        internal static string SaveParametersetNotSupportedTooltip {
            get {
                return ResourceManager.GetString("SaveParametersetNotSupportedTooltip", resourceCulture);
            }
        }

        internal static string SaveParametersetTooltip {
            get {
                return ResourceManager.GetString("SaveParametersetTooltip", resourceCulture);
            }
        }

        internal static string SaveTooltip {
            get {
                return ResourceManager.GetString("SaveTooltip", resourceCulture);
            }
        }

        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }

        internal static string SettingsTooltip {
            get {
                return ResourceManager.GetString("SettingsTooltip", resourceCulture);
            }
        }

        internal static string StartApplicationMultiple {
            get {
                return ResourceManager.GetString("StartApplicationMultiple", resourceCulture);
            }
        }

        internal static string StartApplicationSingle {
            get {
                return ResourceManager.GetString("StartApplicationSingle", resourceCulture);
            }
        }

        internal static string Stop {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }

        internal static string StopApplicationMultiple {
            get {
                return ResourceManager.GetString("StopApplicationMultiple", resourceCulture);
            }
        }

        internal static string StopApplicationSingle {
            get {
                return ResourceManager.GetString("StopApplicationSingle", resourceCulture);
            }
        }

        internal static string StopTooltip {
            get {
                return ResourceManager.GetString("StopTooltip", resourceCulture);
            }
        }

        internal static string Survey {
            get {
                return ResourceManager.GetString("Survey", resourceCulture);
            }
        }

        internal static string SurveyTooltip {
            get {
                return ResourceManager.GetString("SurveyTooltip", resourceCulture);
            }
        }

        internal static string Title_EnableController {
            get {
                return ResourceManager.GetString("Title_EnableController", resourceCulture);
            }
        }

        internal static string Title_InhibitController {
            get {
                return ResourceManager.GetString("Title_InhibitController", resourceCulture);
            }
        }

        internal static string Title_StartApplication {
            get {
                return ResourceManager.GetString("Title_StartApplication", resourceCulture);
            }
        }

        internal static string Title_StopApplication {
            get {
                return ResourceManager.GetString("Title_StopApplication", resourceCulture);
            }
        }

        internal static string Download {
            get {
                return ResourceManager.GetString("Download", resourceCulture);
            }
        }

        internal static string DownloadTooltip {
            get {
                return ResourceManager.GetString("DownloadTooltip", resourceCulture);
            }
        }

        internal static string Upload {
            get {
                return ResourceManager.GetString("Upload", resourceCulture);
            }
        }

        internal static string UploadTooltip {
            get {
                return ResourceManager.GetString("UploadTooltip", resourceCulture);
            }
        }
    }
}
