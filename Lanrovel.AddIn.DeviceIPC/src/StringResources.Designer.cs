namespace Lanrovel.AddIn.DeviceIPC {
    using System.Diagnostics;
    using System.Resources;
    using System.Globalization;
    using System.ComponentModel;
    using System.Drawing;
    

    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lanrovel.AddIn.DeviceIPC.StringResources", typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }
        
        internal static string AnalyzingLogBook {
            get {
                return ResourceManager.GetString("AnalyzingLogBook", resourceCulture);
            }
        }
        
        internal static string Application {
            get {
                return ResourceManager.GetString("Application", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap AxisGroups_16x16 {
            get {
                object obj = ResourceManager.GetObject("AxisGroups_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string BootProjectNotAvailable {
            get {
                return ResourceManager.GetString("BootProjectNotAvailable", resourceCulture);
            }
        }
        
        internal static string BootProjectNotLoaded {
            get {
                return ResourceManager.GetString("BootProjectNotLoaded", resourceCulture);
            }
        }
        
        internal static string ClearLogbookCaption {
            get {
                return ResourceManager.GetString("ClearLogbookCaption", resourceCulture);
            }
        }
        
        internal static string ClearLogbookFailed {
            get {
                return ResourceManager.GetString("ClearLogbookFailed", resourceCulture);
            }
        }
        
        internal static string ClearLogbookText {
            get {
                return ResourceManager.GetString("ClearLogbookText", resourceCulture);
            }
        }
        
        internal static string DateTimeFormat {
            get {
                return ResourceManager.GetString("DateTimeFormat", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap directory_closed_16x16 {
            get {
                object obj = ResourceManager.GetObject("directory_closed_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap directory_open_16x16 {
            get {
                object obj = ResourceManager.GetObject("directory_open_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        internal static string Event {
            get {
                return ResourceManager.GetString("Event", resourceCulture);
            }
        }
        
        internal static string ExportLogBook {
            get {
                return ResourceManager.GetString("ExportLogBook", resourceCulture);
            }
        }
        
        internal static string ExportLogBookFailed {
            get {
                return ResourceManager.GetString("ExportLogBookFailed", resourceCulture);
            }
        }
        
        internal static string ExportLogBookToFileFailed {
            get {
                return ResourceManager.GetString("ExportLogBookToFileFailed", resourceCulture);
            }
        }
        
        internal static string Facility {
            get {
                return ResourceManager.GetString("Facility", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Feedback_16x16 {
            get {
                object obj = ResourceManager.GetObject("Feedback_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap home_32x32 {
            get {
                object obj = ResourceManager.GetObject("home_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string InvalidChecksum {
            get {
                return ResourceManager.GetString("InvalidChecksum", resourceCulture);
            }
        }
        
        internal static string NoApplicationDataFound {
            get {
                return ResourceManager.GetString("NoApplicationDataFound", resourceCulture);
            }
        }
        
        internal static string NoConnection {
            get {
                return ResourceManager.GetString("NoConnection", resourceCulture);
            }
        }
        
        internal static string Number {
            get {
                return ResourceManager.GetString("Number", resourceCulture);
            }
        }
        
        internal static string Overview {
            get {
                return ResourceManager.GetString("Overview", resourceCulture);
            }
        }
        
        internal static string ProcessID {
            get {
                return ResourceManager.GetString("ProcessID", resourceCulture);
            }
        }
        
        internal static string ReadLogBookFailed {
            get {
                return ResourceManager.GetString("ReadLogBookFailed", resourceCulture);
            }
        }
        
        internal static string ReadLogBookSucceeded {
            get {
                return ResourceManager.GetString("ReadLogBookSucceeded", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap RealAxis_16x16 {
            get {
                object obj = ResourceManager.GetObject("RealAxis_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Severity {
            get {
                return ResourceManager.GetString("Severity", resourceCulture);
            }
        }
        
        internal static string TabPageNameSettings {
            get {
                return ResourceManager.GetString("TabPageNameSettings", resourceCulture);
            }
        }
        
        internal static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }
        
        internal static string UpdatedLanguageLogfileResourceFailed {
            get {
                return ResourceManager.GetString("UpdatedLanguageLogfileResourceFailed", resourceCulture);
            }
        }
        
        internal static string UploadLogBook {
            get {
                return ResourceManager.GetString("UploadLogBook", resourceCulture);
            }
        }
        
        internal static string UploadLogBookFailed {
            get {
                return ResourceManager.GetString("UploadLogBookFailed", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap VirtualAxis_16x16 {
            get {
                object obj = ResourceManager.GetObject("VirtualAxis_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VirtualFeedback_16x16 {
            get {
                object obj = ResourceManager.GetObject("VirtualFeedback_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
